/*
 * Loads the player's full gun group layout. After the message id is read, MsgGunGroupData prepares
 * equipList and reads 54 equipment ints: seven each for groups 0 to 6 and five for group 7. It
 * updates the player model from one group 7 value, creates NetSendRaidPlayerFighting and queues
 * itself. Each value goes to equipList.GetValue with its group index, so the order of reads fixes
 * which group a value lands in.
 */
using UnityEngine;
using CS.Net;

/// <summary>
/// 枪套数据
/// </summary>
public class NetReceiveGunGroupData
{
    public NetReceiveGunGroupData(NetPacket package)
    {
        NetBitStream ns = new NetBitStream();
        ns.BeginRead(package);
        ushort id = 0;
        ns.TOID(out id);
        MsgGunGroupData msg = new MsgGunGroupData(ns, id);
    }
}

public class MsgGunGroupData : MsgBase
{
    public MsgGunGroupData(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
       
        // SetPreWpDic and RemoveCheckIsInWeapons run before any value is read, so they see
        // equipList as it was before this packet.
        GameProData.Inst().equipList.SetPreWpDic();
        GameProData.Inst().equipList.RemoveCheckIsInWeapons();
        // playerId only advances the stream.
        int playerId = bs.ReadInt();
        // Groups 0 to 6 each take seven ints in this order, and group 7 takes the five read at the
        // end.
        GameProData.Inst().equipList.GetValue(0, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(0, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(0, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(0, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(0, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(0, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(0, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(1, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(1, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(1, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(1, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(1, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(1, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(1, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(2, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(2, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(2, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(2, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(2, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(2, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(2, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(3, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(3, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(3, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(3, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(3, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(3, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(3, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(4, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(4, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(4, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(4, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(4, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(4, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(4, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(5, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(5, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(5, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(5, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(5, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(5, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(5, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(6, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(6, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(6, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(6, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(6, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(6, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(6, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(7, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(7, bs.ReadInt());
        // The third value of group 7, the skin, also decides the player model.
        int equipId = bs.ReadInt();
        // The value is looked up as a server equipment id. If a record exists and its skin has
        // subclass 1, the model becomes the record's vXmlId, and with no record the model is set
        // to 5010101. A record whose skin is missing or of another subclass leaves the model as it
        // was.
        CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(equipId);
        if (data != null)
        {
            Skin skin = XmlsManager.Inst.skin.GetSkinDataById(data.vXmlId);
            if (skin != null)
            {
                if (skin.subclass == 1)
                {
                    GameProData.Inst().player.me.modelId = data.vXmlId;
                }
            }
        }
        else
        {
            GameProData.Inst().player.me.modelId = 5010101;
        }
        // equipId is still passed to group 7 after the model check, keeping it third of the
        // group's five values.
        GameProData.Inst().equipList.GetValue(7, equipId);
        GameProData.Inst().equipList.GetValue(7, bs.ReadInt());
        GameProData.Inst().equipList.GetValue(7, bs.ReadInt());
        // NetSendRaidPlayerFighting is created only after every group is stored.
        new NetSendRaidPlayerFighting();
        MsgSender.Instance.AddMsg(this);

    }
}
