/*
 * The wrapper consumes the message id and the player id. MsgUavSkillSetting then reads the error
 * id, server id, skill index and skill id in that order, and queues itself with MsgSender.
 */
using CS.Net;
using UnityEngine;

public class NetReceiveUavSkillSetting
{
    public NetReceiveUavSkillSetting(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        ushort msgid = 0;

        bs.TOID(out msgid);

        int playerId = bs.ReadInt();

        MsgUavSkillSetting msgBase = new MsgUavSkillSetting(bs, msgid);
        

    }
}


public class MsgUavSkillSetting : MsgBase
{
    
    /// <summary>
    /// 0成功  1:未解锁
    /// </summary>
    public int errorId;
    /// <summary>
    /// 会变动的id（切换技能）
    /// </summary>
    public int serverId;
    /// <summary>
    /// 技能的index
    /// </summary>
    public int index;
    /// <summary>
    /// 技能ID
    /// </summary>
    public int skillId;
    /// <summary>
    /// The read order must match the server's. All four values are plain ints, so a swap would
    /// silently put values into the wrong fields.
    /// </summary>
    public MsgUavSkillSetting(NetBitStream bs, ushort msgid) : base(msgid)
    {
        errorId = bs.ReadInt();   
        serverId = bs.ReadInt();
        index = bs.ReadInt();
        skillId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}
