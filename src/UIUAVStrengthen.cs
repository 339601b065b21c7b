public partial class UIUAVStrengthen : UnityEngine.MonoBehaviour
{
    [UnityEngine.SerializeField] private UILabel LastUavFighting;
    [UnityEngine.SerializeField] private UILabel NextUavFighting;
    /// <summary>
    /// Tabs for the PVE and PVP attribute groups. The first Refresh renames each toggle to its
    /// index so OnChangeEvent can parse the index back.
    /// </summary>
    [UnityEngine.SerializeField] private UIToggle[] CheckMenu;
    [UnityEngine.SerializeField] private UnityEngine.GameObject PveAttrGroup;
    [UnityEngine.SerializeField] private UnityEngine.GameObject PvpAttrGroup;
    [UnityEngine.SerializeField] private UIButton InfoBtn;
    [UnityEngine.SerializeField] private UnityEngine.GameObject InfoPanel;
    /// <summary>
    /// Trait labels. Refresh fills at most the first two, clears the third and leaves any further
    /// labels untouched.
    /// </summary>
    [UnityEngine.SerializeField] private UILabel[] Specials;
    [UnityEngine.SerializeField] private UILabel UpGradeLabel;
    [UnityEngine.SerializeField] private UILabel Level;
    [UnityEngine.SerializeField] private UnityEngine.GameObject NextLevelObj;
    [UnityEngine.SerializeField] private UILabel NextLevelLabel;
    [UnityEngine.SerializeField] private UILabel Exp;
    [UnityEngine.SerializeField] private UISlider ExpSlider;
    [UnityEngine.SerializeField] private UISlider AddExpSlider;
    [UnityEngine.SerializeField] private UILabel MaxExp;
    [UnityEngine.SerializeField] private UILabel LevelTip;
    [UnityEngine.SerializeField] private UnityEngine.GameObject DataGroup;
    [UnityEngine.SerializeField] private UIButton ConfirmBtn;
    [UnityEngine.SerializeField] private UnityEngine.GameObject GuideIconByFastAddBtn;
    [UnityEngine.SerializeField] private UnityEngine.GameObject GuideIconByConfirmBtn;

	public UnityEngine.GameObject GetGuideIconByFastAddBtn { get { return GuideIconByFastAddBtn; } }
	public UnityEngine.GameObject GetGuideIconByConfirmBtn { get { return GuideIconByConfirmBtn; } }

    /// <summary>
    /// _lastData is the UAV as the server last reported it. _nextData is a clone one gunLevel
    /// higher, used for the next-level fighting and attribute preview, and StrengthenAnimtionFinish
    /// updates its level.
    /// </summary>
    private CSEquipData _lastData;
    private CSEquipData _nextData;

    private Uavui _lastUav;
    private Uavui _nextUav;

    /// <summary>
    /// Material slots built once by WinUAV.SetUAVData and reused afterwards. Each slot carries a
    /// server id, type, xml id, count and an Exp value that the animation and hints sum.
    /// </summary>
    protected System.Collections.Generic.List<UIUAVData> dataList = new System.Collections.Generic.List<UIUAVData>();
    protected System.Collections.Generic.List<UnityEngine.GameObject> attrList = new System.Collections.Generic.List<UnityEngine.GameObject>();

    /// <summary>
    /// Experience still missing to reach _lastUav.needlevel, floored at 0. SetData stops taking
    /// items once this amount is used up.
    /// </summary>
    private long nextAdvancedExp = 0;

    /// <summary>
    /// Stays true until the first Refresh with valid lookups, so the toggle and info button
    /// handlers are added only once.
    /// </summary>
    private bool isInit = true;
    /// <summary>
    /// True while a strengthen request is waiting for its reply. Click handlers return early while
    /// it is set, and every reply path clears it.
    /// </summary>
    private bool isCon = false;
    /// <summary>
    /// Set by OnConfirmClick to whether no slot held anything. An errorId 5 reply uses it to choose
    /// between a plain tip and a dialog.
    /// </summary>
    private bool isNull = true;

    private int _level = 0;
    /// <summary>
    /// Gold cost accumulated by the animation as each level boundary is crossed. SetGold shows it,
    /// and OnConfirmClick compares it with the player's gameGold.
    /// </summary>
    private int _gold = 0;
    private float _curExp = 0;

    /// <summary>
    /// Target level and the exp inside that level, as computed from current exp plus the selected
    /// materials.
    /// </summary>
    private float _progress = 0;
    private int _progresslv = 0;
    private bool isRunning = false;

    /// <summary>
    /// Level and 0..1 fraction currently drawn by the animation.
    /// </summary>
    private int anim_lv = 0;
    private float anim_curprogress = 0;

    /// <summary>
    /// Where the next animation run starts, which is the target reached by the previous run.
    /// </summary>
    private float pre_progress = 0;
    private int pre_progresslv = 0;
    /// <summary>
    /// +1 animates upward, -1 animates downward when the new target lies behind the drawn point.
    /// </summary>
    private int dir = 1;
    private float delta = 0.1f;
    /// <summary>
    /// Target fraction of the target level, capped at 1.
    /// </summary>
    private float resultprogress = 0;

    private void OnEnable()
    {
        // Listening only while enabled means a hidden panel reacts neither to strengthen replies
        // (message id 7122) nor to slot changes. OnDisable releases the same two handlers.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7122).ToString(), OnUavStrengthen);
        Broadcast.BroadcastMsg.Instance.AddListener(UavUIEvent.DataUpdate.ToString(), OnDataUpdate);
    }

    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7122).ToString(), OnUavStrengthen);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(UavUIEvent.DataUpdate.ToString(), OnDataUpdate);
    }

    private void OnUavStrengthen(MsgBase msg)
    {
        var uavStrengthenReceive = msg as MsgUavStrengthen;

        // errorId 0 passes the reply's upLevel to Result, which clears isCon after its effects.
        // Every other id clears isCon here so the buttons work again.
        if (uavStrengthenReceive.errorId == 0)
        {
            Result(uavStrengthenReceive.upLevel);
        }
        else if (uavStrengthenReceive.errorId == 5)
        {
            isCon = false;

            // If the request carried no material, only a queued tip is shown. Otherwise the same
            // dialog that OnConfirmClick shows for missing gold appears, and its confirm opens the
            // WinESExchange window.
            if (isNull)
            {
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVSTRENGTHEN_0));
                return;
            }

            TipExpand.AddTipMsg(this, TipType.DialogBox, new System.Object[] { LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVSTRENGTHEN_1) },
              (System.Object obj) => CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESExchange), null);
        }
        else
        {
            isCon = false;

            // The text key is built from the error id, e.g. errorId 3 looks up
            // WINUAV_TIP_UAVSTRENGTHEN_ERROR_3.
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVSTRENGTHEN_ERROR_" + uavStrengthenReceive.errorId));
        }
    }
}

