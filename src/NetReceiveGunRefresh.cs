/*
 * Applies one refreshed equipment record from the server. MsgEquipInfo reads the record into a
 * CSEquipData, classifies it by the millions part of its xml id, adds it to ServerEquipData,
 * raises notices and queues itself. The receiver then broadcasts PlayActEvent and creates
 * MsgGunRedPoint, whose constructor queues a CMD_GunRefreshRedPoint message, so MsgSender gets the
 * equipment message before the red point one.
 */
using UnityEngine;
using CS.Net;
/// <summary>
/// 枪_刷新
/// </summary>
public class NetReceiveGunRefresh
{
    public NetReceiveGunRefresh(NetPacket packet)
    {
        NetBitStream nsRead = new NetBitStream();
        nsRead.BeginRead(packet);
        ushort msgId = 0;
        nsRead.TOID(out msgId);
        MsgEquipInfo msg = new MsgEquipInfo(nsRead, msgId);
        Broadcast.BroadcastMsg.Instance.Broadcast(((ushort)Broadcast.MsgEventDefine.PlayActEvent).ToString());
        MsgGunRedPoint msg378 = new MsgGunRedPoint();
    }
}

public class MsgEquipInfo : MsgBase
{
    public CSEquipData csdata;
    public int playerId;
    public MsgEquipInfo(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        playerId = bs.ReadInt();

        csdata = new CSEquipData();
        csdata.vXmlId = bs.ReadInt();
        csdata.vCurDurable = bs.ReadInt();
        csdata.gunLevel = bs.ReadInt();
        csdata.gunExp = bs.ReadInt();
        csdata.finishTime = bs.ReadInt();
        csdata.surplusTime = bs.ReadInt();
        csdata.vType = bs.ReadInt();
        csdata.ServerId = bs.ReadInt();

        int mainType = 0;
        // Integer division keeps the leading digits: vXmlId 3012345 gives 3, which selects the
        // equipment branch below.
        mainType = csdata.vXmlId / 1000000;
        // Three item slots and three skill slots follow, so EQUNUMITEM and EQUNUMSKILL must each
        // hold at least three entries.
        for (int i = 0; i < 3; i++)
        {
            csdata.EQUNUMITEM[i] = bs.ReadInt();
        }
        for (int i = 0; i < 3; i++)
        {
            csdata.EQUNUMSKILL[i] = bs.ReadInt();
        }
        csdata.SkillOpenCount=bs.ReadInt();
        csdata.sortTime=bs.ReadInt();
        csdata.sortValue=bs.ReadInt();

        int quality = 0;
        int weaponsoft = 0;
        int weaponType = 0;
        // Main types 1 to 4 become EQUIP, 5 SKIN and 7 UAV even when the table row is missing, in
        // which case quality, weaponsoft and weaponType stay 0; any other main type not handled
        // here stays NONE.
        CUSTOMTYPE type = CUSTOMTYPE.NONE;
        // csdata.vType 0未激活 1已激活
        switch (mainType)
        {
            case 1:
            case 2:
            case 3:
            case 4:
                type = CUSTOMTYPE.EQUIP;
                Equipui equip = EquipTool.GetEquipuiDataByEquip(csdata.vXmlId);
                if (equip != null)
                {
                    quality = equip.quality;
                    weaponsoft = equip.weaponsoft;
                    weaponType = equip.subclass;
                    csdata.weaponsPos = equip.position;
                }
               
                break;
            case 5:
                type = CUSTOMTYPE.SKIN;
                Skin skin = XmlsManager.Inst.skin.GetSkinDataById(csdata.vXmlId);
                if (skin != null)
                {
                    quality = skin.quality;
                    weaponsoft = skin.weaponsoft;
                    weaponType = skin.subclass;
                    csdata.weaponsPos = skin.position;
                }
                break;
            
            case 8:
                // Items keep type NONE unless classType is 13, which makes a FIGHTITEM and adds it
                // through addFightbeforeItem, or 21, which makes a CASHCOUPON.
                Item item = XmlsManager.Inst.item.GetItemDataById(csdata.vXmlId);
                if (item != null)
                {
                    quality = item.quality;
                    weaponsoft = item.classType;
                    weaponType = item.subclass;
                    if (item.classType == 13)
                    {
                        type = CUSTOMTYPE.FIGHTITEM;
                        GameProData.Inst().equipList.addFightbeforeItem(item);
                    }
                    else if(item.classType == 21)
                    {
                        type = CUSTOMTYPE.CASHCOUPON;
                    }
                }
                break;
            case 7:
                type= CUSTOMTYPE.UAV;
                Uavcontainer uavcontainer = XmlsManager.Inst.UavContainerData.GetDataByID(csdata.vXmlId);
                if (uavcontainer != null)
                {
                    // The UAV row leads to a UI row through uiid, which supplies quality,
                    // weaponsoft and position, and weaponType is set to 0 here.
                    Uavui uavui = XmlsManager.Inst.uavui.GetDataByID(uavcontainer.uiid);
                    weaponType = 0;
                    quality = uavui.quality;
                    weaponsoft = uavui.weaponsoft;
                    csdata.weaponsPos = uavui.position;
                }
                break;
        }
        csdata.type = type;
        csdata.quality = quality;
        csdata.weaponsoft = weaponsoft;
        csdata.weaponType = weaponType;
        // The record is added only after every derived field is set.
        ServerEquipData.Inst().Add(csdata);
        // A portrait that arrives is unlocked in the portrait window.
        if (XmlsManager.Inst.headportrait.GetDataById(csdata.vXmlId) != null)
        {
            ReceiveNotify.AddMessage((ushort)PORTRAIT_MSG.PORTRAIT_UPDATE);
        }
        // While isFirstEnterGame is set, the server id is marked false in newGetItemList,
        // overwriting an existing entry rather than adding a second one.
        if (GameProData.Inst().isFirstEnterGame)
        {
            if (GameProData.Inst().newGetItemList.ContainsKey(csdata.ServerId))
            {
                GameProData.Inst().newGetItemList[csdata.ServerId] = false;
            }
            else
            {
                GameProData.Inst().newGetItemList.Add(csdata.ServerId, false);
            }
        }

        // The switch has no case for main type 12, so such a record keeps type NONE and still
        // raises UavSuccess here.
        if (mainType == 12)
        {
            ReceiveNotify.AddMessage((int)ReceiveNotifyType.UavSuccess);
        }
        
        MsgSender.Instance.AddMsg(this);
    }
}

public class MsgGunRedPoint : MsgBase
{
    public MsgGunRedPoint()
    {
        msgType = (int)EngineNetCmd.CMD_GunRefreshRedPoint;
        MsgSender.Instance.AddMsg(this);
    }
}
