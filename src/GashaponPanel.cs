/*
 * Runs a prize wheel panel: Refresh fills the preview items and the spin material from server
 * data. Pressing the start button swings a pointer, and releasing it spins the wheel. When the
 * wheel's rotation tween ends, the panel either opens GashaponChangePanel with a received
 * selection list or plays the result sequence. Private flags carry the state between steps:
 * _isPlay blocks input while spinning, and _isSelect and _isResult are set by broadcast listeners
 * and read by Finished and Update. Results come from the front of
 * GameProData.Inst().ranageResultList. Auto mode repeats a press and release after each result
 * until it is turned off.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
public class GashaponPanel : MonoBehaviour
{
    [SerializeField]
    UILabel ActivityTime;
    [SerializeField]
    GameObject BaseObj;
    [SerializeField]
    GameObject ItemPrefabs;
    [SerializeField]
    UIButton StartBtn;
    [SerializeField]
    GameObject MyMaterials;
    [SerializeField]
    GameObject Pointer;
    [SerializeField]
    GameObject TurntableObj;
    [SerializeField]
    GameObject PlayEffect;
    [SerializeField]
    GameObject RewardEffect;
    [SerializeField]
    GameObject ResultEffect;
    [SerializeField]
    GameObject NoticeBtn;
    [SerializeField]
    GameObject NoticeObj;
    [SerializeField]
    GameObject AutoBtn;
    [SerializeField]
	GameObject GotoShopBtn;
    [SerializeField]
	GashaponChangePanel GashaponChangePanel;
    [SerializeField]
	GameObject MaskPanel;
    public GameObject ShareBtn;
    public GameObject myMaterialsPos1;
    public GameObject myMaterialsPos2;
    /// <summary>
    /// Setting IsAuto always relabels AutoBtn through RefreshAutoState, so auto mode is switched
    /// through this property rather than _isAuto.
    /// </summary>
    private bool IsAuto
    {
        get { return _isAuto; }
        set
        {
            _isAuto = value;
            RefreshAutoState();
        }
    }
	
    /// <summary>
    /// Set by Refresh; Update does nothing until it is set.
    /// </summary>
    private msgRanageServerData _data;
    private MsgGashponSelectList _selectList;
    public RanageItem RewardItem;
    /// <summary>
    /// Two preview items under BaseObj, created once in Init and filled from the first two entries
    /// of diamondList1.
    /// </summary>
    private RanageItem[] BaseItems;
    [SerializeField]
    GameObject OpenAuctionBtn;
    [SerializeField]
    GameObject OtherBaseObj;
    /// <summary>
    /// Two items under OtherBaseObj, filled from entries 1 and 2 of diamondList2 only when that
    /// list has exactly three entries.
    /// </summary>
    private RanageItem[] OtherBaseItems;

    [SerializeField]
    UILabel GashadponRule;
    public void Refresh(msgRanageServerData data)
    {
        // Init does its setup only on the first call, so Refresh can run repeatedly; Reset then
        // clears the wheel from any earlier spin.
        Init();
        Reset();
        IsAuto = false;
        // A null refresh still leaves the wheel cleared and auto mode off, but keeps the previous
        // _data.
        if (data == null)
            return;
        _data = data;
		int count = 2;
		  // Entry 0 of diamondList2 is the spin material read below, so only entries 1 and 2
		  // become side items.
		  if (_data.diamondList2.Count == 3)
        {
            for (int i = 0; i < count; ++i)
            {
                RanageData item = _data.diamondList2[i + 1];
                item.InitData();
                item.isShowSurplus = true;//是否显示剩余数量
                OtherBaseItems[i].Config(item, i, LUCKPANELTYPE.Gashpon);
            }
        }
        for (int i = 0; i < count; ++i)
        {
            RanageData item = _data.diamondList1[i];
            item.ToString(i);
            item.InitData();
            BaseItems[i].Config(item, i, LUCKPANELTYPE.Gashpon);
        }

        // The material spent per spin; its num is the cost shown on StartBtn and is subtracted in
        // RefreshCount after each spin.
        _materData = _data.diamondList2[0];
        Uibase uibase = new Uibase();
        EquipTool.GetUIBaseByID(_materData.id, ref uibase);
        UISprite icon = StartBtn.transform.FindChild("Icon").GetComponent<UISprite>();
        icon.spriteName = uibase.spriteid;
        icon.atlas = UITools.UpdateAtlas(icon.spriteName);
        UILabel count1 = StartBtn.transform.FindChild("Count").GetComponent<UILabel>();
        count1.text = "x" + _materData.num;

        icon = MyMaterials.transform.FindChild("Icon").GetComponent<UISprite>();
        icon.spriteName = uibase.spriteid;
        icon.atlas = UITools.UpdateAtlas(icon.spriteName);
        RefreshCount();
        int width = 0;
        MyMaterials.transform.localPosition = myMaterialsPos1.transform.localPosition;
        // Type 90 shows both preview items on a 450-wide background with no timer; any other type
        // shows one item on a 250-wide background plus the end-time label.
        if (_data.type == 90)
        {
            width = 450;
            BaseItems[1].gameObject.SetActive(true);
            ActivityTime.gameObject.SetActive(false);
        }
        else
        {
            width = 250;
            BaseItems[1].gameObject.SetActive(false);
            ActivityTime.gameObject.SetActive(true);
            ActivityTime.text = UITools.DataToTimes(_data.timeEnd);
        }
        // The grid is laid out again after BaseItems[1] is shown or hidden, before the background
        // width is set.
        BaseObj.GetComponent<UIGrid>().Reposition();
        BaseObj.transform.parent.GetComponent<UISprite>().width = width;
    }

    float time;
    private void Update()
    {
        if (_data == null)
            return;
        if (_data.type == 91)
        {
            // Rewrites the countdown about once per second. For example, frames of 0.4, 0.4 and
            // 0.3 seconds bring time to 1.1, the label updates, and time starts again from 0.
            time += Time.deltaTime;
            if (time >= 1)
            {
                time = 0;
                ActivityTime.text = UITools.DataToTimes(_data.timeEnd);
            }
        }
        // A pending result from the result broadcast is only acted on once no spin is running.
        if (_isResult && !_isPlay)
        {
            _isResult = false;
            StartCoroutine(Result());
        }
    }
    /// <summary>
    /// Shows the owned material count minus count, so Play can lower the label by the spin cost
    /// before the bag changes. For example, owning 5 with a cost of 1 shows x4. A missing item or a
    /// count of zero or less shows x0.
    /// </summary>
    private void RefreshCount(int count = 0)
    {
        int num = 0;
        UILabel myCount = MyMaterials.transform.FindChild("Count").GetComponent<UILabel>();
        CsItemData itemData= ServerItemData.Inst().GetPropItemData(_materData.id);
        if (itemData != null && itemData.Num > 0)
        {
            num = itemData.Num - count;      
        }
        myCount.text = "x" + num;
    }
    private bool _isInit = false;
    private bool _isPlay = false;
    private bool _isPress = false;
    private bool _isAuto = false;
    private bool _isSelect = false;
    private bool _isResult = false;
    private RanageData _materData;

    public bool isClick = true;//控制转盘结束之间再次点击

    private void RefreshAutoState()
    {
        string state = LanguageManager.GetText("WINGASHAPON_AUTOSTATE_OPEN");
        if (IsAuto)
        {
            state = LanguageManager.GetText("WINGASHAPON_AUTOSTATE_STOP");
        }
        AutoBtn.transform.Find("Label").GetComponent<UILabel>().text = state;
    }
    private void OnEnable()
    {
        // Reset and RefreshCount run only once Init has been through, since they use the items it
        // creates and the _materData that Refresh sets.
        if (_isInit)
        {
            Reset();
            RefreshCount();
        }

        // Listeners are added on enable and released in OnDisable, so a hidden panel does not
        // react to these three broadcasts.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7294).ToString(), new Broadcast.Callback<MsgBase>(OnReceiveGashponSelectList));
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7442).ToString(), new Broadcast.Callback<MsgBase>(OnReceiveGashponSelectResult));
        Broadcast.BroadcastMsg.Instance.AddListener(RANAGE_MSG.GASHAPON_RESULT_MSG.ToString(), new Broadcast.Callback(OnRefresh));
    }
    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7294).ToString(), new Broadcast.Callback<MsgBase>(OnReceiveGashponSelectList));
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7442).ToString(), new Broadcast.Callback<MsgBase>(OnReceiveGashponSelectResult));
        Broadcast.BroadcastMsg.Instance.ReleaseListener(RANAGE_MSG.GASHAPON_RESULT_MSG.ToString(), new Broadcast.Callback(OnRefresh));
    }

    private void OnReceiveGashponSelectList(MsgBase msg)
    {
        // Only stores the list; Finished shows it in place of the normal result sequence when the
        // current spin ends.
        _selectList = msg as MsgGashponSelectList;
        _isSelect = true;
    }
    private void OnReceiveGashponSelectResult(MsgBase msg)
    {
        if (_data.type == 90)
            _isResult = true;
    }
    private void Init()
    {
        if (_isInit)
            return;
        _isInit = true;
		ShareBtn.gameObject.SetActive(false);//转盘目前没有分享需求，暂时关闭
        // onPress fires on both press and release: pressing starts the pointer swing, and
        // releasing stops it and spins the wheel.
        UIEventListener.Get(StartBtn.gameObject).onPress = OnStartBtnClick;
        tr = TurntableObj.GetComponent<TweenRotation>();
        // Every spin lasts 3 seconds; Play only chooses the number of turns, so more turns means a
        // faster spin.
        tr.duration = 3f;
        
		EventDelegate.Add(tr.onFinished, Finished);
        UIEventListener.Get(NoticeBtn).onClick = OnNoticeClick;
        UIEventListener.Get(NoticeObj).onClick = OnNoticeObjClick;
        if (AutoBtn != null)
        {
            UIEventListener.Get(AutoBtn).onClick = delegate (GameObject obj) 
            {
                // Turning auto on simulates a press and release at once, so a spin starts from the
                // pointer's current angle.
                IsAuto = !IsAuto;
                if (IsAuto)
                {
                    OnStartBtnClick(null,true);//直接触发一次按下模拟
                    OnStartBtnClick(null,false);//抬起效果
                }
            };
        }
        if (GotoShopBtn != null)
        {
            UIEventListener.Get(GotoShopBtn).onClick = (go) =>
            {
                GotoShop();
            };
        }
        //转盘节点
        Transform turntableGridTf = TurntableObj.transform.GetChild(0);
        // ResultEffect is moved into wheel slot 0, where Result puts the reward, so it turns with
        // the wheel. Each of its particle systems gets a ParticleScalerRenderQ bound to that
        // slot's BG widget.
        ResultEffect.transform.parent = turntableGridTf;
        ResultEffect.transform.localPosition = Vector3.zero;
        ResultEffect.transform.localScale = Vector3.one;
        var particles= ResultEffect.GetComponentsInChildren<ParticleSystem>();
        foreach (var item in particles)
        {
            ParticleScalerRenderQ renderque= item.gameObject.AddComponent<ParticleScalerRenderQ>();
            renderque.widget= turntableGridTf.FindChild("BG").GetComponent<UIWidget>();
        }
        if (BaseItems == null)
        {
            BaseItems = new RanageItem[2];
            for (int i = 0; i < BaseItems.Length; ++i)
            {
                GameObject newItem = UnityEngine.Object.Instantiate(ItemPrefabs) as GameObject;
                newItem.transform.parent = BaseObj.transform;
                newItem.transform.localScale = Vector3.one;
                BaseItems[i] = newItem.GetComponent<RanageItem>();
            }
        }
        if (OtherBaseItems == null)
        {
            OtherBaseItems = new RanageItem[2];
            for (int i = 0; i < OtherBaseItems.Length; ++i)
            {
                GameObject newItem = GameObject.Instantiate(ItemPrefabs) as GameObject;
                newItem.transform.parent = OtherBaseObj.transform;
                newItem.transform.localScale = Vector3.one;
                OtherBaseItems[i] = newItem.GetComponent<RanageItem>();
            }
        }
        if (RewardItem == null)
        {

            // The reward display is created once under PlayEffect's parent, 14 units up, and stays
            // hidden until Result configures it.
            GameObject newItem = UnityEngine.Object.Instantiate(ItemPrefabs) as GameObject;
            newItem.transform.parent = PlayEffect.transform.parent;
            newItem.transform.localPosition = new Vector3(0, 14, 0);
            newItem.transform.localScale = Vector3.one;
            RewardItem = newItem.GetComponent<RanageItem>();
        }
        RewardItem.gameObject.SetActive(false);
		ShareBtn.SetActive(false);//分享按钮，暂时隐藏
        UIEventListener.Get(OpenAuctionBtn).onClick = OnClickOpenAuctionBtn;
        // Shown only when GameStaticData.OpenAuction is non-zero.
        OpenAuctionBtn.SetActive(GameStaticData.OpenAuction !=0);
    }
 
    public void OnClickShare(GameObject go)
    {
        StartCoroutine(coCaptureScreenshot());
    }
    IEnumerator coCaptureScreenshot()
    {
        // Waiting for the end of the frame lets rendering finish before the capture. The rect
        // covers the full width and 0.90625 of the height from the origin, for example 1280 by
        // 652.5 on a 1280 by 720 screen.
        yield return new WaitForEndOfFrame();
		Rect rect =  new Rect(Screen.width*0,Screen.height*0,Screen.width*1,Screen.height*0.90625f);
		string path = UITools.CaptureScreenshot(rect);
		PhonePlatformEvent.PlatformShare(path);
    }
    private void OnNoticeClick(GameObject obj)
    {
        // Grows the notice from zero to full scale in 0.1 seconds; the tween destroys itself when
        // done, so the next click adds a fresh one.
        TweenScale ts = NoticeObj.AddComponent<TweenScale>();
        ts.from = Vector3.zero;
        ts.to = Vector3.one;
        ts.duration = .1f;
        EventDelegate.Add(ts.onFinished, () =>
        {
            UnityEngine.Object.Destroy(ts);
        });
    }
    private void OnNoticeObjClick(GameObject obj)
    {
        // Shrinks the notice back to zero with the same self-removing 0.1-second tween.
        TweenScale ts = NoticeObj.AddComponent<TweenScale>();
        ts.from = Vector3.one;
        ts.to = Vector3.zero;
        ts.duration = .1f;
        EventDelegate.Add(ts.onFinished, () =>
        {
            UnityEngine.Object.Destroy(ts);
        });
    }
    private void OnStartBtnClick(GameObject obj ,bool isPress)
    {
		if(_isPlay)
			return ;
        if (isPress)
        {
			CsItemData itemData = ServerItemData.Inst().GetPropItemData(_materData.id);
            // Without material the spin is refused: auto mode stops, and a dialog names the
            // material in its quality color, with confirm leading to the shop.
            if (itemData == null||itemData.Num <= 0)
            {
			    IsAuto = false;
				Item item =XmlsManager.Inst.item.getDataById(_materData.id);
			    string msg = string.Format(LanguageManager.GetText(LanguageKey.WINLUCK_TIP_GASHAPON),UIHandle.GetWeaponQualityColor(item.quality,item.name));
			    TipExpand.AddTipMsg(this,TipType.DialogBox,new object[]{msg},(p)=>{GotoShop();},null);
			    isClick = true;
                return;
            }
        }
        _isPress = isPress;
        if (!isPress)
        {
            // Destroy takes effect at the end of the frame, so pointerTr still compares non-null
            // when Play checks it right after. The pointer stays at whatever angle its swing had
            // reached.
            if (pointerTr != null)
            {
                UnityEngine.Object.Destroy(pointerTr);
            }
            Play();
        }
        else if (pointerTr == null)
        {
            // A fresh press clears the last result and swings the pointer back and forth between
            // -90 and 90 degrees, one second each way, until release.
            Reset();
            pointerTr = Pointer.AddComponent<TweenRotation>();
            pointerTr.from = new Vector3(0, 0, -90);
            pointerTr.to = new Vector3(0, 0, 90);
            pointerTr.duration = 1f;
            pointerTr.style = UITweener.Style.PingPong;
        }
    }
    private void Reset()
    {
        // Returns every wheel slot to its empty look, with full BG alpha where SetItem dims filled
        // slots to 0.7, and hides all effects and the reward display.
        int length = TurntableObj.transform.childCount;
        for (int i = 0; i < length; ++i)
        {
            Transform child = TurntableObj.transform.GetChild(i);
            UITexture bg = child.FindChild("BG").GetComponent<UITexture>();
            bg.alpha = 1;
            UISprite icon = child.FindChild("Icon").GetComponent<UISprite>();
            icon.atlas = null;
            UISprite quality = child.FindChild("Quality").GetComponent<UISprite>();
            quality.spriteName = string.Empty;
            child.FindChild("Debris").gameObject.SetActive(false);
        }
        PlayEffect.SetActive(false);
        RewardEffect.SetActive(false);
        ResultEffect.SetActive(false);
        RewardItem.gameObject.SetActive(false);
		ShareBtn.SetActive(false);
    }
    private TweenRotation tr;
    private TweenRotation pointerTr;
    private void Play()
    {
        if (_isPlay)
            return;
        // A release with no swing in progress, such as after a refused press, does not spin.
        if (pointerTr == null)
            return;
        _isPlay = true;
		MaskPanel.SetActive(true);
        StartBtn.isEnabled = false;
        isClick = false;
        PlayEffect.SetActive(true);
        UITools.PlaySound(TurntableObj);
        // localEulerAngles.z lies in [0, 360), so angles above 180 are shifted negative to match
        // the swing range of -90 to 90.
        float z = Pointer.transform.localEulerAngles.z;
        if (z > 180f && z <= 360)
        {
            z -= 360;
        }
        // The stop angle picks the number of full turns: below 65 gives 2, above 65 gives 8, and
        // exactly 65 gives 5. For example, a pointer at 300 becomes -60 and the wheel turns to 720
        // degrees, while a pointer at 80 turns it to 2880.
        int s = 0;
        if (z < 65)
        {
            s = 2;
        }
        else if (z > 65)
        {
            s = 8;
        }
        else
        {
            s = 5;
        }
        tr.to = new Vector3(0, 0, 360 * s);
        tr.ResetToBeginning();
        tr.PlayForward();
       
        // The spin request goes out as the wheel starts, and the material label drops by the spin
        // cost at once.
        new NetSendRanageByFireNew(_data.Id, 1);
        RefreshCount(_materData.num);
    }
    private void Finished()
    {
        // Called when the wheel tween ends. It unlocks input, then shows a received selection list
        // in place of the result sequence, or else plays the result sequence.
        _isPlay = false;
		MaskPanel.SetActive(false);
        if (_isSelect)
        {
            _isSelect = false;
            GashaponChangePanel.Show(_selectList);
        }else
            StartCoroutine(Result());
    }
    private IEnumerator Result()
    {
        // Wheel slots that may get a high-quality filler in place of the shuffled one.
        int[] selet = { 1, 2, 7, 8 };
        ResultEffect.SetActive(true);
		UITools.PlaySound(ResultEffect);
        yield return new WaitForSeconds(1f);
        PlayEffect.SetActive(false);
        RewardEffect.SetActive(true);
		UITools.PlaySound(RewardEffect);
        // Results are used oldest first; with none queued, only the effects and the timing below
        // run.
        if (GameProData.Inst().ranageResultList.Count > 0)
        {
            RanageResult ranageResult = GameProData.Inst().ranageResultList[0];
            GameProData.Inst().ranageResultList.RemoveAt(0);
            // Entry 1 of the result's list is the reward, and it fills slot 0.
            RanageData rewardData = ranageResult.list[1];
            rewardData.InitData();
            RewardItem.Config(rewardData, 0 ,LUCKPANELTYPE.Gashpon);
            RewardItem.gameObject.SetActive(true);
            Transform RewardObj = TurntableObj.transform.GetChild(0);
            SetItem(RewardObj, rewardData);

			System.Random random = new System.Random();
			List <RanageData> oldList = _data.diamondList1;
            List<RanageData> newList = new List<RanageData>();
            List<RanageData> angList = new List<RanageData>();
            // Each remaining entry is inserted at a random index, so the first one always lands at
            // index 0, since Next(0) returns 0. Entries with an id of zero or less are skipped,
            // and so is any entry with the reward's id. Entries of quality 5 or more are also
            // gathered as fillers for the special slots.
            foreach (var itme in oldList)
            {
                if (itme.id <= 0 || itme.id == rewardData.id)
                    continue;
                if (itme.GetQuality() >= 5)
                {
                    angList.Add(itme);
                }
				newList.Insert(random.Next(newList.Count),itme);
            }
            // Slots 1 to count - 1 take the matching shuffled entry, so newList[0] is never
            // placed, since slot 0 holds the reward.
            int count = Mathf.Min(TurntableObj.transform.childCount, newList.Count);
            // setPos is 0 to 29, so values up to 10 give an 11 in 30 chance, and pos picks one of
            // the four slots in selet. That slot gets a high-quality entry when there is one and
            // the reward is not among them.
            int setPos = UnityEngine.Random.Range(0, 30);
            int pos = UnityEngine.Random.Range(0, 4);
            for (int i = 1; i < count; ++i)
            {
                if (setPos <= 10 && selet[pos] == i && angList.Count > 0 && !angList.Contains(rewardData))
                {
                    Transform child = TurntableObj.transform.GetChild(i);
                    // Integer Range excludes its maximum, so this picks index 0, or 0 or 1 when
                    // there are two or more high-quality entries.
                    RanageData item= angList[UnityEngine.Random.Range(0, Mathf.Min(2, angList.Count))];
                    item.InitData();
                    SetItem(child, item);
                }
                else
                {
                    Transform child = TurntableObj.transform.GetChild(i);
                    RanageData item = newList[i];
                    item.InitData();
                    SetItem(child, item);
                }
            }
            setPos = 0;
            pos = 0;
            IsStopAuto(rewardData);
        }
        // The reward stays on screen two seconds before the button works again.
        yield return new WaitForSeconds(2f);
        StartBtn.isEnabled = true;
        // Auto mode presses, lets the pointer swing half a second, then releases to start the next
        // spin.
        if (IsAuto)
        {
            OnStartBtnClick(null,true);
            yield return new WaitForSeconds(0.5f);
            OnStartBtnClick(null,false);
        }
        else
        {
            isClick = true;
        }
    }


    private void IsStopAuto(RanageData rewardData)
    {
        // Turns auto off when the reward has the id of either of the first two diamondList1
        // entries and a num of -1.
        for (int i = 0; i < 2; i++)
        {
            if (rewardData.id == _data.diamondList1[i].id && rewardData.num == -1)
            {
                IsAuto = false;
            }
        }
    }

    private void SetItem(Transform t, RanageData data)
    {
        UITexture bg = t.FindChild("BG").GetComponent<UITexture>();
        bg.alpha = 0.7f;
        UISprite icon = t.FindChild("Icon").GetComponent<UISprite>();
        icon.spriteName = data.GetSpriteName();
        icon.atlas = UITools.UpdateAtlas(icon.spriteName);
        // The icon is sized to its sprite first, then scaled: skill materials stay full size and
        // get a skill quality frame, while every other type is halved.
        icon.MakePixelPerfect();
        if(data.type == CUSTOMTYPE.UAVSKILLMATERIAL)
        {
            icon.transform.localScale = Vector3.one;
             UISprite quality = t.FindChild("Quality").GetComponent<UISprite>();       
             quality.spriteName = UITools.GetSpriteBySkill(data._quality);       
        }else
            icon.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        t.FindChild("Debris").gameObject.SetActive(data.type == CUSTOMTYPE.DEBRIS);
    }

    #region 材料item点击
    /// <summary>
    /// 跳到商城
    /// </summary>
    private void GotoShop()
    {	
        // Opens the shop window and, if it can be fetched, places the UI model and opens the
        // purchase popup for the spin material's shop entry.
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.NewWinShop, HudType.WinGashapon,null);
        var win = CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.NewWinShop) as UIShopManager;
        if(win!=null){
	        UIModelManager.Instance.SetModelActive(true);
	        UIModelManager.Instance.ToPositionAndScale(-0.65f,0.04f,1f,0.5f);
	        ShopData shopData = ProxyShopStore.Instance.GetShopDataByItemId(_materData.id);
	        win.ShowPopRoot(shopData);
	        win.UIShopRightPanel.UIDetailsPanel.SetClose(false);
        }
    }
#endregion

    /// <summary>
    /// 头部材料刷新次数
    /// </summary>
    private void OnRefresh()
    {
        Debug.LogError("data##########OnRefresh");
        RanageItem tRanageItem = null;
        // Has each side item update its own count when the refresh broadcast arrives.
        for (int i = 0; i < OtherBaseItems.Length; ++i)
        {
            tRanageItem = OtherBaseItems[i];
            tRanageItem.OnGashaponNum();
        }
        tRanageItem = null;
    }
    public void OnClickOpenAuctionBtn(GameObject  go)
    {
        PhonePlatformEvent.PlatformOpenWXLaunchMini("wx:"+ GameStaticData.OpenAuction.ToString());
    }
}