//刷新UI方法
public partial class UIUAVStrengthen
{
    /// <summary>
    /// Redraws the whole panel for one UAV. It looks up current and next-level UI data, fighting
    /// values and attributes, empties the slots and fills the trait labels. It then sets the level,
    /// exp and gold texts, resets the animation baseline, and calls OnDataUpdate to draw the bar.
    /// The object is activated even when data is null. Any early return on a failed lookup leaves
    /// the widgets after that point as they were.
    /// </summary>
    public void Refresh(CSEquipData data)
    {
        gameObject.SetActive(true);

        if (data == null)
        {
            return;
        }

        _lastData = data;
        _lastUav = UavTool.GetUavUIByConId(_lastData.vXmlId);
        if (_lastUav == null)
        {
            UnityEngine.Debug.LogError("is not id >>>> " + _lastData.vXmlId);
            return;
        }

        // Only gunLevel is changed on the clone, so fighting value and attributes can be compared
        // one level ahead.
        _nextData = _lastData.Clone();
        _nextData.gunLevel += 1;
        _nextUav = UavTool.GetUavUIByConId(_nextData.vXmlId);
        if (_nextUav == null)
        {
            UnityEngine.Debug.LogError("is not id >>>> " + _nextData.vXmlId);
            return;
        }

        LastUavFighting.text = UavTool.GetUavFight(_lastData.ServerId, _lastData.vXmlId, _lastData.gunLevel).ToString();
        NextUavFighting.text = UavTool.GetUavFight(_nextData.ServerId, _nextData.vXmlId, _nextData.gunLevel).ToString();
        SetAttr();

        //初始化
        if (isInit)
        {
            isInit = false;
            // Each toggle's name becomes its index string, e.g. "0" and "1", which OnChangeEvent
            // turns back into a number. Selecting the first toggle makes PVE the starting tab.
            int leng = CheckMenu.Length;
            for (int i = 0; i < leng; i++)
            {
                var check = CheckMenu[i];
                check.name = i.ToString();
                EventDelegate.Add(check.onChange, OnChangeEvent);

            }
            CheckMenu[0].value = true;

            EventDelegate.Add(InfoBtn.onClick, () =>
            {
                InfoPanel.GetComponent<WinVipNoticePanel>().Show(WinVipNoticePanel.NoticeType.none, string.Empty);
            });
        }

        // Slots are built only on the first call. Later refreshes reuse them.
        if (dataList.Count <= 0)
        {
            dataList = WinUAV.Inst.SetUAVData(DataGroup.transform, UavUIType.Strengthen, OnDataClick);
        }

        for (int i = 0; i < dataList.Count; i++)
        {
            // Every slot is reset to id 0, so materials picked before a refresh or a server reply
            // don't carry over.
            dataList[i].UpdateUI(0, WAREHOUSTTYPE.ITEM);
        }

        isCon = false;

        #region //设置特性
        if (Specials != null)
        {
            var uavcontainer = UavTool.GetUavcontainerById(_lastData.vXmlId);
            if (uavcontainer == null)
            {
                return;
            }

            // The num array of this parameter record gives, per trait index, the advanced value at
            // which that trait is shown as active.
            Parameter param = Combat.VirtualData.Inst.parameter.GetDataByID(132);

            for (int i = 0; i < Specials.Length; i++)
            {
                UILabel Special = Specials[i];
                // Only indexes 0 and 1 are filled. The third label is cleared and the loop ends
                // there.
                if (i >= 2)
                {
                    Special.text = string.Empty;
                    break;
                }
                int itemParameterid = _lastData.EQUNUMITEM[i];
                // A positive id stored on the UAV wins. Zero or negative falls back to the
                // container's default for that index.
                if (itemParameterid <= 0)
                {
                    switch (i)
                    {
                        case 0:
                            itemParameterid = uavcontainer.itemparameterid1;
                            break;
                        case 1:
                            itemParameterid = uavcontainer.itemparameterid2;
                            break;
                        case 2:
                            itemParameterid = uavcontainer.itemparameterid3;
                            break;
                    }
                }

                Itemparameter itemParams = Combat.VirtualData.Inst.itemp.GetDataByID(itemParameterid);
                // A missing parameter record clears this label and stops filling any later ones.
                if (itemParams == null)
                {
                    Special.text = string.Empty;
                    break;
                }

                string _spQualityColor = UIHandle.GetQualityColor(itemParams.quality);
                int showLv = (int)param.num[i];
                string isActive = string.Empty;
                // The unactive suffix is added while _lastUav.advanced is below the required
                // value, e.g. advanced 1 against a requirement of 2.
                if (_lastUav.advanced < showLv)
                {
                    isActive = LanguageManager.GetText(LanguageKey.WINUAV_SPECIALS_UNACTIVE);
                }
                Special.text = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_SPECIALS_UNLOCKED), showLv, _spQualityColor, itemParams.name, isActive);
            }
        }
        #endregion

        // Baseline for the exp animation is the server's level and exp. _gold restarts at 0
        // because no material is picked yet.
        _level = _lastData.gunLevel;
        _curExp = _lastData.gunExp;
        animInit();
        _gold = 0;

        // Material slots are visible only while the level is below needlevel.
        var isfalse = _level < _lastUav.needlevel;
        foreach (var data1 in dataList)
        {
            data1.gameObject.SetActive(isfalse);
        }

        // GetExpTotal gives exp accumulated across levels. The gap to needlevel's total is clamped
        // at 0, e.g. a total of 1200 at needlevel against 900 now gives 300.
        long exp = XmlsManager.Inst.UavLevelData.GetExpTotal(_lastData.gunLevel, _lastData.gunExp);
        Exp.text = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_STRENGTHEN_TOTALEXP), exp);

        nextAdvancedExp = (long)UnityEngine.Mathf.Max((XmlsManager.Inst.UavLevelData.GetExpTotal(_lastUav.needlevel) - exp), 0);
        string maxExpStr = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_STRENGTHEN_NEXTEXP), nextAdvancedExp);
        ConfirmBtn.isEnabled = true;

        //达到了需求等级
        if (_level == _lastUav.needlevel)
        {
            ConfirmBtn.isEnabled = false;
            maxExpStr = LanguageManager.GetText(LanguageKey.WINUAV_STRENGTHEN_CANADVANCED);
        }
        MaxExp.text = maxExpStr;


        float _expByLevel = XmlsManager.Inst.UavLevelData.GetExpByLevel(_level);
        SetExp(_level, _curExp, _expByLevel);

        SetGold();

        // Runs an animation pass so the bar and gold match the now-empty slots.
        OnDataUpdate();
    }

    /// <summary>
    /// 设置属性加成
    /// </summary>
    private void SetAttr()
    {
        // Old attribute rows are destroyed before WinUAV builds a fresh list from the current and
        // next data, so rows don't pile up across refreshes.
        if (attrList.Count > 0)
        {
            for (int i = 0; i < attrList.Count; i++)
            {
                UnityEngine.Object.DestroyImmediate(attrList[i]);
            }
            attrList.Clear();
        }
        attrList = WinUAV.Inst.SetArrtObj(PveAttrGroup, PvpAttrGroup, _lastData, _nextData);
    }

	private void OnChangeEvent()
	{
		// onChange fires for the toggle turned off as well as the one turned on. Only the one
		// turned on acts: index 0 shows PVE and index 1 shows PVP.
		if (UIToggle.current.value)
		{
			var index = int.Parse(UIToggle.current.name);
			PveAttrGroup.SetActive((index == 0));
			PvpAttrGroup.SetActive((index == 1));
		}
	}

    /// <summary>
    /// 设置经验显示
    /// </summary>
    /// <param name="level"></param>
    /// <param name="curExp"></param>
    /// <param name="nextExp"></param>
    private void SetExp(int level, float curExp, float nextExp)
    {
        // level is the level being drawn, which may be an animated one, while _level is the real
        // one. The preview row appears only when they differ. Levels at or above needlevel use the
        // NGUI color code [ffd200] instead of white.
        string color = "[ffffff]";
        if (_level >= _lastUav.needlevel)
        {
            color = "[ffd200]";
        }

        Level.text = string.Format("LV {0}{1}/{2}", color, _level, _lastUav.needlevel);

        if (level != _level)
        {
            NextLevelObj.SetActive(true);

            color = "[ffffff]";
            if (level >= _lastUav.needlevel)
            {
                color = "[ffd200]";
            }
            NextLevelLabel.text = string.Format("LV {0}{1}/{2}", color, level, _lastUav.needlevel);
        }
        else
        {
            NextLevelObj.SetActive(false);
        }

        // Fractional exp is dropped before the ratio, e.g. 249.7 of 500 gives a bar value of
        // 0.498.
        curExp = UnityEngine.Mathf.FloorToInt(curExp);

        ExpSlider.value = (1f * curExp) / (nextExp);

        // Hint order: exp past the cap first, then the total exp of the selected slots, then exp
        // still missing in this level, e.g. 500 - 249 = 251.
        if (level >= _lastUav.needlevel && curExp > nextExp)
        {
            LevelTip.text = LanguageManager.GetText(LanguageKey.WINUAV_STRENGTHEN_EXPTIP_1);
        }
        else
        {
            int len = dataList.Count;
            var total = 0f;

            for (int i = 0; i < len; i++)
            {
                total += dataList[i].Exp;
            }

            if (total > 0)
            {
                LevelTip.text = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_STRENGTHEN_EXPTIP_2), (int)total);
            }
            else
            {
                LevelTip.text = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_STRENGTHEN_EXPTIP_3), nextExp - curExp);
            }
        }
    }

    /// <summary>
    /// 发送前设置当前能获得的金钱
    /// </summary>
    private void SetGold()
    {
        UpGradeLabel.text = _gold.ToString();
    }
}

