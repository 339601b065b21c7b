/*
 * Drives a weapons-loadout window and several small combat-UI helpers that share game singletons
 * such as GameProData, GuideManager and PhotonNetwork. WeaponsManager builds a recycled scroll
 * list of equipment and tracks the selected group tab, slot and list item. It previews the chosen
 * model, builds an equip request, and refreshes when message 7304 reports success.
 * DataFightingAchieveManager is a lazily created singleton fed with kill events: it counts the
 * local player's kill streak, remembers who killed the player, queues names once revenge is taken,
 * and forwards each accepted event to its display callbacks. The remaining types trim chat input,
 * show a create-role tip, hold per-player fight statistics with a kill-based ranking comparer, and
 * run a pre-fight countdown badge.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class WeaponsManager : BaseWin {
	public WeaponsBarInfo barinfo;
	private GameObject mTemplate;
	public GameObject ItemInfoPanel;
	public UIGrid mGird;
	/// <summary>
	/// Backing data for the list rows; while it is null, ResetListView and UpdateWeaponList treat
	/// it as zero entries and OnEnable skips the refresh.
	/// </summary>
	private List<CSEquipData> EquipList ;
	/// <summary>
	/// Fetched lazily in ResetListView; UpdateWeaponList reads it directly, so ResetListView must
	/// have run before it.
	/// </summary>
	private LoopScrollView view;
	/// <summary>
	/// Holds the entry last passed to ClickItem.
	/// </summary>
	private CSEquipData mCustData = null;

	/// <summary>
	/// InitShowWeapons indexes this list by the group keys of weaponsDictionary, so it needs an
	/// entry for every such key.
	/// </summary>
	public List<WeaponsInfo> vItemManagerList = new List<WeaponsInfo> ();	//存储武装库中的物品
	/// <summary>
	/// InitList instantiates this many row objects, and the LoopScrollView recycles these rows for
	/// however many entries EquipList holds.
	/// </summary>
	private int mMaxShowCount = 8;
	public GameObject WeaponsItemObjet;
	public UIToggle[] WeaponsToggle;
	
	public GameObject WeaponItem;	//武装物品元素
	//武器选中状态
	public int curSelect = -1;
	//武器战位选中状态
	public int curSelectWeapons = -1;
	//战位编号选中状态
	public int curSelectTab = -1;
	//列表编号选中状态
	public int curSelectClickPos = -1;
    private UIWidget widget;
	

	public GameObject cloneGuideIcon;
	/// <summary>
	/// Single guide arrow instance: CreateGuideIocn creates it at most once, and Equipmentweapons
	/// hides it when the guide step ends.
	/// </summary>
	private Transform saveGuideIcon = null;

	/// <summary>
	/// Group entries are wired before the first tab is chosen, so OnClickTab(0,0) selects group 0,
	/// slot 0 and starts the first list build.
	/// </summary>
	private void Start(){

		widget = mGird.GetComponent<UIWidget> ();
		UIAnimation tAnimation = mGird.GetComponent<UIAnimation> ();
		//初始化武器库
		InitShowWeapons ();
		//显示第一个组武器数据
		OnClickTab(0,0);

		AddEventForItem ();
        // Message id 7304 is registered under its decimal string key; OnDestroy releases the same
        // key and handler.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)7304).ToString(), UpdateShowInfo);
		
	}

    private void OnEnable()
    {
        // On first enable there is no data yet and the list is built from Start, so the refresh
        // only runs on later enables.
        if (EquipList != null)
        {
            StartCoroutine(UpdateView());
        }
    }

    private void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)7304).ToString(), UpdateShowInfo);
    }

    private void UpdateShowInfo(MsgBase msg)
    {
        MsgGunGroupDartaSuccess data = msg as MsgGunGroupDartaSuccess;
        // ErrorId 0 counts as success: the current tab and slot are re-selected through OnClickTab
        // so slot and list state are rebuilt, and the bar buttons refresh.
        if(data.ErrorId==0)
        {
            OnClickTab(this.curSelectTab, this.curSelectClickPos);
            barinfo.ReferButtonData(false);
        }
    }

    //重置武器选中的状态
    public void ResetWeaponGroup(){
		int vLength = vItemManagerList.Count;
		for(int i = 0; i<vLength;i++){
			// Passes the current group so each WeaponsInfo entry can reset its own selection
			// relative to it.
			vItemManagerList[i].Reset(curSelectTab);
        }
	}

	/// <summary>
	/// 刷新武器装备栏部分
	/// </summary>
	/// 选中武器装备的位置
	public void InitShowWeaponsList(int weaponPos = 0,bool isEquip = false,bool isInit=false){
		int vSelectPos = GetGridPosToWeaponSort (weaponPos);
		// Runs as a coroutine because the first call must build the row objects before
		// ResetListView uses them.
		StartCoroutine(UpdateView(isEquip));
		// Net effect of the loop: every type toggle is cleared and only the first ends checked, so
		// the filter returns to its first tab.
		for (int i = 0; i < WeaponsToggle.Length; i++) {
				WeaponsToggle[i].value  = false;
				WeaponsToggle [0].value = true;
				}
	}

		
	//刷新战位情况
	private void InitShowWeapons () {
		System.Collections.Generic.Dictionary<int,System.Collections.Generic.List<int>> kv = GameProData.Inst ().equipList.weaponsDictionary;
		// Only groups present as keys in weaponsDictionary are wired; each WeaponsInfo gets this
		// manager, its group id and OnClickTab as its click handler.
		foreach (int i in kv.Keys) {
			WeaponsInfo vItem=vItemManagerList[i];
			vItem.onClick=OnClickTab;
			vItem.Init(this,i);
		}
	}
	//点击战位
	void OnClickTab (int groundID,int weaponPos){
		// Picking a group clears any list pick (curSelect 0), then chooses the equipped item to
		// show: entry 0 of the group's list, or, if that is 0, entry 2 when the list has more than
		// two items, else entry 1.
		curSelect = 0;
		curSelectTab = groundID;
		//取当前战位第一个数据
		curSelectWeapons = GameProData.Inst().equipList.GetWeaponsList(groundID, true)[0];
		//一套武器是主武器 则取第二个数据
		curSelectWeapons = (curSelectWeapons == 0)?
			((GameProData.Inst().equipList.GetWeaponsList(groundID, true).Count > 2)?
            GameProData.Inst().equipList.GetWeaponsList(groundID, true)[2]:GameProData.Inst().equipList.GetWeaponsList(groundID, true)[1]):curSelectWeapons;
		// If still 0 the slot is empty and the negated slot number is stored, e.g. slot 3 gives
		// -3, so curSelectWeapons > 0 marks a real server id; slot 0 gives 0.
		curSelectWeapons = (curSelectWeapons == 0)?(weaponPos*-1):curSelectWeapons;
		curSelectClickPos = weaponPos;
		ResetWeaponGroup ();
		InitShowWeaponsList (curSelectClickPos);
		// Category 1 (slots 0, 3, 6) and an unmapped slot (-1) show WeaponsItemObjet; every other
		// slot hides it.
		int vSelectPos = GetGridPosToWeaponSort (weaponPos);
		//第一第二个位置不能装备配件需要隐藏
		if(vSelectPos <= 1){
			IsShowMainWeapons(true);
		}
		else{
			IsShowMainWeapons(false);
		}

		// Only groups 0 and 1 are written back as CurSecletedKey; other group ids leave the stored
		// key as it was.
		if (groundID == 0 ||
            groundID == 1)
        {
			GameProData.Inst ().equipList.CurSecletedKey = groundID;
		}
		// For an empty slot the id passed here is zero or the negative slot marker.
		GetWeaponsData(curSelectWeapons);
	}
	//点击的武器
	void ClickItem(CSEquipData item){
		if(item != null){
			// Records the clicked entry's server id, then re-inits the visible rows so their
			// selected state follows curSelect before the preview updates.
			curSelect = item.ServerId;
		}
		UpdateWeaponList();
		mCustData = item;
		GetWeaponsData (item.ServerId);
		// During a running guide, the arrow is created only when the clicked item's xml id, as a
		// string, equals the guide data's des field.
		if(GuideManager.Inst.IsGuideRuning() && item.vXmlId.ToString() == GuideManager.Inst.guideData.des){
			CreateGuideIocn();
		}
	}

	void ClickDetails (GameObject go){
		ShowDetails ();
	}

	//选择武器栏中物品
	public void ClickItemPos(int vItemPos, CSEquipData mEquip){
		// Picking a slot on the bar clears the list pick and takes the slot's equipped item, with
		// the same negated-slot marker as OnClickTab when the slot is empty.
		curSelect = 0;
		//调整装备栏中显示的武器
		curSelectClickPos = vItemPos;
		curSelectWeapons = (mEquip != null)? mEquip.ServerId: 0;

		//没有任何装备
		curSelectWeapons = ( curSelectWeapons == 0)?(vItemPos*-1): curSelectWeapons;
		ResetWeaponGroup ();
		InitShowWeaponsList (curSelectClickPos);
		int vSelectPos = GetGridPosToWeaponSort (vItemPos);
		//第一第二个位置不能装备配件需要隐藏
		if(vSelectPos <= 1){
			IsShowMainWeapons(true);
		}
		else{
			IsShowMainWeapons(false);
		}
		// Only an occupied slot updates the preview; an empty slot keeps the previous model.
		if(mEquip != null){
			GetWeaponsData(mEquip.ServerId);
		}
	}

	//按武器类型筛选武器
	void OnTypeButtonClick (GameObject button){
		// Toggle objects are named by their index: index 2 and above go to ShowSubClassList, while
		// 0 and 1 reset through InitShowWeaponsList with its default slot.
		int index = int.Parse(button.name);
		if (index >= 2) {
			ShowSubClassList (index);
		} else {
			InitShowWeaponsList ();
		}
	}
		
	/// <summary>
	/// 刷新武器装备栏信息并重置列表位置
	/// </summary>
	private IEnumerator UpdateView(bool isEquip=false){
		// Rows are built only on the first call, while mTemplate is still null; Reposition lays
		// the new children out before the list is reset.
		if(mTemplate == null){
			yield return StartCoroutine(InitList());
			mGird.Reposition ();
		}
			
		ResetListView (isEquip);
	}



	/// <summary>
	/// 装备该武器到指定位置.
	/// </summary>
	public void Equipmentweapons(){
		// The request carries the selected slot (curSelectClickPos) and the selected list item
		// (curSelect); the screen only refreshes when UpdateShowInfo gets message 7304 with
		// ErrorId 0.
		Debug.Log ("GetGridPosToWeaponSort : " + curSelectClickPos + "Equipmentweapons:: "+ curSelect);
        // In a running guide, the arrow is hidden and the guide step is ended before the request
        // is built.
        if(GuideManager.Inst.IsGuideRuning())
        {
            if (saveGuideIcon != null)
            {
                saveGuideIcon.gameObject.SetActive(false);
            }
            GuideManager.Inst.RunStepEnd();
        }
        new NetSendGunGroupData(curSelectClickPos, curSelect);
	}

	/// <summary>
	/// 重置列表位置
	/// </summary>
	void ResetListView(bool isEquip=false){
		if (view == null) {
			view = mGird.GetComponent<LoopScrollView> ();
		}
		// The scroll position resets on every refresh, then the loop view is told how many entries
		// exist, 0 while EquipList is null.
		view.m_scrollView.ResetPosition ();
		
		int vLength = (EquipList == null)?0: EquipList.Count;
		view.UpdateListItem (vLength);
		UpdateWeaponList (isEquip);
	}

	//列表初始化
	private IEnumerator  InitList () {
		if(mTemplate != null){
			yield break;
		}
		// Assigning mTemplate here also marks the list as built, so UpdateView will not rebuild
		// it.
		mTemplate = WeaponItem;
		for (int i = 0; i < mMaxShowCount; i++) {
						NGUITools.AddChild (mGird.gameObject, mTemplate);
				}

		// This local shadows the field; the field is filled later in ResetListView.
		LoopScrollView view = mGird.gameObject.GetComponent<LoopScrollView> ();
		view.Init (false);
		// The loop view calls OnChangeItem with a row object whenever it rebinds that row.
		view.SetDelegate(OnChangeItem, null);
	} 

	//列表回调处理
	void OnChangeItem(GameObject go){
		// Rows are named by their data index; an index past the end of EquipList leaves the row
		// untouched, and null entries are skipped.
		int vIndex = int.Parse (go.name);
		if (vIndex >= EquipList.Count) {
			return;
		}
		WeaponsListInfoData vData= go.GetComponentInChildren<WeaponsListInfoData> ();
		if(EquipList[vIndex] != null){
			vData.Init(curSelect,EquipList[vIndex],0);
		}

	}

	//列表筛选
	void ShowSubClassList (int Index, bool isInit = false) {
		StartCoroutine(UpdateView());
	}
	//列表显示
	public void IsShowMainWeapons(bool isShow){
		WeaponsItemObjet.SetActive (isShow);
	}
	//更新列表中的选中状态
	private void UpdateWeaponList (bool isEquip=false) {
		// Walks the pooled row widgets rather than the data: only the first vLength rows are
		// refreshed, each bound by the index in its name, with ClickItem as callback and its row
		// position as the third argument.
		int vLength = (EquipList == null)?0: EquipList.Count;
		List<UIWidget> vItemList = view.GetItemList ();
		for (int i=0; i<vItemList.Count; i++) {
			if(i<vLength){
				WeaponsListInfoData vData= vItemList[i].GetComponentInChildren<WeaponsListInfoData> ();
				int vIndex = int.Parse(vData.name);
				vData.onCallback = ClickItem;
				if(EquipList[vIndex] != null){
					vData.Init(curSelect,EquipList[vIndex],i);
				}
			}
		}
	}
    //选择武器查看信息
    public void ShowDetails ()
    {
        // Resolves which id to show: the list pick first, else the slot's equipped item, else the
        // raw curSelectWeapons; an id of 0 means nothing to show.
        CSEquipData equipData = null;
        CSEquipData vWeapons = null;
        if (curSelectWeapons > 0)
        {
            equipData = ServerEquipData.Inst().GetCsEquipDataById(curSelectWeapons);
        }
        if (curSelect > 0)
        {
            vWeapons = ServerEquipData.Inst().GetCsEquipDataById(curSelect);
        }

        int vItemTypeId = (vWeapons != null) ? vWeapons.ServerId : (equipData != null) ? equipData.ServerId : curSelectWeapons;
        if (vItemTypeId == 0) return;
        WeaponType type = GameStaticData.GetWeaponType(vItemTypeId);
        // The equip check window opens only when the slot holds a real item and the resolved id is
        // a gun; every other case gets an ItemInfoPanel under this window at unit scale and
        // origin.
        if (equipData != null && type == WeaponType.Gun)
        {
            HudManager.Instance.OpenHud(HudType.winCheckEquip, HudLoadType.Loader, true, false);
            HudBase hud = HudManager.Instance.GetHud(HudType.winCheckEquip);
            CheckEquipment win = hud.BaseWin as CheckEquipment;
            win.SetShopType(ShopType.HornorShop);
            win.initshow(vItemTypeId, true, string.Empty);
        }
        else
        {
            GameObject vInfo = (GameObject)Instantiate(this.ItemInfoPanel);
            vInfo.transform.parent = base.transform;
            vInfo.transform.localScale = new Vector3(1, 1, 1);
            vInfo.transform.localPosition = new Vector3(0, 0, 0);
            ItemInfoPanel infoPanel = vInfo.GetComponent<ItemInfoPanel>();
            infoPanel.Show(type, vItemTypeId, true, null);
        }
    }
	//显示战位信息
	public void ShowBarInfo(){
		// Gives the bar the slot's item, the list pick and the group, so it can show both sides.
		barinfo.SetBarInfo2 (this.curSelectWeapons, this.curSelect, this.curSelectTab);
	}

	private void AddEventForItem(){
		for(int i=0;i<WeaponsToggle.Length;i++){
			UIEventListener.Get (WeaponsToggle [i].gameObject).onClick = OnTypeButtonClick	;
		}
	}
	
	//武器的ID值转武器栏pos值 武器栏第一项ID=0 
	//1,4,7主武器|2,5,8副武器|3,6,9，配件
	private int GetGridPosToWeaponSort(int gridid){
		// Slots 0 to 8 repeat in threes: 0, 3, 6 give 1; 1, 4, 7 give 2; 2, 5, 8 give 3. Slots 9
		// to 12 give 4 to 7, 13 gives 8, and any other value gives -1. E.g. slot 4 gives 2.
		switch(gridid){
		case 0:
		case 3:
		case 6:
			return 1;
		case 1:
		case 4:
		case 7:
			return 2;
		case 2:
		case 5:
		case 8:
			return 3;
        case 13:
            return 8;
        case 9:
            return 4;
        case 10:
            return 5;
        case 11:
            return 6;
        case 12:
           return 7;

        default:
			return -1;
	}
}

	// 武器 点击预览模型

	private void GetWeaponsData(int vServerId){
		CSEquipData vCSEquipData = ServerEquipData.Inst().GetCsEquipDataById(vServerId);
		//点击刀不显示
		if(vCSEquipData != null && vCSEquipData.weaponsoft == 4)return;
		if(vCSEquipData != null){
			UIModelManager.Instance.UpdateModel(vCSEquipData.vXmlId,EquipformType.Form1);
		}
	}

	#region 创建Guide 箭头提示
	public void CreateGuideIocn()
	{
		// The arrow is parented to a fixed child path; if that path is missing, only a log line is
		// written.
		Transform btnEquip = transform.Find("Container/gunItem/btnEquip");
		if (btnEquip != null) {
			// Created once; later calls return without re-parenting.
			if (saveGuideIcon == null) {
				saveGuideIcon = Instantiate(cloneGuideIcon.transform) as Transform;
			}
			else {
				return;
			}
			saveGuideIcon.parent = btnEquip;
			saveGuideIcon.localScale = new Vector3(1, 1, 1);
			saveGuideIcon.localPosition = new Vector3(0, 0, 0);
			GameProData.Inst().guideIconList.Add(saveGuideIcon);
		}
		else {
			Debug.Log("ShopItem CreateGuideIocn error  ");
		}
	}
	#endregion

	public override bool MainMenuReturn(bool clearAll = false)
	{
		return base.MainMenuReturn(clearAll);
	}
}

public class WeaponsMoveCustom : MonoBehaviour {
	public List<GameObject> ListMove;
	/// <summary>
	/// Ignored while a guide runs. Each object above y -285 is tweened down to -285 over 0.2 s;
	/// when one is at or below it, the first five are spread to -47, -94, -141, -188 and -235, 47
	/// apart, so that branch needs at least five entries.
	/// </summary>
	public void ClickMoveToggle(){
		if(GuideManager.Inst.IsGuideRuning()){
			return;
		}
		foreach(GameObject vGo in ListMove){
			if(vGo.transform.localPosition.y > -285f){
				TweenPosition.Begin(vGo,0.2f, new Vector3(0f,-285f,0f));
			}
			else{
				TweenPosition.Begin(ListMove[0],0.2f, new Vector3(0f,-47f,0f));
				TweenPosition.Begin(ListMove[1],0.2f, new Vector3(0f,-94f,0f));
				TweenPosition.Begin(ListMove[2],0.2f, new Vector3(0f,-141f,0f));
				TweenPosition.Begin(ListMove[3],0.2f, new Vector3(0f,-188f,0f));
				TweenPosition.Begin(ListMove[4],0.2f, new Vector3(0f,-235f,0f));
			}
			
		}
	}

}
public class ChatInputManager : MonoBehaviour
{
    public UIInput input;
    public int ChatLimitNum = 30;

    public void OnSubmit()
    {
        // Filtered words are masked with '*' before the text goes upward as InputCompleted; no
        // receiver is required, and the field is then cleared.
        gameObject.SendMessageUpwards("InputCompleted", NameManager.Instance.ShieldDirtyStr(input.value,"*"), SendMessageOptions.DontRequireReceiver);
        input.value = string.Empty;
    }

    public void OnChange()
    {
        int strLong = 0;
        // Cuts the text to ChatLimitNum by the helper's own length measure; the measured length
        // output is discarded.
        input.value = GameStaticData.checkStrLengthLimit(input.value, ChatLimitNum, out strLong);
    }
}


public class CreateroleTip : MonoBehaviour
{
    [System.NonSerialized]
    private UISprite background;
    private UILabel label;
    private string content;
    private float MaxTime;
    private static CreateroleTip _instance;
    public static CreateroleTip Instance { get { return _instance; } }

    public virtual void Awake()
    {
        // The first instance to wake becomes the static Instance; later instances still run but
        // are not exposed.
        if (_instance == null)
        { _instance = this; }
    }

    void Start()
    {
        // The tip starts hidden; its label is found under Background/Label.
        background = transform.FindChild("Background").GetComponent<UISprite>();
        if (background != null)
        {
            label = background.transform.FindChild("Label").GetComponent<UILabel>();
        }
        background.gameObject.SetActive(false);
    }


    /// <summary>
    /// Relies on Start having found the label and background first.
    /// </summary>
    public void Show(string content = "")
    {
        this.content = content;
        label.text = content;
        background.gameObject.SetActive(true);
    }

}

public class DataFightInfo
{
    public int ownerID;
    public bool isDead;
    public FightTeam TeamName;
    public int PlayerId;
    public int RankLevel;
    public int Kills;
    public int headShot;
    public int infKills;
    public int survive;
    public int Deaths;
    public int Assists;
    public int DoubleKill;
    public int RBN;
    public int IBN;
    public int Score;
    public int AddScore;
    public int Rank;
    public int wponId;
    public int icon;
    public bool isTheBest;
    public int countryFlag;
    public int UavId;
    public int UavLevel;
    public int dmgInRaid;
    public byte IsGM;
    public bool IsBot;
    public bool IsJudge;
    public EInfType InfType = EInfType.HumanNormal;
    public string PlayerName = string.Empty;
    public string harm = string.Empty;
    /// <summary>
    /// The default status text is read from the language table when the object is created.
    /// </summary>
    public string PlayerStat = LanguageManager.GetText(LanguageKey.DATAFIGHTINFO_0);
    /// <summary>
    /// Every InfType other than HumanNormal or MonKiller counts as a monster.
    /// </summary>
    public bool IsMonster() { return InfType != EInfType.HumanNormal && InfType != EInfType.MonKiller; }
    public override string ToString()
    {
        return string.Format("[DataFightInfo] PlayerId:{0},PlayerName:{1},RankLevel:{2},Score:{3},Deaths:{4},infKills:{5}",
        PlayerId,PlayerName, RankLevel, Score, Deaths, infKills);
    }
    public bool IsMine()
    {
        // Matches on either the Photon owner id or the account player id; either one alone is
        // enough.
        return ownerID == PhotonNetwork.player.ID || this.PlayerId == GameProData.Inst().player.me.playerID;
    }
}

public class CompareACE : IComparer<DataFightInfo>
{
    public int Compare(DataFightInfo a, DataFightInfo b)
    {
        // Orders for a descending board: more kills first, then fewer deaths, then more headshots,
        // with full ties returning 0. E.g. 10 kills/2 deaths ranks above 10/5, and 10/5 above 9/0.
        if (a.Kills < b.Kills) //进行大小比较，因为需要从大到小排序，这里使用小于符号
        {
            return 1;
        }
        else if (a.Kills > b.Kills)
        {
            return -1;
        }
        if(a.Deaths > b.Deaths) //如果原来小值放到大值的位置
        {
            return 1;
        }
        else if (a.Deaths < b.Deaths)
        {
            return -1;
        }
        if(a.headShot > b.headShot)
        {
            return -1;
        }
        else if(a.headShot < b.headShot)
        {
            return 1;
        }
        return 0;
    }
}
	public class DataFightingAchieveForRevenge 
{
	/// <summary>
	/// 杀人的玩家ID
	/// </summary>
	public int killerId;
	
	/// <summary>
	/// 玩家名
	/// </summary>
	public string killerName;
	
	/// <summary>
	/// 时间
	/// </summary>
	public float killtime;


	}


public class DataFightingAchieveManager  {
	//击杀数，及击杀时间示例
	private int playerKillNumber;
	
	/// <summary>
	/// Keyed by killer name: players who killed the local player and have not yet been killed back.
	/// </summary>
	private Dictionary<string, DataFightingAchieveForRevenge>_killRevengeList = new Dictionary<string, DataFightingAchieveForRevenge>();

	public delegate void OnKillDataChange(bool vIsRifleman, bool vIsFirstKill);
	public OnKillDataChange _onKillDataChange;
	
	public delegate void OnWhoKillWhoDataChange(string vKillerName, string vBeKilledName,bool vIsRifleman,int vWeaponXmlId, string vKillerCorlor, string vBeKillerCorlor);
	public OnWhoKillWhoDataChange _onWhoKillWhoDataChange;
	
	private int ownerid;

	/// <summary>
	/// Queue of names revenge was taken on, drained in order by GetRevengeName.
	/// </summary>
	List<string> RevengeNameList = new List<string>();

	/// <summary>
	/// Local player name, read once from Photon custom properties on first use and then cached.
	/// </summary>
	private string _name = string.Empty;


	/// <summary>
	/// 外部调用此方法添加击杀数据
	/// </summary>
	/// <param name="vKillerName">击杀者的名称</param>
	/// <param name="vBeKilledName">被击杀者的名称</param>
	public void AddDataFightingAchieveForRevenge(string vKillerName, string vBeKilledName,int vWeaponsXmlId, bool vIsRifleman = false ,bool vIsFirstKill = false, string vKillerCorlor = "[5abbff]", string vBeKillerCorlor = "[ea2e2e]")
	{

		// Self kills and events with an empty or literal "null" name are dropped before any state
		// change or callback.
		if (vKillerName == vBeKilledName) {
			return;
		}
		if (vKillerName == "null" || vKillerName == string.Empty || vBeKilledName == "null" || vBeKilledName == string.Empty) {
			return;
		}

        if (_name == string.Empty)
        {
            _name = (string)PhotonNetwork.player.customProperties[NormalConstCustom.UserName];
        }
		// On a local kill, a victim still pending revenge moves to the revenge queue; the streak
		// grows and the streak callback fires.
		if (vKillerName == _name) 		
		{
			if (_killRevengeList.ContainsKey(vBeKilledName)){
				_killRevengeList.Remove(vBeKilledName);
				RevengeNameList.Add(vBeKilledName);
			}
			
			playerKillNumber++;
			if (_onKillDataChange != null)
			{
				_onKillDataChange(vIsRifleman,vIsFirstKill);
			}
		}
		else if (vBeKilledName == _name)
		{
			// On a local death, only the first kill by a given killer is stored, with its time,
			// and the streak resets to 0.
			if (!_killRevengeList.ContainsKey(vKillerName))
			{
				DataFightingAchieveForRevenge _revenge = new DataFightingAchieveForRevenge();
				_revenge.killerName = vKillerName;
				_revenge.killtime = Time.time;
				_killRevengeList.Add(vKillerName, _revenge);
			}
			
			playerKillNumber = 0;
		}
		
		// Every accepted event, including kills between other players, reaches the kill-feed
		// callback.
		if (_onWhoKillWhoDataChange != null) 
		{
			_onWhoKillWhoDataChange(vKillerName, vBeKilledName, vIsRifleman, vWeaponsXmlId,vKillerCorlor, vBeKillerCorlor);
		}
	}

	/// <summary>
	/// 外部调用此方法添加击杀数据
	/// </summary>
	/// <param name="vKillerName">击杀者的名称</param>
	/// <param name="vBeKilledName">被击杀者的名称</param>
	public void AddDataFightingAchieveForRevenge(int killerOwner,int beKillOwner,string vKillerName, string vBeKilledName,int vWeaponsXmlId, bool vIsRifleman = false ,bool vIsFirstKill = false, string vKillerCorlor = "[5abbff]", string vBeKillerCorlor = "[ea2e2e]")
	{
		// Owner-id variant: compares Photon owner ids instead of names and refreshes ownerid from
		// the current Photon player on each call; the names only key the revenge data and the
		// feed.
		if (killerOwner == beKillOwner) {
			return;
		}
		ownerid = PhotonNetwork.player.ID;

		if (killerOwner == ownerid) 		
		{
			if (_killRevengeList.ContainsKey(vBeKilledName)){
				_killRevengeList.Remove(vBeKilledName);
				RevengeNameList.Add(vBeKilledName);
			}
			
			playerKillNumber++;
			if (_onKillDataChange != null)
			{
				_onKillDataChange(vIsRifleman,vIsFirstKill);
			}
		}
		else if (beKillOwner == ownerid)
		{
			if (!_killRevengeList.ContainsKey(vKillerName))
			{
				DataFightingAchieveForRevenge _revenge = new DataFightingAchieveForRevenge();
				_revenge.killerName = vKillerName;
				_revenge.killtime = Time.time;
				_killRevengeList.Add(vKillerName, _revenge);
			}
			
			playerKillNumber = 0;
		}
		
		if (_onWhoKillWhoDataChange != null) 
		{
			_onWhoKillWhoDataChange(vKillerName, vBeKilledName, vIsRifleman, vWeaponsXmlId,vKillerCorlor, vBeKillerCorlor);
		}


	}




	/// <summary>
	/// //战斗界面 外部可以调用这个方法,获取击杀数据，显示连续击杀
	/// </summary>
	/// <returns>The player kill number.</returns>
	public int GetPlayerKillNumber()
	{

		return playerKillNumber;
	}
	
	/// <summary>
	/// 战斗界面调用
	/// </summary>
	public void ReSetFightAchieveData(){
	
		playerKillNumber = 0;
	}	
	
	/// <summary>
	/// 退出战斗之后
	/// </summary>
	public void ExitFightClear(){
		// Fresh collections replace the old ones instead of clearing them.
		playerKillNumber = 0;
		RevengeNameList = new List<string>();
		_killRevengeList = new Dictionary<string, DataFightingAchieveForRevenge>();
	}

	/// <summary>
	/// 外部判断
	/// </summary>
	/// <returns>The revenge name.</returns>
	public string GetRevengeName(){
		// Returns and removes the oldest queued name, or an empty string when none is queued.
		String vName= String.Empty;
		if (RevengeNameList.Count>0) {
			vName= RevengeNameList[0];
			RevengeNameList.RemoveAt (0);
		}	
		return vName;
	}
	
	
	private static DataFightingAchieveManager _inst;
	
	public static DataFightingAchieveManager Inst()
	{
		// Created on first access and kept from then on.
		if (_inst == null)
		{
			_inst = new DataFightingAchieveManager();
		}
		
		return _inst;
	}
	
}
public class FightBagManager : MonoBehaviour
{
    public UISprite CD;
    public UISprite weaponlogo;
    private float time;
    private float FightReadyTime;
    public BoxCollider background;

	public GameObject guideIconByBag;
    void Start()
    {
        // Event 102 restores the badge's default position and scale.
        EventNotify.Add(102, ResetPosition);
        // The countdown defaults to 12 seconds until SetFightReadyTime overrides it.
        FightReadyTime = 12;
        time = FightReadyTime;
        CD.fillAmount = 0;
		// A negative Select uses a fixed icon; otherwise the icon number is Select+1, e.g. Select
		// 0 gives battle_6_icon_bag_num_1.
		weaponlogo.spriteName = GameProData.Inst().equipList.Select < 0
							? "batt_6_icon_bag_num_1"
							: string.Format("battle_6_icon_bag_num_{0}", GameProData.Inst().equipList.Select+1);
		if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene()){

			// Any earlier listeners on the key are released first, so only this handler responds.
			Broadcast.BroadcastMsg.Instance.ReleaseListener(MSG_GUIDE_STATE.GUIDE_BAG_EFFECT.ToString());
			Broadcast.BroadcastMsg.Instance.AddListener<bool>(MSG_GUIDE_STATE.GUIDE_BAG_EFFECT.ToString(), OnBagEffectChange);
		}
    }

    void FixedUpdate()
    {
		// The countdown is frozen in the advanced guide scene.
		if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene()){
			return;
		}
        
        float deltaTime = Time.deltaTime;
        time -= deltaTime;
        // The remaining time is published to the round every step.
        PhotonTool.round.fightbeforetime = time;


        // Fill grows by deltaTime/FightReadyTime, so it reaches 1 after about FightReadyTime
        // seconds, e.g. 12; the object then deactivates itself, which stops FixedUpdate.
        if (CD.fillAmount >= 1)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            CD.fillAmount += deltaTime / FightReadyTime;
        }
    }
    void UpdateTip(float time)
    {
    }

	public void Invoke_FightBeforePanel(){
		if(GuideManager.Inst != null && GuideManager.Inst.IsAdvancedGuideScene()){
			// In the guide scene the badge hides itself, but the ready window opens in every case.
			this.gameObject.SetActive(false);
		}
		CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winFightReadyPanel);
	}

    public void SetFightReadyTime(int time)
    {
        // Restarts both the countdown and the fill.
        FightReadyTime = time;
        this.time = time;
        CD.fillAmount = 0;
    }

    private void ResetPosition()
    {
        // Position and scale come from UIDefault, keyed by this object's name, with the current
        // values passed in.
        transform.localPosition = UIFight.UIDefault.GetLocalPosition(this.name, transform.localPosition);
        transform.localScale = UIFight.UIDefault.GetLocalScale(this.name, transform.localScale);
    }

	private void OnBagEffectChange(bool value)
	{
		if(guideIconByBag != null){
			guideIconByBag.SetActive(value);
		}
	}
}
