// Replaces Photon PUN: TypedLobby, a lobby by name and type.
public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();

	public string Name;
	public PhotonEnumValue Type;

	public TypedLobby()
	{
		Name = string.Empty;
		Type = LobbyType.Default;
	}

	public TypedLobby(string name, PhotonEnumValue type)
	{
		Name = name;
		Type = type;
	}

	public override string ToString()
	{
		return string.Format("lobby '{0}'[{1}]", Name, Type);
	}
}