public partial class UIUAVStrengthen
{
    /// <summary>
    /// Auto-fills slots from the item list of GetListByType, taking each item's triggerParam[0] as
    /// exp per unit and spending no more than nextAdvancedExp. Each stack is split by its overlap
    /// limit over consecutive slots. Leftover slots are emptied, and DataUpdate is broadcast so the
    /// animation recomputes.
    /// </summary>
    private void SetData()
    {
        var itemDatas = ServerItemData.Inst().GetListByType();

        int nPos = 0;
        long remainExp = nextAdvancedExp;
        foreach (var item in itemDatas)
        {
            if (nPos >= dataList.Count)
            {
                break;
            }

            CsItemData csItem = ServerItemData.Inst().GetPropItemData(item);

            if (csItem != null && csItem.Num > 0)
            {
                bool isStop = false;
                var itemXmlData = XmlsManager.Inst.item.getDataById(csItem.ItemId);
                var maxStackNum = csItem.Num;

                var totalExp = maxStackNum * itemXmlData.triggerParam[0];
                // If the whole stack overshoots the remaining need, only whole units that fit are
                // taken and the item loop ends after this item. E.g. 250 remaining at 100 each
                // gives 2 units. If not even one unit fits, no slot is used.
                if (totalExp > remainExp)
                {
                    isStop = true;
                    maxStackNum = (int)(remainExp / itemXmlData.triggerParam[0]);
                }
                remainExp -= (long)maxStackNum * itemXmlData.triggerParam[0];

                var overlap = itemXmlData.overlap;
                // E.g. 25 units with overlap 10 give 2 full slots and a third slot of 5. 20 units
                // give exactly 2 full slots.
                var minCntOneGrid = maxStackNum / overlap;
                var stackModCnt = maxStackNum % overlap;

                int maxGrid = minCntOneGrid;
                if (stackModCnt > 0)
                {
                    maxGrid += 1;
                }

                maxGrid = UnityEngine.Mathf.Min(maxGrid, dataList.Count);

                for (int i = 0; i < maxGrid; i++)
                {
                    if (nPos >= dataList.Count)
                    {
                        break;
                    }

                    UIUAVData uavData = dataList[nPos];
                    uavData.UpdateUI(item, WAREHOUSTTYPE.ITEM);

                    nPos++;
                    // Only the slot after the full ones gets the remainder, and the stack's slots
                    // end there.
                    if (i >= minCntOneGrid)
                    {
                        uavData.SetCount(stackModCnt);
                        break;
                    }
                    else
                    {
                        uavData.SetCount(overlap);
                    }
                }

                if (isStop)
                {
                    break;
                }
            }
        }

        //设置剩下的格子
        for (int i = nPos; i < dataList.Count; i++)
        {
            // Unused slots are reset to id 0 so earlier picks disappear.
            dataList[i].UpdateUI(0, 0);
        }

        Broadcast.BroadcastMsg.Instance.Broadcast(UavUIEvent.DataUpdate.ToString());
    }

