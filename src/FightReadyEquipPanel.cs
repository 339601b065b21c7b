/*
 * Runs the pre-fight ready screen. The equip panel builds one widget per eligible fight prop and
 * keeps each widget's count current from the player's prop data and from buy replies. The weapons
 * panel builds one row per weapon group the current mode allows, and each row fills its slot views
 * and a suit marker. FightReadyPanel ties things together: a weapon-group click, the countdown
 * running out, the joystick A button, the package-close event or the round-start event all end in
 * ReadyGo. ReadyGo saves the chosen group, records the remaining time, hides the window and
 * signals that play can start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps two views of the same prop widgets: fightEquipList in creation order, which the joystick
/// cursor selectVer indexes, and fightEquipDc keyed by item id, which count updates look up.
/// </summary>
public class FightReadyEquipPanel : VRMonoBehaviour
{
    public GameObject ReadyFightEquipPrefab;
    public UIGrid EquipUigrid;

    private List<FightReadyEquip> fightEquipList = new List<FightReadyEquip>();

    private Dictionary<int, FightReadyEquip> fightEquipDc = new Dictionary<int, FightReadyEquip>();

    /// <summary>
    /// Index into fightEquipList of the highlighted widget; ToTop and ToBottom wrap it so it stays
    /// within the list.
    /// </summary>
    protected int selectVer;

    void Awake()
    {
        // The prefab is the inactive template; each clone is switched on explicitly when it is
        // created.
        ReadyFightEquipPrefab.SetActive(false);
        GameProData.Inst().ItemsDataManager.ClearLsit();
        initShowEquips();
    }
    void Start()
    {
        selectVer = 0;
        // The listener key is the package id cast to ushort and turned into its decimal string;
        // OnDestroy must build the same string or the listener is never released.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)PACKAGE_ID.PACKAGE_S2C_SAMECITY_PROP).ToString(), UpdataItem);
    }
    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)PACKAGE_ID.PACKAGE_S2C_SAMECITY_PROP).ToString(), UpdataItem);
    }
    private void initShowEquips()
    {
        FightReadyEquip newFightEquip;
        Dictionary<int, DataItemForProp> showEquipItems = GameProData.Inst().ItemsDataManager.GetPropByFight();
        Dictionary<int, Item> ItemList = new Dictionary<int, Item>();
        string currentMode = PhotonTool.lastRoomData.gameMode;
        int itemIndex = 0;
        // Keeps only items with classType 8 and subclass 5. Two ids are dropped unless the mode
        // name contains "Story" or "Mpe", and ids under 1000000 are dropped: 8050501 / 1000000 is
        // 8 and is kept, 999999 / 1000000 is 0 and is skipped. ItemList uses consecutive keys
        // 0..n-1 so it can be read like an array below.
        foreach (Item item in XmlsManager.Inst.item.list.Values)
        {
            if (item.classType == 8 && item.subclass == 5)
            {
                if ((item.id == 8050501 || item.id == 8050601) && (!currentMode.Contains("Story") && !currentMode.Contains("Mpe")))
                {
                    continue;
                }
                if (item.id / 1000000 == 0)
                {
                    continue;
                }
                ItemList.Add(itemIndex, item);
                itemIndex++;
            }
        }

        // Hides every widget already built before the shortfall is filled.
        for (int i = 0; i < fightEquipList.Count; ++i)
        {
            fightEquipList[i].gameObject.SetActive(false);
        }

        // Only the shortfall is instantiated. This method runs from Awake while the list is still
        // empty, so dn equals the number of filtered items and one widget is made per item.
        if (ItemList.Count > fightEquipList.Count)
        {
            int dn = ItemList.Count - fightEquipList.Count;
            for (int i = 0; i < dn; ++i)
            {
                newFightEquip = ((GameObject)Instantiate(ReadyFightEquipPrefab.gameObject)).GetComponent<FightReadyEquip>();
                newFightEquip.transform.parent = EquipUigrid.transform;
                newFightEquip.transform.localScale = new Vector3(1, 1, 1);
                newFightEquip.gameObject.SetActive(true);
                fightEquipDc.Add(ItemList[i].id, newFightEquip);
                fightEquipList.Add(newFightEquip);
                // Every widget starts at count 0; the loop below fills in real counts.
                newFightEquip.Init(this, DataItemForProp.FromItem(ItemList[i], 0).baseItemData, 0);
            }
        }

        // Each owned prop whose baseID has a widget sets that widget's count; owned props with no
        // widget are ignored.
        Dictionary<int, DataItemForProp> dic = GameProData.Inst().ItemsDataManager.propDictionary;
        foreach (var temp in dic.Values)
        {
            if (fightEquipDc.ContainsKey(temp.baseItemData.baseID))
            {
                fightEquipDc[temp.baseItemData.baseID].SetCount(temp.number);
            }
        }
    }
    /// <summary>
    /// Reply to a prop purchase. On success, finds the bought prop in propDictionary and refreshes
    /// its widget with the new number. In Normal (non-VR) mode the selected widget is
    /// re-highlighted whether or not the purchase succeeded.
    /// </summary>
    private void UpdataItem(MsgBase msg)
    {
        MsgReceiveBuyProp mBuyItem = msg as MsgReceiveBuyProp;
        if (mBuyItem.ErrodId == (int)ErrorCodeEnum.ErrorCode.EC_Success)
        {
            Dictionary<int, DataItemForProp> dic = GameProData.Inst().ItemsDataManager.propDictionary;
            foreach (var temp in dic.Values)
            {
                if (temp.baseItemData.baseID == mBuyItem.popID)
                {
                    fightEquipDc[mBuyItem.popID].UpdateItemUI(temp.number);
                }
            }
        }

        if (VRManager._Mode == EVRMode.Normal)
        {
            fightEquipList[selectVer].OnselectItem(true);
        }
    }
    /// <summary>
    /// Sends one ReqFightItemCount (count 1, index 0) per equipped widget through
    /// NetSendFightItemCount. While GameStaticData.RememberNow is set, each widget's equip flag is
    /// also stored under the PlayerPrefs key "Item" plus its id.
    /// </summary>
    public void SavePlayerEquip()
    {
        int num = 0;
        foreach (var temp in fightEquipList)
        {
            //如果当前道具数量不大于1，取消使用，并将本地记忆改为取消
            //记住数据需要检测道具数量
            if (GameStaticData.RememberNow)
            {
                 // The equip flag is remembered only when more than one unit is held; otherwise 0
                 // is stored and num counts the widget.
                 if (temp != null && temp.CurCount > 1)
                 {
                     PlayerPrefs.SetInt("Item" + temp.ItemId, temp.isEquip ? 1 : 0);
                 }
                 else
                 {
                     PlayerPrefs.SetInt("Item" + temp.ItemId, 0);
                     num++;
                 }
            }
            if (temp.isEquip)
            {
                GameProData.Inst().ItemsDataManager.GetFightReadyChooseItemList(temp.ItemId);
                ReqFightItemCount item = new ReqFightItemCount();
                item.UserId = GameProData.Inst().player.me.playerID;
                item.ItemId = temp.ItemId;
                item.ItemCount = 1;
                item.Index = 0;
                item.length = 0;
                NetSendFightItemCount propCount = new NetSendFightItemCount(item, null);
            }
            // This check runs inside the loop, so it takes effect mid-pass. If the first four
            // widgets each hold one unit or less, num reaches 4, RememberNow is cleared, and no
            // preference is written for the fifth widget.
            if (num >= 4)
            {
                GameStaticData.RememberNow = false;
            }
        }
    }
    /// <summary>
    /// Moves the highlight up one place and wraps from the first widget to the last: with 3
    /// widgets, 0 becomes 2.
    /// </summary>
    public override void ToTop()
    {
        if (fightEquipList.Count <= 0)
        {
            return;
        }
        fightEquipList[selectVer].OnselectItem(false);
        if (selectVer > 0 && fightEquipList.Count > 0)
        {
            selectVer--;
        }
        else
        {
            selectVer = fightEquipList.Count - 1;
        }

        fightEquipList[selectVer].OnselectItem(true);
    }

    /// <summary>
    /// Moves the highlight down one place and wraps from the last widget to the first: with 3
    /// widgets, 2 becomes 0.
    /// </summary>
    public override void ToBottom()
    {
        if (fightEquipList.Count <= 0)
        {
            return;
        }
        fightEquipList[selectVer].OnselectItem(false);
        if (selectVer < fightEquipList.Count - 1)
        {
            selectVer++;
        }
        else
        {
            selectVer = 0;
        }

        fightEquipList[selectVer].OnselectItem(true);
    }

    /// <summary>
    /// Triggers the buy action of the highlighted widget, ignoring an out-of-range cursor.
    /// </summary>
    public override void BButton(EJoyBtnAct joyAct)
    {
        if (selectVer < 0 || selectVer >= fightEquipList.Count)
        {
            return;
        }

        fightEquipList[selectVer].InvokeOnclickBuy();
    }
}

/// <summary>
/// FightReady完成创建房间UI管理
/// </summary>
public class FightReadyItem : HudItem
{
    /// <summary>
    /// Row for one weapon group: its title, its highlight sprite, one FightReadyItemData per weapon
    /// slot and the suit marker.
    /// </summary>
    public UILabel gunTitleLab;
    public UISprite hight;
    private FightReadyWeaponsPanel _winManager;
    /// <summary>
    /// Invoked with this row's group key on click; FightReadyWeaponsPanel sets it to its
    /// OnItemClick.
    /// </summary>
    public Callback <int> onCallback;
    private int _Index;
    /// <summary>
    /// Must hold at least as many entries as the weapon id array passed to Init, since slot i is
    /// indexed directly.
    /// </summary>
    public List<FightReadyItemData> itemDataList;

    public UISprite suitGroup;//是否组队显示的一个标示
    /// <summary>
    /// 武器组的初始化
    /// </summary>
    /// <param name="winManager"></param>
    public void FightReadyItemInit(FightReadyWeaponsPanel winManager)
    {
        // Must be called before Init, because the title text reads the panel's IS_NOVR flag.
        _winManager = winManager;
    }
    /// <summary>
    /// 武器组的显示
    /// </summary>
    /// <param name="Index">武器组索引</param>
    /// <param name="weaponsGroup">武器组数组</param>
    /// <param name="Mode">模式</param>
    public void Init(int Index, int[] weaponsGroup, int Mode,bool isBattle = false)
    {
        // _Index is the group key. It also becomes the GameObject name, so the weapons panel can
        // find this row with FindChild(key) and parse the key back from the name.
        _Index = Index;
        showGunGrounpLog(Index);

        CSEquipData equipData = null;
        // Maps suit id to the weapon ids of this group that belong to that suit; the marker test
        // below compares each list's size with the suit's required count.
        Dictionary<int, List<int>> equipCountEachSuit = new Dictionary<int, List<int>>(2);
        for (int i = 0; i < weaponsGroup.Length; i++)
        {
            // In battle the weapon comes from the weapon cache; otherwise it comes from server
            // equip data. A missing entry leaves the slot empty.
            if (isBattle)
                equipData = GameProData.Inst().equipList.weaponCache.GetCurClickEquipData(weaponsGroup[i]);
            else
                equipData = ServerEquipData.Inst().GetCsEquipDataById(weaponsGroup[i]);
            //为当前武器Container进行初始化设置
            if (equipData == null)
            {
                itemDataList[i].InitShow(i, 0);
            }
            else
            {
                itemDataList[i].InitShow(i, equipData.vXmlId);
                Equipcontainer equipcontainer = EquipTool.GetEquipcontainerDataByID(equipData.vXmlId);
                if (null != equipcontainer)
                {
                    if (!equipCountEachSuit.ContainsKey(equipcontainer.Suitid))
                        equipCountEachSuit.Add(equipcontainer.Suitid,new List<int>(4));
                    equipCountEachSuit[equipcontainer.Suitid].Add(weaponsGroup[i]);
                }

            }
        }
        transform.name = Index.ToString();
        // When the stored Select is 0 or negative, row 0 is highlighted; otherwise the row whose
        // key equals Select is. For example, Select -1 lights row 0 and Select 2 lights row 2.
        hight.gameObject.SetActive(GameProData.Inst().equipList.Select <= 0 ? Index == 0 : Index == GameProData.Inst().equipList.Select);

        //这个武器组中是否组队，提示UI显示
        IDictionaryEnumerator dictEnumerator = equipCountEachSuit.GetEnumerator();
        List<int> equipIds = new List<int>();
        bool showsuite = false;
        while (dictEnumerator.MoveNext())
        {
            //如果达到套装邀请的标准，则显示组队标志，否则不显示
            Suit suit = Combat.VirtualData.Inst.suit.GetDataByID((int)dictEnumerator.Key);
            if (suit != null)
            {
                // The marker shows when any suit reaches its count: a suit with num 3 and three of
                // this group's weapons in it sets showsuite.
                if (suit.num<=((List<int>)dictEnumerator.Value).Count)
                {
                    showsuite = true;
                }
            }
        }
        suitGroup.gameObject.SetActive(showsuite?true:false);
    }
    private void ShowWeaponSprite(UISprite vSp, string str)
    {
        vSp.atlas = UITools.UpdateAtlas(str);
        vSp.spriteName = str;
    }

    /// <summary>
    /// Non-VR and VR use different language keys for the group title; a missing title label leaves
    /// the title untouched.
    /// </summary>
    private void showGunGrounpLog(int Index)
    {
        if (gunTitleLab != null)
        {
            if (_winManager.IS_NOVR)
            {
                gunTitleLab.text = string.Format(LanguageManager.GetText("FIGHTREADYITEM_0"), (Index + 1));
            }
            else
            {
                gunTitleLab.text = string.Format(LanguageManager.GetText("FIGHTREADYITEM_1"), (Index + 1));
                gunTitleLab.text = MultilingualTools.FormatStringByAngleBrackets(string.Format(string.Format(LanguageManager.GetText("FIGHTREADYITEM_1"), Index)));

            }

        }
    }

    private void ModeSelectGame(int Mode, int Index)
    {

    }

    /// <summary>
    /// 组武器按钮的点击
    /// </summary>
    public void Invoke_Click()
    {
        // A row with no callback assigned ignores clicks.
        if (onCallback != null)
        {
            onCallback.Invoke(_Index);
        }
       
    }

    public void SetHightShow(bool show)
    {
        if (hight != null)
        {
            hight.gameObject.SetActive(show);
        }
    }

}
/// <summary>
/// FightReady中每个武器组的武器描述
/// </summary>
public class FightReadyItemData : MonoBehaviour
{
    public UISprite image;
    public GameObject PicRoot;
    public UISprite hight;
    public UISprite bg;
    /// <summary>
    /// Last base id shown by this slot; -1 means unset.
    /// </summary>
    private int serverid;
    private CSEquipData _Equip;
    public UILabel lockLv;
    public GameObject lockIcon;
    public UISprite uavQuality;

    public void InitShow(int Index, int baseId)
    {
        // Because serverid is reset to -1 here, the block guarded below runs for every baseId
        // except -1.
        serverid = -1;
        Uibase ui = new Uibase();
        // ui is filled from the base id and is used only when the slot holds a weapon.
        EquipTool.GetUIBaseByID(baseId, ref ui);
        if (lockLv != null)
        {
            lockLv.gameObject.SetActive(false);
        }
        if (lockIcon != null)
        {
            lockIcon.gameObject.SetActive(false);
        }
        if (uavQuality != null)
        {
            uavQuality.gameObject.SetActive(false);
        }
        if (serverid != baseId)
        {
            serverid = baseId;
            // A nonzero base id shows the weapon icon at 0.6 scale with its highlight; 0 shows the
            // empty background and hides the icon and highlight.
            if (baseId != 0)
            {
                bg.gameObject.SetActive(false);
                image.GetComponent<UISprite>().atlas = UITools.UpdateAtlas(ui.spriteid);
                image.spriteName = ui.spriteid;
                image.gameObject.SetActive(true);
                if (PicRoot != null)
                {
                    PicRoot.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                }
                
                image.MakePixelPerfect();
                hight.gameObject.SetActive(true);

            }
            else
            {
                bg.gameObject.SetActive(true);
                image.spriteName = string.Empty;
                image.gameObject.SetActive(false);
                hight.gameObject.SetActive(false);
            }
            // These three ids are level-gated. When the player's level is below the threshold from
            // ShowUavItem, the lock label showing that level and the lock icon are turned on.
            if (baseId == 7010101 || baseId == 7010201 || baseId == 7020101)
            {
                float openLv = ShowUavItem(baseId);
                if (GameProData.Inst().player.me.level < openLv)
                {
                    lockLv.gameObject.SetActive(true);
                    lockLv.text = string.Format(LanguageManager.GetText(LanguageKey.FIGHTREADYITEMDATA_0), openLv);
                    lockIcon.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Reads the first num value of parameter row 126, 127 or 128 for the three gated ids; any
    /// other id gets 0, which no level is below.
    /// </summary>
    private float ShowUavItem(int equipId)
    {
        float openLv = 0;
        if (equipId == 7010101)
        {
            openLv = Combat.VirtualData.Inst.parameter.GetDataByID(126).num[0];
        }
        else if (equipId == 7010201)
        {
            openLv = Combat.VirtualData.Inst.parameter.GetDataByID(127).num[0];
        }
        else if (equipId == 7020101)
        {
            openLv = Combat.VirtualData.Inst.parameter.GetDataByID(128).num[0];
        }
        return openLv;

    }

}
/// <summary>
/// FightReady中面板一些触发响应
/// </summary>
public class FightReadyListen : MonoBehaviour
{
    public UISprite sp;
    private static Dictionary<string, int> tk;
    /// <summary>
    /// Picks the message from the GameObject's name, so the button objects must be named exactly
    /// "ReadyBtn" or "HookBtn"; any other name does nothing.
    /// </summary>
    public void OnclickButton()
    {
        switch (gameObject.name)
        {
            case "ReadyBtn":
                Broadcast.BroadcastMsg.Instance.Broadcast(FightReadyMsg.READYBTN.ToString());
                break;
            case "HookBtn":
                Broadcast.BroadcastMsg.Instance.Broadcast(FightReadyMsg.REMEMBER.ToString());
                break;
        }
    }
}
/// <summary>
/// FightReady UI的控制面板
/// </summary>
public class FightReadyPanel : CSUI.Core.UIBaseWindow
{
    /// <summary>
    /// Set when the window is shown; ReadGoBtn ignores clicks within 0.3 s of it.
    /// </summary>
    private float btntime;//点击按钮时间记录
    /// <summary>
    /// Seconds left in the countdown, written by FightReadyProgressBar every fixed step and copied
    /// to GameStaticData.fightleftTime by ReadyGo.
    /// </summary>
    public float time;
    private bool IS_NOVR = false;
    public FightReadyWeaponsPanel fightReadyWeaponsPanel;
    public FightReadyProgressBar fightReadyProgressBar;

    /// <summary>
    /// ShowWindow calls this too, so it runs again on every show. It re-reads the VR mode, links
    /// the progress bar back to this panel and points the weapons panel's click callback at
    /// ReadyGo.
    /// </summary>
    public override void InitWindowOnAwake()
    {
        windowID = HudType.winFightReadyPanel;
        windowData.windowType = CSUI.Core.UIWindowType.PopUp;
        base.InitWindowOnAwake();

        if (VRManager._Mode == EVRMode.Normal)
        {
            IS_NOVR = true;
        }
        else
        {
            IS_NOVR = false;
        }
        fightReadyProgressBar.Init(this);
        EventNotify.Broadcastmsg((ushort)EventID.SHOWLOADINGSCENE_END);
        
        // A click on a weapon group row calls ReadyGo through OnItemClick, so choosing a group
        // ends the ready phase at once.
        fightReadyWeaponsPanel.callbackItemClick = ReadyGo;
    }

    private void OnJoyBottom()
    {
        ToBottom();
    }

    private void OnJoyUp()
    {
        ToTop();
    }

    /// <summary>
    /// Only a Click action counts as the A button.
    /// </summary>
    private void OnJoyA(EJoyBtnAct arg1)
    {
        if (arg1 == EJoyBtnAct.Click)
            AButton(arg1);
    }
   
    /// <summary>
    /// The joystick and package listeners added here are released in OnDestroy; the round-start
    /// listener is released in ReadyGo.
    /// </summary>
    public override void ShowWindow()
    {
        InitWindowOnAwake();
        base.ShowWindow();
        btntime = Time.time; 
     
        PhotonTool.round.readyWinClose = false;

        FightEventManager.Instance.AddListener(((int)FIGHT_EVENT.WAITINGROUNDSTART_FINISH).ToString(), OnWaitingRoundStartFinish);
        EventNotify.Add<bool>((ushort)EventID.FIGHT_READY_PACKAGE_CLOSE, OnCloseWponPackge);
        EventNotify.Add<EJoyBtnAct>((ushort)EventID.JOY_CLICK_A, OnJoyA);
        EventNotify.Add((ushort)EventID.JOY_DRAG_UP, OnJoyUp);
        EventNotify.Add((ushort)EventID.JOY_DRAG_DOWN, OnJoyBottom);

    }

    void OnDestroy()
    {
        EventNotify.Release<bool>((ushort)EventID.FIGHT_READY_PACKAGE_CLOSE, OnCloseWponPackge);
        EventNotify.Release<EJoyBtnAct>((ushort)EventID.JOY_CLICK_A, OnJoyA);
        EventNotify.Release((ushort)EventID.JOY_DRAG_DOWN, OnJoyBottom);
        EventNotify.Release((ushort)EventID.JOY_DRAG_UP, OnJoyUp);
     
    }
    /// <summary>
    /// 武器组装备配置面板关闭的回调
    /// </summary>
    /// <param name="active"></param>
    private void OnCloseWponPackge(bool active)
    {
        ReadyGo();
    }

    /// <summary>
    /// 等待回合开始结束的回调
    /// </summary>
    /// <param name="data"></param>
    void OnWaitingRoundStartFinish(object[] data)
    {
        ReadyGo();
    }

    public void Invoke_Rememberbtn()
    {

    }
    /// <summary>
    /// Shared exit of the ready phase, reached from a group click, the package-close event, the
    /// round-start event, the A button and the countdown's end. The weapon group is saved before
    /// the window is hidden and before INIT_PLAYERORMONSTER_END is sent.
    /// </summary>
    public void ReadyGo()
    {
		SavePlayerInformation();

        // The cast truncates toward zero: 4.7 s becomes 4.
        GameStaticData.fightleftTime = (int)time;
        FightEventManager.Instance.ReleaseListener(((int)FIGHT_EVENT.WAITINGROUNDSTART_FINISH).ToString(), OnWaitingRoundStartFinish);
        CSUI.Core.UIManager.GetInstance().HideWindow(HudType.winFightReadyPanel, null);
        FightEventManager.Instance.DispatchEvent(((int)FIGHT_EVENT.INIT_PLAYERORMONSTER_END).ToString());
	}
	
    private void SavePlayerInformation()
    {
        fightReadyWeaponsPanel.SavePlayerWeapons();
    }
    public void ReadGoBtn()
    {
        // Debounce: if the window was shown at 10.0 s, a click at 10.2 s is ignored and one at
        // 10.4 s goes through.
        if(Time.time - btntime > 0.3f)
        {
            AButton(EJoyBtnAct.Click);
        }
    }
    /// <summary>
    /// The weapons panel's AButton runs first, copying its cursor into Select, so ReadyGo then
    /// saves the group the cursor is on.
    /// </summary>
    public override void AButton(EJoyBtnAct joyAct)
    {
        fightReadyWeaponsPanel.AButton(joyAct);
        ReadyGo();
        ModeNotify.Broadcastmsg(Combat.Game.ModeEvent.PLAYER_IN_DELIVERY_ROOM);
    }

    public override void ToTop()
    {
        fightReadyWeaponsPanel.ToTop();
    }

    public override void ToBottom()
    {
        fightReadyWeaponsPanel.ToBottom();
    }
}
/// <summary>
/// FightReady中的倒计时进度条
/// </summary>
public class FightReadyProgressBar :MonoBehaviour
{
    public GameObject progressBar;
    public UILabel timeleft;
    private UISlider slider;
    private FightReadyPanel _ManagerPanel;

    /// <summary>
    /// Full countdown length taken from the round data; the slider drains by deltaTime /
    /// FightReadyTime per step.
    /// </summary>
    private float FightReadyTime;
    private float time;
	private bool bIsLocal;//是否是创建的房间
    public GameObject guideIcon;
    public void Init(FightReadyPanel Panel)
    {
        _ManagerPanel = Panel;
    }
    void Start()
    {
        // In the advanced guide scene the bar is hidden, the label is fixed at "00", the guide
        // icon shows and a guide sound plays. FixedUpdate then returns early, so this countdown
        // never calls ReadyGo there.
        FightReadyTime = PhotonTool.round.fightbeforetime;
        time = FightReadyTime;
		bIsLocal = PhotonTool.round.isLocal;
        slider = progressBar.GetComponent<UISlider>();
        slider.value = 1;
        if (GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
        {
            timeleft.GetComponent<UILabel>().text = "00";
            progressBar.SetActive(false);
            guideIcon.SetActive(true);
            GTool.PlaySoundByPath("guide_adv_3", 1f);
        }
    }
    /// <summary>
    /// Time.deltaTime read inside FixedUpdate is the fixed step, so the countdown advances once per
    /// physics step.
    /// </summary>
    void FixedUpdate()
    {
       
        if (progressBar != null)
        {
            if (GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
                return;

            float deltaTime = Time.deltaTime;
            time -= deltaTime;
            _ManagerPanel.time = time;
            if (slider.value > 0 && slider.value <= 1)
            {
                // With FightReadyTime 10 and a 0.02 s step, each step removes 0.002 and the slider
                // reaches 0 after 500 steps.
                slider.value -= deltaTime / FightReadyTime;
                UpdateTip(time);
            }
            else
            {
                // Once the slider leaves (0, 1], both branches call ReadyGo. Only the non-local,
                // non-"Inf"/"Vinf" branch first pins the slider to 0 and the label to "00".
                if (bIsLocal || CreateAndFastJoinManager.GameMode == "Inf" || CreateAndFastJoinManager.GameMode == "Vinf")
                {
                    _ManagerPanel.ReadyGo();
                }
                else
                {
                    slider.value = 0;
                    UpdateTip(0);
                    _ManagerPanel.ReadyGo();
                }
            }
        }
    }
    void UpdateTip(float time)
    {
        // The "00" format rounds to a whole number with at least two digits: 9.6 shows "10" and
        // 4.2 shows "04".
        string hour = (time).ToString("00");
        timeleft.GetComponent<UILabel>().text = hour;
    }
}

/// <summary>
/// Info window for one prop. Awake caches child widgets by path, and ShowInfo copies a prop's name,
/// image, description, price, currency and count into the public fields and the labels.
/// </summary>
public class FightReadyPropInfo : BaseWin
{
    private UISprite _ImageSprite;
    private UILabel _ItemName;
    private UILabel _ItemInfo;
    private UISprite _ItemBuyGold;
    private UISprite _itemBuyDiamond;
    private GameObject _ItemBuyCount;
    private GameObject _ItemBuyPrice;
    public UISprite _ItemHook;

    public string equipSprite;//装备图片
    public string equipName;//装备名字
    public string equipPropety;//装备属性
    public int buyType;//购买类型
    public int buyCount;//购买物品数量
    public int buyPrice;//购买物品价格
    private bool m_IsShow;

    /// <summary>
    /// The setter also shows or hides the hook sprite when it is assigned.
    /// </summary>
    public bool isShow
    {
        get { return m_IsShow; }
        set
        {
            m_IsShow = value; if (_ItemHook)
            {
                _ItemHook.gameObject.SetActive(m_IsShow);
            }
        }
    }
    /// <summary>
    /// Each path must exist under this transform, because GetComponent is called directly on the
    /// FindChild result.
    /// </summary>
    private void Awake()
    {
        m_selfTransform = transform;

        _ImageSprite = m_selfTransform.FindChild("other/equipSprite").GetComponent<UISprite>();
        _ItemName = m_selfTransform.FindChild("other/equipname").GetComponent<UILabel>();
        _ItemInfo = m_selfTransform.FindChild("other/equipProperty").GetComponent<UILabel>();
        _ItemBuyGold = m_selfTransform.FindChild("buyBtn/gold").GetComponent<UISprite>();
        _itemBuyDiamond = m_selfTransform.FindChild("buyBtn/diamond").GetComponent<UISprite>();
        _ItemBuyPrice = getGameObjForEvent(m_selfTransform, "buyBtn/Price");

    }

    /// <summary>
    /// Renames this GameObject to the prop's base id. buyCount is set before setInfo because the
    /// name label appends it: a count of 3 gives the name followed by "x3".
    /// </summary>
    public void ShowInfo(DataItemForProp propItem)
    {
        name = propItem.curItemData.baseID.ToString();
        equipName = propItem.curItemData.name;
        equipSprite = propItem.curItemData.imageURL;
        equipPropety = propItem.curItemData.description;
        buyType = propItem.curItemData.buytype;
        buyPrice = propItem.curItemData.buyprice;
        buyCount = propItem.curItemData.number;

        setInfo(equipSprite, equipName, equipPropety, buyType, buyPrice);
    }

    private void setInfo(string vSprite, string vName, string vPropety, int vBuyType, int vPrice)
    {
        equipSprite = vSprite;
        equipName = vName;
        equipPropety = vPropety;
        buyType = vBuyType;
        buyPrice = vPrice;
        if (_ItemName)
        {
            _ItemName.text = vName + "x" + buyCount;
        }
        if (_ImageSprite)
        {
            this._ImageSprite.atlas = UITools.UpdateAtlas(vSprite);
            _ImageSprite.spriteName = vSprite;
        }
        if (_ItemInfo)
        {
            _ItemInfo.text = vPropety;
        }
        // buyType 1 shows the gold icon and 2 shows the diamond icon; any other value leaves both
        // as they were.
        if (_ItemBuyGold && _itemBuyDiamond)
        {
            if (buyType == 1)
            {
                changeShowActive(_ItemBuyGold.gameObject, true);
                changeShowActive(_itemBuyDiamond.gameObject, false);
            }
            else if (buyType == 2)
            {
                changeShowActive(_ItemBuyGold.gameObject, false);
                changeShowActive(_itemBuyDiamond.gameObject, true);
            }
        }
        if (_ItemBuyPrice)
        {
            _ItemBuyPrice.GetComponent<UILabel>().text = vPrice.ToString();
        }
    }

}


public class FightReadyTabItem : MonoBehaviour
{
    [System.Serializable]
    public class Btn
    {
        public int index;
    }
    public GameObject UnselectBac;
    public GameObject SelectBac;
    public UILabel selectLabel;
    public UISprite selectLock;
    private FightReadyWeaponsPanel _manager;
    [SerializeField]
    private bool _select = false;
    public int Index;
    /// <summary>
    /// The tab label shows Index + 1. Tab index 2 shows its lock sprite in place of the label until
    /// UnlockGunGroupThree is set.
    /// </summary>
    public void Init(FightReadyWeaponsPanel manager, int ItemIndex)
    {
        _manager = manager;
        Index = ItemIndex;
        selectLabel.text = (Index + 1).ToString();
        //标签查看是否解锁
        if (Index == 2 && !GameProData.Inst().player.me.UnlockGunGroupThree)
        {
            if (selectLock != null)
            {
                selectLock.gameObject.SetActive(true);
            }
            selectLabel.gameObject.SetActive(false);
        }
        else
        {
            if (selectLock != null)
            {
                selectLock.gameObject.SetActive(false);
            }
            selectLabel.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 标签选择推动事件
    /// </summary>
    public void Select()
    {
        _select = true;
        UpdateUI();
    }
    /// <summary>
    /// 标签取消选中
    /// </summary>
    public void UnSelect()
    {
        _select = false;
        UpdateUI();
    }
    /// <summary>
    /// 标签UI处理
    /// </summary>
    public void UpdateUI()
    {
        // The label is turned on first; the unselected branch turns it off again for a locked
        // third tab.
        selectLabel.gameObject.SetActive(true);
        if (_select)
        {
            SelectBac.gameObject.SetActive(true);
            UnselectBac.gameObject.SetActive(false);
            selectLabel.color = Color.black;
        }
        else
        {
            SelectBac.gameObject.SetActive(false);
            UnselectBac.gameObject.SetActive(true);
            selectLabel.color = Color.white;
            // Only the third tab (index 2) carries the unlock rule; the selected branch does not
            // check it.
            if (Index == 2)
            {
                if (GameProData.Inst().player.me.UnlockGunGroupThree)
                {
                    if (selectLock != null)
                    {
                        selectLock.gameObject.SetActive(false);
                    }

                }
                else
                {
                    selectLabel.gameObject.SetActive(false);
                    if (selectLock != null)
                    {
                        selectLock.gameObject.SetActive(true);
                    }
                }
            }

        }
    }
}
/// <summary>
/// FightReady中面板选择武器组数的UI显示
/// </summary>
public class FightReadyWeaponsPanel : VRMonoBehaviour
{
    public UIGrid WeaponUIgrid;
    public GameObject ReadyFightItemPrefab;
    public GameObject lockItemPrefab;    //没有解锁武器
    /// <summary>
    /// Group key mapped to that group's weapon ids, as returned for the current mode. Rows are
    /// named by these keys, and SelectGameobj turns a key into a child position.
    /// </summary>
    private Dictionary<int, int[]> show;
    private int weaponsMode;
    private WeaponsGround WeaponsGround;
    public bool IS_NOVR;
    /// <summary>
    /// Called from OnItemClick before the rows are re-highlighted; FightReadyPanel sets it to
    /// ReadyGo.
    /// </summary>
    public Callback callbackItemClick;
    /// <summary>
    /// Joystick cursor used as a position in fightReadyList; ToTop and ToBottom wrap it over
    /// show.Count.
    /// </summary>
    private int curSelectIndex;
	
    private List<FightReadyItem> fightReadyList = new List<FightReadyItem>();
    private int select = -1;    //记录武器索引(为了提翻页逻辑取值)
    /// <summary>
    /// Rows are built before curSelect is copied from Select, so OnItemClick later broadcasts only
    /// when a click changes the group.
    /// </summary>
    void Awake()
    {
        if (VRManager._Mode == EVRMode.Normal)
        {
            IS_NOVR = true;
        }
        else
        {
            IS_NOVR = false;
        }
        ReadyFightItemPrefab.SetActive(false);
        initShowWeapons();
        GameProData.Inst().equipList.curSelect = GameProData.Inst().equipList.Select;
    }
    /// <summary>
    ///进入战斗的时候显示出上一次选中的武器组
    /// </summary>
    /// <returns></returns>
    private IEnumerator showPlayerChooseGunGroups()
    {
        yield return new WaitForSeconds(0.5f);
        // Rows are named by their group key in FightReadyItem.Init, so FindChild with the key
        // string finds the row to center on; a negative stored Select falls back to select.
        int groupPos = GameProData.Inst().equipList.Select < 0 ? select : GameProData.Inst().equipList.Select;
        Transform transform = WeaponUIgrid.transform.FindChild(groupPos.ToString());
        WeaponUIgrid.GetComponent<UICenterOnChild>().CenterOn(transform);

        yield break;
    }
    /// <summary>
    /// 初始化武器数量
    /// </summary>
    private void initShowWeapons()
    {
        select = GameProData.Inst().equipList.Select;
        // A negative stored selection is clamped to group 0.
        select = select < 0 ? 0 : select;

        GameObject newFightItems;
        Transform selectItemTrans = null;
        //武器显示，修改为只初始化一次
        if (WeaponUIgrid.GetChildList().Count <= 0)
        {
            // Both guide scenes use the Normal weapon config. Otherwise the mode comes from the
            // room's modeID, and a missing mode returns early, leaving the grid empty.
            if (GuideManager.Inst != null)
            {
                if (GuideManager.Inst.IsAdvancedGuideScene())
                {
                    weaponsMode = (int)ModeWeaponConfig.Normal;//高级新手引导按照normal模式武器组来
                }else if(GuideManager.Inst.IsGuideScene())
                {
                    weaponsMode = (int)ModeWeaponConfig.Normal;//普通新手引导走normal武器组
                }
                else
                {
                    Modes mMode = XmlsManager.Inst.modes.GetDataInModeListById(PhotonTool.lastRoomData.modeID);
                    if (mMode == null)
                        return;
                    weaponsMode = mMode.weapons;
                }
            }
            else
            {
                Modes mMode = XmlsManager.Inst.modes.GetDataInModeListById(PhotonTool.lastRoomData.modeID);
                if (mMode == null)
                    return;
                weaponsMode = mMode.weapons;
            }

            // A null result returns early, and no rows are built.
            show = GameProData.Inst().equipList.CheckWeaponCanEnterFight(weaponsMode, true);
            if (show == null)
                return;

            // With more than one group, select becomes -1 so the first key enumerated below takes
            // its place; with a single group the stored selection is kept.
            select = show.Count > 1 ? -1 : select;
            foreach (KeyValuePair<int, int[]> item in show)
            {

                newFightItems = (GameObject)Instantiate(ReadyFightItemPrefab);
                newFightItems.transform.parent = WeaponUIgrid.transform;
                newFightItems.transform.localScale = new Vector3(1, 1, 1);

                FightReadyItem FightWeapons = newFightItems.GetComponent<FightReadyItem>();
                FightWeapons.gameObject.SetActive(true);
                FightWeapons.FightReadyItemInit(this);
                FightWeapons.onCallback = OnItemClick;

                // isBattle is true, so slot data comes from the weapon cache.
                FightWeapons.Init(item.Key, item.Value, weaponsMode, true);
                if (select == -1)
                {
                    select = item.Key;
                    selectItemTrans = newFightItems.transform;
                }
                else if (select == item.Key)
                {
                    selectItemTrans = newFightItems.transform;
                }

                fightReadyList.Add(FightWeapons);
            }
            WeaponUIgrid.enabled = true;
        }

        if (lockItemPrefab != null)
        {
            lockItemPrefab.SetActive(false);
        }
    }
    /// <summary>
    /// 选中武器组的回调
    /// </summary>
    /// <param name="Index"></param>
    public void OnItemClick(int Index)
    {
        GameProData.Inst().equipList.Select = Index;
        curSelectIndex = Index;


        if (callbackItemClick!=null)
        {
            callbackItemClick();
            if (fightReadyList.Count>0)
            {
                for (int i = 0; i < fightReadyList.Count; i++)
                {
                    if (i == Index)
                    {
                        fightReadyList[i].SetHightShow(true);
                    }
                    else
                    {
                        fightReadyList[i].SetHightShow(false);
                    }
                }
            }
           
        }
        // Broadcasts PLAYER_IN_DELIVERY_ROOM only when the clicked group differs from the last
        // recorded one, and records the new one.
        if (curSelectIndex != GameProData.Inst().equipList.curSelect)
        {
            GameProData.Inst().equipList.curSelect = curSelectIndex;
            ModeNotify.Broadcastmsg(Combat.Game.ModeEvent.PLAYER_IN_DELIVERY_ROOM);
        }

        // In the advanced guide scene a click also ends the current guide part.
        if (GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene())
        {
            Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_PART_END.ToString());
        }
    }

    private void HighLightCurSelect()
    {
        if (fightReadyList.Count > 0)
        {
            for (int i = 0; i < fightReadyList.Count; i++)
            {
                if (i == curSelectIndex)
                {
                    fightReadyList[i].SetHightShow(true);
                }
                else
                {
                    fightReadyList[i].SetHightShow(false);
                }
            }
        }
    }

    /// <summary>
    /// 自动计算Index
    /// </summary>
    /// <param name="go"></param>
    private void CenterOnChildCallback(GameObject go)
    {
        if (go != null)
        {
            // Rows are named by group key, so the name parses back to the key.
            select = int.Parse(go.name);
            select = select < 0 ? 0 : select;
            SelectTab(select);
        }
    }
    /// <summary>
    /// 标签选中
    /// </summary>
    /// <param name="Index"></param>
    private void SelectTab(int Index)
    {
    }
    /// <summary>
    /// 选择武器组不跳转倒下一个武器组位置
    /// </summary>
    public void Invoke_WeaponsOne()
    {
        SelectTabJumpNext(0);
    }

    /// <summary>
    /// 选择武器组毛跳转倒下一个武器组位置
    /// </summary>
    public void Invoke_WeaponsTwo()
    {
        SelectTabJumpNext(1);
    }

    /// <summary>
    /// 武器组三号位置
    /// </summary>
    public void Invoe_WeaponsThree()
    {
        // Group three is skipped until the player unlocks it.
        if (select > WeaponUIgrid.transform.childCount || !GameProData.Inst().player.me.UnlockGunGroupThree)
        {
            return;
        }
        SelectTabJumpNext(2);
    }
    /// <summary>
    /// 跳转到下一个武器组位置
    /// </summary>
    /// <param name="Index"></param>
    private void SelectTabJumpNext(int Index)
    {
        // Jumps only when the key exists in show and maps to a child position.
        int gameOBJ = SelectGameobj(Index);
        if (gameOBJ != -1 && show.ContainsKey(Index))
        {
            WeaponUIgrid.GetComponent<UICenterOnChild>().CenterOn(WeaponUIgrid.GetChild(gameOBJ));
            SelectTab(Index);
        }
    }
    /// <summary>
    /// 选择武器组的id值获取UIGrid层级关系上的值
    /// </summary>
    /// <param name="Index"></param>
    /// <returns></returns>
    private int SelectGameobj(int Index)
    {
        // Counts the keys from 0 through Index that exist, minus one, giving the child position.
        // With keys {0, 2} and Index 2, two keys exist, so the position is 1, the second child.
        int GameOBJ = -1;
        for (int i = 0; i <= Index; i++)
        {
            if (show.ContainsKey(i))
            {
                GameOBJ += 1;
            }
        }
        return GameOBJ;
    }
    /// <summary>
    /// 缓存玩家选择的武器组数
    /// </summary>
    public void SavePlayerWeapons()
    {
        if (WeaponUIgrid != null)
        {
             // The stored selection is read fresh, so a click or an A press made just before this
             // is what gets saved.
             select = GameProData.Inst().equipList.Select;
            GameProData.Inst().equipList.SetFightReadyWeaponsListAndThrow(select, weaponsMode, true);
        }
    }
    public override void ToTop()
    {
        // Wraps past the last group to the first: with 3 groups, 2 becomes 0.
        curSelectIndex++;
        if (curSelectIndex >= show.Count) curSelectIndex = 0;
        HighLightCurSelect();
    }

    public override void ToBottom()
    {
        // Wraps below the first group to the last: with 3 groups, 0 becomes 2.
        curSelectIndex--;
        if (curSelectIndex < 0)
        curSelectIndex = show.Count-1;
        HighLightCurSelect();
    }
    public override void AButton(EJoyBtnAct actType)
    {
        // Commits the cursor without calling OnItemClick, so curSelect is not updated and nothing
        // is broadcast here.
        GameProData.Inst().equipList.Select = curSelectIndex;
    }

}
