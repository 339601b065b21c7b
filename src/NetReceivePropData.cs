/*
 * Applies a change to one owned item. After the message id, NetMsgPropData reads the user id, item
 * id and count. It builds a CsItemData from the item table or, failing that, from the shop gift
 * list. It then adds it to or removes it from ServerItemData and ItemsDataManager, depending on
 * whether the count is positive. During first entry it also tracks newly gained items in
 * newGetItemList and raises MsgPropRedPoint, and it ends by registering itself with MsgSender.
 */
using UnityEngine;
using CS.Net;

public class NetReceivePropData
{
    public NetReceivePropData(NetPacket packet)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(packet);
        ushort msgType = 0;
        bs.TOID(out msgType);
        NetMsgPropData message = new NetMsgPropData(bs, msgType);
    }
}

/// <summary>
/// Creating an instance is all that is needed: the constructor sets id 37206 and registers with
/// MsgSender, with no payload.
/// </summary>
public class MsgPropRedPoint : MsgBase
{
    /// <summary>
    /// 创建消息包
    /// </summary>
    public MsgPropRedPoint()
    {
        msgType = 37206;
        MsgSender.Instance.AddMsg(this);
    }
}

public class NetMsgPropData : MsgBase
{
    public int UserId;

    public int ItemId;

    public int ItemNum;

    public NetMsgPropData(NetBitStream bs, ushort msgid) : base(msgid)
    {
        UserId = bs.ReadInt();
        ItemId = bs.ReadInt();
        ItemNum = bs.ReadInt();
        int mainClassType = 0; int classType = 0; int subClassType = 0;
        CsItemData cData = new CsItemData();
        cData.ItemId = ItemId; cData.Num = ItemNum;
        // Stays NONE when the id is in neither the item table nor the gift list; cData then holds
        // only ItemId and Num.
        CUSTOMTYPE type = CUSTOMTYPE.NONE;
        Item xData = XmlsManager.Inst.item.GetItemDataById(ItemId);
        if (xData != null) {
            cData.reqnum = xData.reqnum;
            cData.spriteName = xData.picid;
            cData.quality = xData.quality;
            cData.classType = classType;
            cData.SubClassType = subClassType;
            cData.buyType = xData.buytype;
            cData.buyPrice = xData.buyprice;
            cData.IScanuse = xData.canuse;
            cData.batchuse = xData.batchuse;

            type = CUSTOMTYPE.ITEM;
            // The table's classType picks a more specific kind; any class not listed keeps ITEM.
            if (xData.classType == (int)BagPropType.Uav_Exp_Item) {
                type = CUSTOMTYPE.UAVEXPITEM;
            }
            else if (xData.classType == (int)BagPropType.Common_Picture) {
                type = CUSTOMTYPE.UAVPICTURE;
            }
            else if (xData.classType == (int)BagPropType.Common_Materiel) {
                type = CUSTOMTYPE.UAVMAKEMATERIAL;
            }
            else if (xData.classType == (int)BagPropType.Common_WeaponRemodel) {
                type = CUSTOMTYPE.UAVREMODELMATERIAL;
            }
            else if (xData.classType == (int)BagPropType.Common_UavSkill) {
                type = CUSTOMTYPE.UAVSKILLMATERIAL;
            }
            else if (xData.classType == (int)BagPropType.Common_AdvancedMateriel) {
                type = CUSTOMTYPE.UAVADVANCEDMATERIAL;
            }
            else if (xData.classType == (int)BagPropType.Debris) {
                type = CUSTOMTYPE.DEBRIS;
            }
            cData.type = type;
        }
        else if (ProxyShopStore.Instance.shopGiftList.ContainsKey(ItemId)) {
            ShopGiftData shopGiftData = ProxyShopStore.Instance.shopGiftList[ItemId];
            if (shopGiftData != null) {
                // A fresh CsItemData replaces the earlier one, which is why ItemId and Num are set
                // again below.
                cData = new CsItemData();
                cData.quality = shopGiftData.quality;
                cData.ShopGiftbagId = shopGiftData.ShopGiftbagId;
                cData.classType = shopGiftData.classType;
                cData.SubClassType = shopGiftData.SubClassType;
                cData.IScanuse = shopGiftData.canuse;
                cData.name = shopGiftData.name;
                cData.spriteName = GameStaticData.GetNormalName(shopGiftData.Title);
                cData.description = shopGiftData.description;
                cData.ItemId = ItemId;
                cData.Num = ItemNum;
                // This type is set on the local variable and copied to cData.type.
                type = CUSTOMTYPE.GIFT;
                cData.type = type;
            }
        }
        // A count of zero or less means the item is gone; for example, ItemNum 0 takes the removal
        // branch.
        if (ItemNum > 0) {
            // Looked up before Add so temp still holds the previous count used in the new-item
            // test.
            CsItemData temp = ServerItemData.Inst().GetPropItemData(ItemId);
            ServerItemData.Inst().Add(cData);
            // Only table items reach ItemsDataManager; gift-list entries go only to
            // ServerItemData.
            if (xData != null)
                GameProData.Inst().ItemsDataManager.AddPropItemData(DataItemForProp.FromItem(xData, ItemNum));
            if (GameProData.Inst().isFirstEnterGame) {
                // An arrival matching lastSyntheticId is not marked new, and the id is reset to 0
                // so only that one arrival is skipped.
                if (GameProData.Inst().lastSyntheticId != 0 && GameProData.Inst().lastSyntheticId == ItemId) {
                    GameProData.Inst().lastSyntheticId = 0;
                }
                else {
                    // Marked new when the item was unknown or its count rose; previous 3 and now 5
                    // marks it, previous 5 and now 3 does not.
                    if (temp == null || temp.Num < ItemNum) {
                        if (!GameProData.Inst().newGetItemList.ContainsKey(ItemId)) {
                            GameProData.Inst().newGetItemList.Add(ItemId, true);
                        }
                        else {
                            GameProData.Inst().newGetItemList[ItemId] = true;
                        }
                    }
                    // Raised for every arrival not skipped above during first entry, even when the
                    // count did not rise.
                    MsgPropRedPoint msgpro = new MsgPropRedPoint();
                }

            }
        }
        else {
            // The new-item mark is dropped on removal only during first entry.
            if (GameProData.Inst().isFirstEnterGame) {
                if (GameProData.Inst().newGetItemList.ContainsKey(ItemId)) {
                    GameProData.Inst().newGetItemList.Remove(ItemId);
                }
            }
            // Removal goes by item id alone, so the partly filled cData is enough here.
            ServerItemData.Inst().Remove(cData.ItemId);
            GameProData.Inst().ItemsDataManager.RemovePropItemDataByServerId(ItemId);
        }
        MsgSender.Instance.AddMsg(this);
    }
  
}