    public void OnFastAddClick()
    {
        // Ignored while a request is pending or at needlevel. When the guide icon is on fast-add,
        // it moves to the confirm button. An empty item list opens AccessCtrl instead of filling.
        if (isCon)
        {
            return;
        }

        if (_level >= _lastUav.needlevel)
        {
            return;
        }

		if (GuideIconByFastAddBtn.GetActive())
		{
            GuideIconByFastAddBtn.SetActive(false);
            GuideIconByConfirmBtn.SetActive(true);
            
            GTool.PlaySoundByPath("guide_uav_5");
		}

		var itemDatas = ServerItemData.Inst().GetListByType();

		if (itemDatas.Count <= 0)
		{
			WinUAV.Inst.AccessCtrl.Show(8020110);
			return;
		}

		SetData();
    }

    /// <summary>
    /// Builds the request from the slots: up to 6 UAV server ids, and item ids merged by XmlId into
    /// id,count pairs in a 12-entry array, so at most 6 item kinds. The guide broadcast and isNull
    /// update happen before the checks. Nothing is sent at needlevel or when _gold exceeds the
    /// player's gameGold. Otherwise isCon blocks further clicks until the reply arrives.
    /// </summary>
    public void OnConfirmClick()
    {
        if (isCon)
        {
            return;
        }

        Broadcast.BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_UAV_EFFECT_END_CHANGE.ToString());
        if (GuideIconByConfirmBtn.GetActive())
        {
            GuideIconByConfirmBtn.SetActive(false);
        }
        isNull = true;

