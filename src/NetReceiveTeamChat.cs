/*
 * Handles the team chat reply: state 2 shows the not-allowed tip, and any other state does
 * nothing.
 */
using CS.Net;

public class NetReceiveTeamChat
{
	public NetReceiveTeamChat (NetPacket package)
	{
		NetBitStream _NetBitStream = new NetBitStream ();
		_NetBitStream.BeginRead (package);

		int _playerId = _NetBitStream.ReadInt ();
		int _state = _NetBitStream.ReadInt ();

		if (_state == 2) {
			TipExpand.AddTipMsg(this,TipType.DEFAULT,new object[]{ LanguageManager.GetText (LanguageKey.NOT_TO_JOIN_GUILD) },null,null);
		}
	}
}
