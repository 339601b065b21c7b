// Replaces Photon PUN: the values of PUN's enums that the game declares itself (ConnectionState, LobbyType, ServerConnection, CustomAuthenticationType, PhotonTargets).
using System;

/// <summary>
/// This assembly cannot name the game's copies of those enums, so the members that take or give one carry
/// this value instead: any enum converts to it, and it compares equal to an enum of the same number.
/// </summary>
public struct PhotonEnumValue : IEquatable<PhotonEnumValue>
{
	private readonly int value;
	private readonly string name;

	private PhotonEnumValue(int value, string name)
	{
		this.value = value;
		this.name = name;
	}

	internal int Value
	{
		get { return value; }
	}

	internal string Name
	{
		get { return name ?? value.ToString(); }
	}

	public static implicit operator PhotonEnumValue(Enum e)
	{
		return e == null ? new PhotonEnumValue() : new PhotonEnumValue(Convert.ToInt32(e), e.ToString());
	}

	public static bool operator ==(PhotonEnumValue a, PhotonEnumValue b)
	{
		return a.value == b.value;
	}

	public static bool operator !=(PhotonEnumValue a, PhotonEnumValue b)
	{
		return a.value != b.value;
	}

	public bool Equals(PhotonEnumValue other)
	{
		return value == other.value;
	}

	public override bool Equals(object obj)
	{
		if (obj is PhotonEnumValue)
		{
			return Equals((PhotonEnumValue)obj);
		}
		Enum e = obj as Enum;
		return e != null && Convert.ToInt32(e) == value;
	}

	public override int GetHashCode()
	{
		return value;
	}

	public override string ToString()
	{
		return Name;
	}
}

// The numbers of the game's enums, as PUN has them.
internal enum ConnectionState
{
	Disconnected,
	Connecting,
	Connected,
	Disconnecting
}

internal enum ServerConnection
{
	MasterServer,
	GameServer
}

internal enum LobbyType : byte
{
	Default = 0
}

internal enum CustomAuthenticationType : byte
{
	None = 255
}
