/*
 * Tells the local player they were kicked. Eight reason bytes are turned into text for a tip, and
 * then the kick queue's kickout flag is set.
 */
using CS.Net;
using System.Collections.Generic;

public class NetReceiveSelfBeKick
{
	public NetReceiveSelfBeKick (NetPacket package)
	{
		NetBitStream _NetBitStream = new NetBitStream ();
		_NetBitStream.BeginRead (package);

		int _playerId = _NetBitStream.ReadInt ();
       
		int _index = 0;
        List<int> _list = new List<int>();
		// Exactly eight bytes follow the player id, and each is widened to int for the reason
		// lookup.
		for (; _index < 8; _index++) {
            _list.Add(_NetBitStream.ReadByte());
		}


        string _kickReason = GameException.GetKickReson(_list);

        TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { string.Format(LanguageManager.GetText(LanguageKey.GAME_TIP_KICKSELFBEKICK), _kickReason) }, null, null);

		UIFightKickQueue.Inst.kickout = true;
	}
}