        int[] _ids = new int[6];
        int idIndex = 0;

        var _idDic = new System.Collections.Generic.Dictionary<int, int>();
        int[] _itemIds = new int[12];
        int itemIndex = 0;

        int len = dataList.Count;
        for (int i = 0; i < len; i++)
        {
            UIUAVData data = dataList[i];
            if (data.ServerId > 0)
            {
                if (data.Type == WAREHOUSTTYPE.UAV)
                {
                    if (idIndex >= 6)
                    {
                        continue;
                    }
                    _ids[idIndex] = data.ServerId;
                    idIndex++;
                    isNull = false;
                }
                else if (data.Type == WAREHOUSTTYPE.ITEM)
                {
                    // Slots with the same XmlId are summed, e.g. two slots of 10 and 5 give one
                    // pair (id, 15).
                    if (_idDic.ContainsKey(data.XmlId))
                    {
                        _idDic[data.XmlId] += data.Count;
                    }
                    else
                    {
                        _idDic.Add(data.XmlId, data.Count);
                    }

                    isNull = false;
                }
            }
        }

        // Pairs are written as id then count. Unused entries stay 0.
        foreach (var key in _idDic.Keys)
        {
            if (itemIndex >= 12)
            {
                break;
            }
            _itemIds[itemIndex] = key;
            itemIndex++;
            _itemIds[itemIndex] = _idDic[key];
            itemIndex++;
        }


