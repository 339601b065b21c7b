/*
 * Applies a level and experience update. MsgPlayerLevelAndExp reads five ints and copies the
 * player's current level, exp and change values into PreData, then overwrites them with the new
 * ones. It registers with MsgSender and broadcasts a LvUp record when the level rose.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePlayerLevelAndExp : MonoBehaviour {

    public NetReceivePlayerLevelAndExp(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        ushort msgType = 0;

        bs.TOID(out msgType);

        MsgPlayerLevelAndExp message = new MsgPlayerLevelAndExp(bs, msgType);


    }
}

public class MsgPlayerLevelAndExp : MsgBase
{
    public int UserId;

    public int Exp;

    public int Level;

    public int ExpChange;

    public int LevelChange;

    public MsgPlayerLevelAndExp(NetBitStream bs, ushort msgid) : base(msgid)
    {
        // Wire order is user id, exp, level, exp change, level change; the reads must keep this
        // order.
        UserId = bs.ReadInt();
        Exp = bs.ReadInt();
        Level = bs.ReadInt();
        ExpChange = bs.ReadInt();
        LevelChange = bs.ReadInt();

        // PreData is filled before the overwrite below, so it keeps the previous values for
        // comparison; reversing the two blocks would make old and new equal.
        GameProData.Inst().player.PreData.level = GameProData.Inst().player.me.level;
        GameProData.Inst().player.PreData.exp = GameProData.Inst().player.me.exp;
        GameProData.Inst().player.PreData.changelevel = GameProData.Inst().player.me.changelevel;
        GameProData.Inst().player.PreData.changeexp = GameProData.Inst().player.me.changeexp;


        GameProData.Inst().player.me.level = Level;
        GameProData.Inst().player.me.exp = Exp;
        GameProData.Inst().player.me.changelevel = LevelChange;
        GameProData.Inst().player.me.changeexp = ExpChange;

        MsgSender.Instance.AddMsg(this);

        // Only a positive level change broadcasts. For example, LevelChange 2 reports itemNum 2,
        // while 0 or a negative value sends nothing.
        if(LevelChange > 0) {
            BigDataResult result = new BigDataResult();
            result.type = BigDataType.LvUp;
            result.itemNum = LevelChange;
            Broadcast.BroadcastMsg.Instance.Broadcast<BigDataResult>(ProxyBigData.BigDataNet.NET_RECEIVE_PLAYER_LEVEL_AND_EXP.ToString(), result);
        }
    }
}
