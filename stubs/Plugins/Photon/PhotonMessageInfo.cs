// Replaces Photon PUN: PhotonMessageInfo, who sent an RPC or a serialized view, when, and for which view.
public struct PhotonMessageInfo
{
	private readonly int timeInt;
	public readonly PhotonPlayer sender;
	public readonly PhotonView photonView;

	public PhotonMessageInfo(PhotonPlayer player, int timestamp, PhotonView view)
	{
		sender = player;
		timeInt = timestamp;
		photonView = view;
	}

	/// <summary>Seconds.</summary>
	public double timestamp
	{
		get { return (uint)timeInt / 1000.0; }
	}
}