		if (_lastData.gunLevel >= _lastUav.needlevel)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVSTRENGTHEN_2));
			return;
		}

		if (_gold > GameProData.Inst().player.me.gameGold)
		{
			TipExpand.AddTipMsg(this, TipType.DialogBox, new System.Object[] { LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVSTRENGTHEN_1) },
				  (System.Object obj) => CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinESExchange), null);
			return;
		}

		new NetSendUavStrengthen(_lastData.ServerId, _ids, _itemIds);
        isCon = true;
    }

    public void OnGotoAdvancedClick()
    {
        if (isCon)
        {
            return;
        }
    }

    public void OnRefreshClick()
    {
    }
}

public partial class UIUAVStrengthen
{
    /// <summary>
    /// Makes the next run start and end at the server's level and exp, with nothing running.
    /// </summary>
    private void animInit()
    {
        //吃经验动画的起始参数
        _progresslv = _level;
        _progress = _curExp;

        pre_progress = _progress;
        pre_progresslv = _progresslv;

        anim_curprogress = 0;
        anim_lv = _progresslv;

        dir = 1;
        delta = 0.1f;

        isRunning = false;

        resultprogress = 0;
    }

    public void StartStrengthenAnimtion()
    {
        // The target is recomputed on every call. If a run is already going, its loop reads the
        // new target and direction instead of a second coroutine being started.
        CalculateProgressExpnum();
        if (!isRunning)
        {            
            StartCoroutine(RunningStrengthenAnimtion(StrengthenAnimtionFinish));
        }
    }

    /// <summary>
    /// Adds slot exp to current exp, then walks level entries from _level, summing per-level exp
    /// until the sum passes the total or needlevel is reached. That level becomes _progresslv and
    /// the rest becomes _progress. E.g. level 5 with 40 exp, levels 5 and 6 needing 100 and 150,
    /// and 120 from slots: 160 passes 100 but not 250, so the target is level 6 with 60. Returns
    /// the summed exp.
    /// </summary>
    private float CalculateProgressExpnum()
    {
        float _curExpTemp = _curExp;
        int len = dataList.Count;
        for (int i = 0; i < len; i++)
        {
            _curExpTemp += dataList[i].Exp;
        }

        // Clamped so the summed exp never falls below _curExp.
        _curExpTemp = _curExpTemp < _curExp ? _curExp : _curExpTemp;

        var levelData = XmlsManager.Inst.UavLevelData.dic;
        int lastexp = 0;
        int lastpreexp = 0;
        int actualLevel = 0;
        foreach (var item in levelData.Values)
        {
            if (item.level >= _level)
            {
                lastexp += item.exp;
                actualLevel = item.level;
                if ((actualLevel >= _lastUav.needlevel) || _curExpTemp < lastexp)
                {
                    _progresslv = item.level;
                    _progress = _curExpTemp - lastpreexp;
                    break;
                }
                lastpreexp = lastexp;
            }
        }

        // Capped at 1, so exp beyond needlevel shows a full bar rather than overflowing.
        resultprogress = _progress / XmlsManager.Inst.UavLevelData.GetExpByLevel(_progresslv);
        resultprogress = UnityEngine.Mathf.Min(1, resultprogress);

        // Runs backward when the drawn point is past the new target, e.g. after materials were
        // removed.
        if (anim_lv > _progresslv || (anim_lv == _progresslv && anim_curprogress > resultprogress))
        {
            dir = -1;
        }
        else
        {
            dir = 1;
        }

        return _curExpTemp;
    }

