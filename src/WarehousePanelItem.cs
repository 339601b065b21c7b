/*
 * Displays one warehouse record in a grid cell and handles its button. UpdateUI resets every
 * widget to a default look and loads the record by id: equipment for EQUIP, SKIN and UAV,
 * otherwise a prop item. It then fills the name, quality sprites, icon, time or count text and
 * equipped-slot state. Click, ButtonClick and Click_Details act on the records, manager and baseId
 * stored by the last UpdateUI. Broadcast handlers added in Start and released in OnDestroy reach
 * every cell, but RefreshData and ShowEquipState rebuild only the cell whose equipment server id
 * matches.
 */
using System.Collections.Generic;
using UnityEngine;
using Broadcast;
using Combat.Data;
using Combat.Enum;

public class WarehousePanelItem : MonoBehaviour
{
    public UISprite GroundId = null;
    public UISprite ReadyEquip;
    public UILabel LeftTime; 
    public UISprite Quality;
    public UISprite Type;
    public UILabel Name;
    public UISprite Image;
    public UISprite TitleBg;
    public int EquipState = 0;
    private CSEquipData _equipdata;
    private CsItemData _itemdata;
    public UISprite btnBackground;
    private WinWarehousePanel _manager;
    private UIGrid _grid;
    /// <summary>
    /// This guide marker is hidden on each UpdateUI and can be shown again only by the guide check
    /// at its end.
    /// </summary>
    public GameObject cloneGuideIcon;
    public bool BtnOnlyEquip;
    public UILabel BuyBtnLab;
    public UISprite background;
    public UISprite newGetSp;
    public UISprite SuperLogo;
    private ShopData _shopData;
    public GameObject BuyBtn;
    public UISprite debris;
    public UISprite logo;
   


    [SerializeField]
    public UISprite uavskill;
    [SerializeField]
    public UILabel Level;
    [SerializeField]
    public UISprite Class;
    [SerializeField]
    public GameObject Star;

    public CSEquipData EquipData
    {
        get { return _equipdata; }
    }

    public CsItemData ItemData
    {
        get { return _itemdata; }
    }

    public ShopData ShopData
    {
        get { return _shopData; }
        set { _shopData = value; }
    }

    private Uibase ui = new Uibase();
    /// <summary>
    /// Holds the display record for the current id; UpdateUI replaces it on every call, and Click
    /// branches on its type.
    /// </summary>
    private Uibase uibase;

    public Uibase Data
    {
        get { return uibase; }
        set { uibase = value; }
    }

