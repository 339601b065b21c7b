// Replaces Photon PUN: ClientState, the detailed state of the client (PhotonNetwork.connectionStateDetailed).
public enum ClientState
{
	PeerCreated,
	JoinedLobby,
	ConnectingToGameserver,
	Joining,
	Joined,
	Leaving,
	ConnectingToMasterserver,
	Disconnecting,
	Disconnected,
	ConnectedToMaster,
	ConnectingToNameServer,
	Authenticating
}