    /// <summary>
    /// Steps the drawn fraction by 0.1 per fixed update from the previous target toward the new
    /// one. Level boundaries are crossed one at a time, adding or removing that level's gold.
    /// _progresslv, resultprogress and dir are read on every step, so a target changed mid-run
    /// redirects the loop.
    /// </summary>
    private System.Collections.IEnumerator RunningStrengthenAnimtion(Callback onFinish)
    {
        const float delta = 0.1f;

        anim_lv = pre_progresslv;
        anim_curprogress = pre_progress / XmlsManager.Inst.UavLevelData.GetExpByLevel(pre_progresslv);
        anim_curprogress = UnityEngine.Mathf.Min(1, anim_curprogress);

        float _cur_nextExp = XmlsManager.Inst.UavLevelData.GetExpByLevel(anim_lv);
        isRunning = true;

        while (isRunning)
        {
            anim_curprogress += delta * dir;

            if (dir == 1)
            {
                if (anim_lv == _progresslv && anim_curprogress >= resultprogress)
                {
                    break;
                }

                if (anim_curprogress >= 1)
                {
                    // Gold for leaving a level uses integer math, e.g. 5000 * 300 / 1000 = 1500.
                    _gold += XmlsManager.Inst.UavLevelData.GetExpByGold(anim_lv) * _lastUav.gold / 1000;

                    anim_lv += dir;
                    anim_curprogress = 0;
                    _cur_nextExp = XmlsManager.Inst.UavLevelData.GetExpByLevel(anim_lv);

                    SetGold();
                }
            }
            else
            {

                if (anim_lv == _progresslv && anim_curprogress <= resultprogress)
                {
                    break;
                }

                if (anim_curprogress <= 0)
                {
                    // Going down, the level drops first and that level's gold is subtracted,
                    // matching the amount added when the level was crossed upward.
                    anim_lv += dir;
                    anim_curprogress = 1;
                    _cur_nextExp = XmlsManager.Inst.UavLevelData.GetExpByLevel(anim_lv);
                    _gold -= XmlsManager.Inst.UavLevelData.GetExpByGold(anim_lv) * _lastUav.gold / 1000;

                    SetGold();
                }
            }

            SetExp(anim_lv, anim_curprogress * _cur_nextExp, _cur_nextExp);

            yield return new UnityEngine.WaitForFixedUpdate();
        }

        // The reached target becomes the start of the next run. Close leads here too, so the
        // target is recorded even when a run is cut short.
        pre_progress = _progress;
        pre_progresslv = _progresslv;

        if (onFinish != null)
        {
            onFinish.Invoke();
        }

        isRunning = false;
    }

    private void StrengthenAnimtionFinish()
    {
        float _expByLevel = XmlsManager.Inst.UavLevelData.GetExpByLevel(anim_lv);
        // Draws the exact target exp instead of the last stepped value.
        SetExp(_progresslv, _progress, _expByLevel);

        // The preview level becomes the larger of one above the server level and the level
        // reached, e.g. server level 5 and reached 8 gives 8.
        int s = UnityEngine.Mathf.Max((_lastData.gunLevel + 1), pre_progresslv);
        if (_nextData.gunLevel != s)
        {
            _nextData.gunLevel = s;
        }
    }
}