    void Start()
    {
        // Each listener key is the message code as a string, and OnDestroy must release the same
        // key and handler pair.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)NetMsg.EquitItemUpDate).ToString(), UpdateTimeLabel);
        BroadcastMsg.Instance.AddListener<int>(ShopMsg.ClickEquip.ToString(), ShowEquipState);
        BroadcastMsg.Instance.AddListener<int>(ShopMsg.RefreshItemData.ToString(), RefreshData);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)SPCode.UseItem).ToString(), UpdateUITips);
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)SPCode.UseItem).ToString(), UpdateUITips);
        BroadcastMsg.Instance.ReleaseListener<int>(ShopMsg.ClickEquip.ToString(), ShowEquipState);
        BroadcastMsg.Instance.ReleaseListener<int>(ShopMsg.RefreshItemData.ToString(), RefreshData);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)NetMsg.EquitItemUpDate).ToString(), UpdateTimeLabel);
    }


    public void UpdateUI(int id, WinWarehousePanel manager, WAREHOUSTTYPE watype = WAREHOUSTTYPE.EQUIP)
    {
        // Click, Click_Details and the broadcast handlers later use the manager and id kept here.
        _manager = manager;
        baseId = id;
        uibase = new Uibase();
        if (newGetSp != null)
            newGetSp.gameObject.SetActive(false);
        debris.gameObject.SetActive(false);
        // The default corner logo is the time icon; the debris branch swaps it and the UAV branch
        // hides it.
        logo.spriteName = "comm_1_icon_time";
        logo.gameObject.SetActive(true);
        GroundId.gameObject.SetActive(false);
        ReadyEquip.gameObject.SetActive(false);
        if (SuperLogo != null)
            SuperLogo.gameObject.SetActive(false);

        this.btnBackground.color = Color.white;

        cloneGuideIcon.SetActive(false);

        BuyBtn.gameObject.SetActive(true);

        this.Level.gameObject.SetActive(false);
        this.Class.gameObject.SetActive(false);
        this.BuyBtnLab.gameObject.SetActive(true); 
        this.LeftTime.gameObject.SetActive(true);
        Star.gameObject.SetActive(false);
        this.Name.gameObject.SetActive(true);
        BuyBtnLab.gameObject.SetActive(true);
        if (BuyBtnLab != null)
            BuyBtnLab.text = LanguageManager.GetText("NEWWINWAREHOUSE_EQUIP");
        

        if (this.btnBackground != null)
            this.btnBackground.spriteName = "comm_1_btn_yellow";

        // Both records are cleared, so only the branch below decides which one a reused cell
        // holds.
        _equipdata = null;
        _itemdata = null;
        // A value of -1 means not equipped; only the equipment branch can set it, from the
        // record's place in the weapon list.
        int index = -1;

        if (watype == WAREHOUSTTYPE.EQUIP || watype == WAREHOUSTTYPE.SKIN || watype == WAREHOUSTTYPE.UAV)
        {
            _equipdata = ServerEquipData.Inst().GetCsEquipDataById(id);
            if (_equipdata != null)
            {
                EquipTool.GetUIBaseByID(_equipdata.vXmlId, ref uibase);
                index = GameProData.Inst().equipList.CheckIsInWeapons(_equipdata.ServerId);
            }
        }
        else
        {
            _itemdata = ServerItemData.Inst().GetPropItemData(id);
            EquipTool.GetUIBaseByID(id, ref uibase);
            // A fight item also takes the first equipment whose vXmlId equals this item id, so its
            // time text comes from that record and Click opens its details.
            if(uibase.type == CUSTOMTYPE.FIGHTITEM)
            {
                foreach(CSEquipData equipData in ServerEquipData.Inst().ServerDataDic.Values)
                {
                    if(equipData.vXmlId == id)
                    {
                        _equipdata = ServerEquipData.Inst().GetCsEquipDataById(equipData.ServerId);
                        break;
                    }
                }

            }
        }

        if (uibase != null)
        {
            // UAV skill materials show a skill badge chosen by quality; any other type clears and
            // hides the badge.
            if (uibase.type == CUSTOMTYPE.UAVSKILLMATERIAL)
            {
                this.uavskill.spriteName = UITools.GetSpriteBySkill(uibase.quality);
                this.uavskill.gameObject.SetActive(true);
            }
            else
            {
                this.uavskill.spriteName = string.Empty;
                this.uavskill.gameObject.SetActive(false);
            }
           

            Name.text = UIHandle.GetWeaponQualityColor(uibase.quality, uibase.name);
            TitleBg.spriteName = UIHandle.GetWeaponQualityTitleColor(uibase.quality);

            if (background != null)
            {
                background.spriteName = UIHandle.GetWeaponQualityBackgroundColor(uibase.quality);

                // UAVs recolour the background and title by the advanced level from Uavui instead
                // of by quality. With no Uavui, the method returns here and leaves the icon, texts
                // and slot state at the reset defaults.
                if (uibase.type == CUSTOMTYPE.UAV)
                {
                    Uavui uavui = UavTool.GetUavUIByConId(_equipdata.vXmlId);
                    if (uavui == null)
                    {
                        return;
                    }
                    int advanced = uavui.advanced;
                    background.spriteName = UIHandle.GetWeaponQualityBackgroundColor(advanced);
                    TitleBg.spriteName = UIHandle.GetUavNameBackground(advanced);
                }
            }

            Image.spriteName = uibase.spriteid;
            // The atlas is looked up from the sprite name, so the name has to be set first.
            Image.atlas = UITools.UpdateAtlas(Image.spriteName);
            Image.MakePixelPerfect();

            if (GameProData.Inst().JudgeIsNewGet(id) && newGetSp != null)
            {
                newGetSp.gameObject.SetActive(true); 
            }

            Type.spriteName = EquipTool.GetSubclassTagSpriteid(uibase.subclass);
            Type.MakePixelPerfect();

            // Timed types show the remaining time from surplusTime whenever an equipment record is
            // known.
            if (uibase.type == CUSTOMTYPE.EQUIP || uibase.type == CUSTOMTYPE.FIGHTITEM || uibase.type == CUSTOMTYPE.UAV || uibase.type == CUSTOMTYPE.SKIN)
            {
                if(_equipdata != null)
                {
                    LeftTime.text = UITools.ParseDataToTimes(_equipdata.surplusTime, uibase.type);
                }

                if (uibase.type == CUSTOMTYPE.FIGHTITEM)
                {
                    BuyBtnLab.text = LanguageManager.GetText("NEWWINWAREHOUSE_DETAILS");
                }


                if (uibase.type == CUSTOMTYPE.UAV) //无人机
                {
                    this.Level.gameObject.SetActive(true);
                    this.Class.gameObject.SetActive(true);

                    Uavui uavui = UavTool.GetUavUIByConId(_equipdata.vXmlId);
                    int advanced = uavui.advanced;
                    Level.text =   UITools.GetLevelStr(_equipdata.gunLevel);
                    Name.text = UIHandle.GetUavAdvancedColor(advanced, uibase.name);
                    // For example, advanced 3 selects comm_1_icon_lj_class_3.
                    Class.spriteName = "comm_1_icon_lj_class_" + advanced;
                    Class.MakePixelPerfect();
                    // UAVs show level, class and stars in place of the time text and logo.
                    LeftTime.gameObject.SetActive(false);
                    logo.gameObject.SetActive(false);
                    Star.gameObject.SetActive(true);
                    if(Star.transform.childCount > 0)
                    {
                       for (int i = 0; i < Star.transform.childCount;i++)
                        {
                            // Star child i is lit when i is below quality, so quality 3 with five
                            // children lights the first three.
                            Star.transform.GetChild(i).gameObject.SetActive(i < uibase.quality);
                        }
                    }


                }
             
            }
            else
            {
                // Debris shows collection progress and any other item shows its held count; both
                // use the details button text.
                if (_equipdata != null)
                {
                    if (uibase.type != CUSTOMTYPE.DEBRIS)
                        LeftTime.text = UITools.ParseDataToTimes(_itemdata.Num, uibase.type); 
                }

                Item item = XmlsManager.Inst.item.getDataById(uibase.id);
                if (uibase.type == CUSTOMTYPE.DEBRIS)
                {
                    BuyBtnLab.text = LanguageManager.GetText("NEWWINWAREHOUSE_DETAILS");
                    logo.spriteName = "comm_1_icon_pieces_1";
                    // NGUI colour tags tint the owned count: Num 4 and reqnum 10 read as 4/10,
                    // with the 4 in [ffae00].
                    LeftTime.text = "[ffae00]" + _itemdata.Num + "[-]" + "/" + _itemdata.reqnum;
                    debris.gameObject.SetActive(true);
                }
                else
                {
                    BuyBtnLab.text = LanguageManager.GetText("NEWWINWAREHOUSE_DETAILS");
                    LeftTime.text = LanguageManager.GetText("NEWWINWAREHOUSE_COUNT") + _itemdata.Num;
                }
            }

            // A weapon-list index from 0 to 5 counts as equipped. The slot badge uses index + 1,
            // so index 0 shows comm_1_icon_bag_1.
            if (index >= 0 && index <= 5)
            {
                // UAVs never show the ready marker.
                ReadyEquip.gameObject.SetActive(uibase.type == CUSTOMTYPE.UAV ? false : true);

                if (uibase.type == CUSTOMTYPE.SKIN) //换装
                {
                   // An equipped skin gets no button at all, while other equipped types get the
                   // down text, the blue button and the slot badge.
                   BuyBtn.gameObject.SetActive(false);
                }
                else
                {
                    if (BuyBtnLab != null)
                        BuyBtnLab.text = LanguageManager.GetText("NEWWINWAREHOUSE_DOWN");
                    if (this.btnBackground != null)
                        this.btnBackground.spriteName = "comm_1_btn_blue";
                    GroundId.spriteName = string.Format("comm_1_icon_bag_{0}", index + 1);
                    GroundId.gameObject.SetActive(true);
                } 
            }
        }
        // The guide icon appears only on a cell still labelled with the equip text, while guide
        // part 8 has no PlayerPrefs key and the flag is set. Clearing the flag keeps later cells
        // from showing the icon too.
        if (BuyBtnLab.text == LanguageManager.GetText("NEWWINWAREHOUSE_EQUIP") && !PlayerPrefs.HasKey(GuideManager.Inst.guidePartManager.GuidePartKey[8]) && GuideManager.Inst.guidePartManager.isPutOnWeaponEffetc)
        {
            GuideManager.Inst.guidePartManager.isPutOnWeaponEffetc = false;
            cloneGuideIcon.SetActive(true);
        }
    }

    /// <summary>
    /// Holds the id passed to the last UpdateUI; Click_Details opens the details panel with it and
    /// clears its new-get entry.
    /// </summary>
    private int baseId = -1;

    /// <summary>
    /// An equipment record goes to the weapons panel or to details; with no equipment record, the
    /// prop item decides.
    /// </summary>
    public void Click()
    {
        if (_equipdata != null)
        {
            Combat.Enum.WponSoft tempType = (Combat.Enum.WponSoft)_equipdata.weaponsoft;
            Combat.Enum.WponType tempWponType = (Combat.Enum.WponType)_equipdata.weaponType;
           
            if (uibase.type == CUSTOMTYPE.EQUIP || uibase.type == CUSTOMTYPE.SKIN || uibase.type == CUSTOMTYPE.UAV)
            {
                int index = 0;
                // The weapons panel is told of the click, and then a NetSendGunGroupData is
                // created from the panel's position for this record and its server id.
                index = _manager.WeaponsPanel.GetPos(_equipdata);
                _manager.WeaponsPanel.NotifyItemClick(_equipdata.ServerId);
                new NetSendGunGroupData(index, _equipdata.ServerId);
            }
            else if (uibase.type == CUSTOMTYPE.FIGHTITEM)
            {
                Click_Details();
            }
        }
        else
        {
            // Subclass type 7 stores the item id in GameProData.itemIdToUse before the
            // WinESConvertItem window opens; every other item opens details.
            if (_itemdata.SubClassType == 7)
            {
                GameProData.Inst().itemIdToUse = _itemdata.ItemId;
                CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESConvertItem, null);
            }
            else
            { 

            Click_Details();
            }
        }
    }

    public void Click_Details()
    {
        // ShopType is reset to None before OpenPanel receives baseId and the warehouse contrast
        // type, and the right panel is then hidden.
        _manager.BuyShopGoodsPanel.ShopType = ShopType.None;

        _manager.BuyShopGoodsPanel.OpenPanel(null, baseId , ContrastPanelType.WAREHOUNSETYPE,null,null);
        _manager.ShowRightPanel(false);

        if (newGetSp != null)
        {
            newGetSp.gameObject.SetActive(false);
            GameProData.Inst().RemoveIdByItemList(baseId);
        }
    }

    /// <summary>
    /// Same as Click.
    /// </summary>
    public void Invoke_Equip()
    {
        Click();
    }


    //购买物品更新UI
    private void UpdateTimeLabel(MsgBase msg)
    {

        // Cells never given a manager by UpdateUI ignore the message.
        if (_manager != null)
        {
            MsgShopBuyGoods recvmsg = msg as MsgShopBuyGoods;
            // Only a Result of 0 proceeds, and RefreshData then redraws just the cell whose record
            // has this server id.
            if (recvmsg.Result == 0)
            {
                RefreshData(recvmsg.ServerId);
                CSEquipData equipdata = ServerEquipData.Inst().GetCsEquipDataById(recvmsg.ServerId);
                // Equipment that is neither ITEM nor BOX is also selected through ButtonClick,
                // which again acts only in the matching cell.
                if (equipdata != null && equipdata.type != CUSTOMTYPE.ITEM && equipdata.type != CUSTOMTYPE.BOX)
                {
                    ButtonClick(equipdata.ServerId);
                }
            }
        }
    }

    private void UpdateUITips(MsgBase msg)
    {
        // Runs in each cell that has a manager, and InitShow rebuilds the manager's view whether
        // or not the use succeeded.
        if (_manager != null)
        {
            MsgUseItemData recvmsg = msg as MsgUseItemData;
            if (recvmsg.ErrorId == (int)ErrorId.Succeed)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText("NEWWINWAREHOUSE_TIP_USESUCCESS"));
            }
            RefreshPropItems();
        }
    }

    //激活道具
    private void UpdateUIItemTips(MsgBase msg)
    {
        MsgUseItemExData recvmsg = msg as MsgUseItemExData;
        if (recvmsg.ErrorId == (int)ErrorId.Succeed && _itemdata.ItemId == recvmsg.ItemId)
        {
            int conut = recvmsg.List.Count;
            for (int i = 0; i < conut; i++)
            {
                UseItemExData hsInfo = recvmsg.List[i];
            }
        }
    }



    /// <summary>
    /// Rebuilds the whole warehouse view through the manager, not just this cell.
    /// </summary>
    private void RefreshPropItems()
    {
        _manager.InitShow();
    }

    /// <summary>
    /// 货柜装备点击调用
    /// </summary>
    /// <param name="id"></param>
    public void ButtonClick(int id)
    {
        // Every cell receives this through the broadcast, but the model update and the ItemClick
        // broadcast happen only in the cell whose equipment server id equals id.
        if (_equipdata != null)
        {
            if (_equipdata.type == CUSTOMTYPE.EQUIP || _equipdata.type == CUSTOMTYPE.SKIN || _equipdata.type == CUSTOMTYPE.UAV)
            {
                if (id == _equipdata.ServerId)
                {
                 
                        // weaponsoft values 7 and 8 leave the preview model unchanged.
                        if(_equipdata.weaponsoft != 7 && _equipdata.weaponsoft != 8)
                        {
                            UIModelManager.Instance.UpdateModel(_equipdata.vXmlId, EquipformType.Form1);
                        }
 
                }
            }
            // The click is broadcast only when the id matches this slot's server id.
            if (id != _equipdata.ServerId)
                return;
            Broadcast.BroadcastMsg.Instance.Broadcast(ShopMsg.ItemClick.ToString(), _equipdata.ServerId);
            // Selecting the record also clears its new-get marker and removes its server id from
            // the new list.
            if (newGetSp != null)
            {
                newGetSp.gameObject.SetActive(false);
                GameProData.Inst().RemoveIdByItemList(_equipdata.ServerId);
            }
        }
    }
    /// <summary>
    /// 购买物品调用
    /// </summary>
    /// <param name="itemId"></param>
    private void RefreshData(int itemId)
    {
        if (_equipdata != null && _equipdata.ServerId == itemId)
        { 
        // Rebuilds through the EQUIP lookup, whatever type the cell was first drawn with.
        UpdateUI(itemId, _manager, WAREHOUSTTYPE.EQUIP);
        }
    }
    /// <summary>
    /// 显示特效
    /// </summary>
    /// <param name="itemId"></param>
    private void ShowEquipState(int itemId)
    {
        // Only the matching cell redraws, selects itself and takes the shared effect.
        if (_equipdata != null && _equipdata.ServerId == itemId)
        {
            UpdateUI(itemId, _manager);
            ButtonClick(itemId);
            // The manager's single EffectObj is moved under this cell at offset (-34, 13, 0) and
            // unit scale, so it leaves whichever cell held it before.
            _manager.EffectObj.transform.parent = transform;
            _manager.EffectObj.transform.localPosition = new Vector3(-34, 13, 0);
            _manager.EffectObj.transform.localScale = new Vector3(1, 1, 1);
            ParticleScaler scaler = _manager.EffectObj.GetComponent<ParticleScaler>();
            if (scaler != null)
            {
                scaler.enabled = true;
            }
            // Turning the object off and then on re-enables it even if it was already active, so
            // its enable logic runs again and the effect replays here.
            _manager.EffectObj.SetActive(false);
            _manager.EffectObj.SetActive(true);
        }
    }
}
