// The NetSend namespace: the qualifying-team requests as QualifyingTeamStartFightBtn names them; each is the global request of the same name.
namespace NetSend
{
	public class NetSendPlayerQTeamReady : global::NetSendPlayerQTeamReady
	{
	}

	public class NetSendPlayerStartQTeam : global::NetSendPlayerStartQTeam
	{
	}

	public class NetSendPlayerQTeamCancelReady : global::NetSendPlayerQTeamCancelReady
	{
	}
}
