/*
 * Queues a kick vote for display. The sender and target ids, their names and eight reason bytes
 * are read. A DataKick with normalised names and the reason string is then added to
 * UIFightKickQueue.
 */
using CS.Net;
using System.Collections.Generic;
using Fighting;

public class NetReceiveStartKickSomeoneData
{
    public NetReceiveStartKickSomeoneData(NetPacket package)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead(package);

        int _playerId = _NetBitStream.ReadInt();
        int _sendPlayerId = _NetBitStream.ReadInt();
        int _kickPlayerId = _NetBitStream.ReadInt();
        string _sendPlayerName = _NetBitStream.ReadFixLengthString(32);
        string _kickPlayerName = _NetBitStream.ReadFixLengthString(32);

        // The displayed names come from the fight player data, looked up by server id. The names
        // in the packet are read only to move the stream to the reason bytes.
        string _sendPlayerNameTemp = FightPlayerDataManager.Inst.GetPlayerNameByServerId(_sendPlayerId);

        string _kickPlayerNameTemp = FightPlayerDataManager.Inst.GetPlayerNameByServerId(_kickPlayerId);


        int _index = 0;
        List<int> _kickReasonList = new List<int>();

        for (; _index < 8; _index++)
        {
            _kickReasonList.Add(_NetBitStream.ReadByte());
        }

        string _kickReason = GameException.GetKickReson(_kickReasonList);

        DataKick _d = new DataKick();
        _d.sendPlayerId = _sendPlayerId;
        _d.sendPlayerName = GameStaticData.GetNormalName(_sendPlayerNameTemp);
        _d.kickPlayerId = _kickPlayerId;
        _d.kickPlayerName = GameStaticData.GetNormalName(_kickPlayerNameTemp);
        _d.errorId = _kickReason;
        _d.time = 30;
   
        UIFightKickQueue.Inst.AddKickData(_d);

        UnityEngine.Debug.Log("NetReceiveStartKickSomeoneData -> " + _d);
    }
}