//选择物品弹窗、更新数据等
public partial class UIUAVStrengthen
{
    private void OnDataClick(int index)
    {
        int num = 0;
        int len = dataList.Count;
        int maxNum = 0;

        // When CheckItemData is true, AccessCtrl opens and no selection window is shown.
        if (UavTool.CheckItemData())
        {
            WinUAV.Inst.AccessCtrl.Show(8020110);
            return;
        }

        for (int i = 0; i < len; i++)
        {
            if (dataList[i].ServerId <= 0)
            {
                num++;
            }
        }

        // The selection window is told how many empty slots exist. Its callback places the chosen
        // entries into empty slots in order, then broadcasts DataUpdate.
        WinUAV.Inst.SelectCtrl.Show(_lastData.ServerId, UavUIType.Strengthen, num, WinUAV.Inst.Operation.Advanced.GetIds(), WinUAV.Inst.Operation.Advanced.GetCounts(), maxNum, (int[] ids, int[] counts) =>
        {
            // _invExp is the room left below the level-90 total after current exp and the exp
            // already in the slots.
            float _curTotal = XmlsManager.Inst.UavLevelData.GetExpTotal(_lastData.gunLevel, _lastData.gunExp);
            float _maxExp = XmlsManager.Inst.UavLevelData.GetExpTotal(90);
            float _invExp = _maxExp - _curTotal;

            for (int i = 0; i < dataList.Count; i++)
            {
                _invExp -= dataList[i].Exp;
            }

            int _curindex = 0;

            for (int i = 0; i < dataList.Count; i++)
            {
                // Once every selection is placed, the remaining slots are skipped.
                if (_curindex >= ids.Length)
                {
                    continue;
                }

                if (dataList[i].ServerId <= 0)
                {
                    bool isStop = false;

                    WAREHOUSTTYPE type = WAREHOUSTTYPE.UAV;
                    int id = ids[_curindex];
                    int cnt = counts[_curindex];

                    CsItemData csItem = ServerItemData.Inst().GetPropItemData(id);
                    if (csItem != null)
                    {
                        if (csItem.type == CUSTOMTYPE.UAVEXPITEM)
                        {
                            type = WAREHOUSTTYPE.ITEM;

                            var itemXmlData = XmlsManager.Inst.item.GetItemDataById(csItem.ItemId);
                            var _curTotalTemp = cnt * itemXmlData.triggerParam[0];
                            // Exp items are trimmed to whole units that fit the room, and filling
                            // stops. E.g. room 250 at 100 each turns 5 chosen into 2 (200 exp).
                            if (_curTotalTemp > _invExp)
                            {
                                isStop = true;
                                cnt = (int)_invExp / itemXmlData.triggerParam[0];
                                //总经验相等
                                _curTotalTemp = cnt * itemXmlData.triggerParam[0];
                            }
                            _invExp -= _curTotalTemp;
                        }
                    }

                    // A count of 0 leaves the slot empty and does not advance to the next
                    // selection.
                    if (cnt > 0)
                    {
                        dataList[i].UpdateUI(id, type);
                        dataList[i].SetCount(cnt);

                        _curindex++;
                    }

                    if (isStop)
                    {
                        break;
                    }
                }
            }

            Broadcast.BroadcastMsg.Instance.Broadcast(UavUIEvent.DataUpdate.ToString());
        });
    }

    //graph 改变更新数据到界面上
    private void OnDataUpdate()
    {
        StartStrengthenAnimtion();
    }

    public void Result(int isLevel)
    {
        StartCoroutine(wite(isLevel));
    }

    private System.Collections.IEnumerator wite(int isLevel)
    {
        // The copy taken before re-reading keeps the pre-strengthen state, which the result window
        // compares with the new data.
        CSEquipData data = _lastData.Clone();

        _lastData = ServerEquipData.Inst().GetCsEquipDataById(data.ServerId);

        // Below 1 means no level gained: the exp effect plays for 4 seconds, then everything is
        // refreshed. Otherwise the level-up effect plays and the refresh waits for the result
        // window's callback.
        if (isLevel < 1)
        {
            var ExpEffect = WinUAV.Inst.Info.GetExpEffect();

            if (ExpEffect != null)
            {
                UITools.PlaySound(ExpEffect);
                ExpEffect.SetActive(true);
                yield return new UnityEngine.WaitForSeconds(4.0f);
                ExpEffect.SetActive(false);
            }

            Refresh(_lastData);
            WinUAV.Inst.Manager.UpdateItem(_lastData);
            WinUAV.Inst.Operation.Data = _lastData;
        }
        else
        {
            //蓝色飘光
            var UpLevelEffect = WinUAV.Inst.Info.GetUpLevelEffect();

            if (UpLevelEffect != null)
            {   
                UITools.PlaySound(UpLevelEffect);
                UpLevelEffect.SetActive(true);
                yield return new UnityEngine.WaitForSeconds(4.0f);
                UpLevelEffect.SetActive(false);
            }

            WinUAV.Inst.ResultCtrl.Show(UavUIType.Strengthen, data, _lastData, () =>
            {
                Refresh(_lastData);
                WinUAV.Inst.Manager.UpdateItem(_lastData);
                WinUAV.Inst.Operation.Data = _lastData;
            });
        }

        // isCon is cleared only after any effect wait, so clicks stay blocked during those 4
        // seconds.
        isCon = false;
        StopCoroutine(wite(isLevel));
    }

    public void Close()
    {
        // Clearing isRunning ends the animation loop at its next check. The coroutine then still
        // records the target and runs StrengthenAnimtionFinish.
        isRunning = false;
    }
}
