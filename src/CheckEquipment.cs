/*
 * Shows the detail window for one equipment item: its name, description, clip capacity, price,
 * remaining time and quality, its fitting slots, and a spinning 3D preview of its model. initshow
 * is the entry point: it resolves the item data into mData, sets up the buy and renew buttons from
 * the shop entry, fills the slot lists and loads the model. Later refreshes are deferred: events
 * from GameProData only raise freshData, and Update redraws the slots and the Winfitting panel on
 * the next frame. Clicking a slot button records its number in m_ClickType and opens the fitting
 * list for that slot. The sell, repair, uninstall and friend actions go through ButtonClick and
 * showPopWin.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
//查看装备
//用于查看配件属性

public class CheckEquipment: BaseWin {
	/// <summary>
	/// Number of entries in vmList that setGameObjectShow toggles, so vmList needs at least 5
	/// elements.
	/// </summary>
	private const int Max_count=5;
	/// <summary>
	/// Number of entries in vminiList that setGameObjectShow toggles, so vminiList needs at least 3
	/// elements.
	/// </summary>
	private const int Mini_count=3;
	public GameObject[] vminiList;
	public GameObject[] vmList;
	/// <summary>
	/// Built in initshow with each slot object's name parsed as an int key. A non-numeric name
	/// makes int.Parse throw, and a duplicate name makes Dictionary.Add throw.
	/// </summary>
	private Dictionary<int,GameObject> vmListDic;
	private Dictionary<int,GameObject> vminiListDic;
	public Transform winAskDo;//询问出售框
	public Transform winRepair;
	public Transform winfriend;
	public UILabel Capacity;
	public UILabel Desc;
	public UISprite QualityIcon;
	public GameObject BuyButton;
	public GameObject RenewButton;
	public UILabel ReneweBtnLbl;//续费label
	public UILabel	PriceLabel;
	public UILabel  TimeLbl;
	public UISprite WeaponTypeIcon;

	public BuyShopGoodsPanel BuyShopGoodsPanel;
    public RenewGoodsPanel RenewGoodsPanel;

	public UISprite BuyTypeIcon;
	private const int sellType=1;//出售倒计时
	private const int RepairType=2;//修理倒计时
	private const int FittingType=3;//装备倒计时
	/// <summary>
	/// Stays -1 until initshow accepts a non-negative id. UpdataShow, the sell prompt and the
	/// uninstall request all read it.
	/// </summary>
	private int m_dataid=-1;
	private WinAskDOManager winAskDoManager;
	private winRepair Repair;
    private bool freshData = false;
	private int state=-1;//询问框状态
	private GameObject itemSprite;
	private GameObject itemName;
	private UILabel itemType;
	private UIPanel ItemList;
	private DataItemForEquip mData;
	private int m_ClickType;//点击的类型
	private FittingAttribute mAttribute;
	public UILabel desLab;
	/// <summary>
	/// Set by UpdateTimeLabel. The renew button's click handler returns early while this is false.
	/// </summary>
	private bool _canClickBuyBtn=false;
	/// <summary>
	/// Parent of the current preview model. It is destroyed before a new model is loaded, so only
	/// one preview exists at a time.
	/// </summary>
	private GameObject mModelGroup;

	public enum EquipmentPos{
		BARREL=1,//枪管
		GUNBODY,//枪身
		SIGHT,//瞄准镜
		CLIP,//弹夹
		RIFLE//枪托
	};

	/// <summary>
	/// Holds the slot number that was highlighted last. GetChangeChooseID swaps it with the new
	/// slot number so the old highlight can be turned off.
	/// </summary>
	protected int clickEquipId = -1;
	#region 实例设置
	private static CheckEquipment _instance;

	public static CheckEquipment Instance {
		get {
			if(_instance == null) {
				_instance = new CheckEquipment();
			}
			return _instance;
		}
	}
	
	#endregion
	private void Awake(){
		// Assigned here so that Instance returns the scene object instead of building a new one.
		_instance = this;
		m_selfTransform = transform;
		// Runs before the lookups below. It needs m_selfTransform, which is set on the line above.
		addEventListener();
		itemSprite = getGameObjForEvent(m_selfTransform, "groups");
		itemName = getGameObjForEvent(m_selfTransform, "windowOther/GunNameRoot/gunName");
		itemType = getGameObjForEvent(m_selfTransform, "windowOther/GunNameRoot/gunType").GetComponent<UILabel>();
	}
	
	// Use this for initialization
	void Start () {
        // Starts with the renew panel and the detail list hidden until the player acts.
        RenewGoodsPanel.ClosePanel(null);
		showListframeShow(false);
		// Both item events only set a flag. Update then redraws once, however many events arrive
		// in the same frame.
		GameProData.Inst().onItemReplace += RefreshData;
		GameProData.Inst().onRemoveOneItem += this.RefreshData;
		Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MSG.RECEIVE_SHOP_BUYGOODS).ToString(),UpdateTimeLabel);
	}

	/// <summary>
    /// 监听cmd="buyItem.Reply
	/// </summary>
	/// <param name="msg">Message.</param>
	void UpdateTimeLabel(MsgBase msg){
		MsgShopBuyGoods buyGoods = msg as MsgShopBuyGoods;
		// Forwards the bought goods id. The int overload only changes the buttons if that id is
		// now in the owned equipment dictionary.
		UpdateTimeLabel(buyGoods.GoodsId);
	}

	void UpdateTimeLabel(int itemId){
		// Items the player doesn't own leave the buttons and the time label as initshow set them.
		if(GameProData.Inst().ItemsDataManager.equipDictionary.ContainsKey(itemId)){
			TimeLbl.gameObject.SetActive(true);
			RenewButton.SetActive(true);
			BuyButton.SetActive(false);
			UITools.ParseDataToTimes(TimeLbl,GameProData.Inst().ItemsDataManager.equipDictionary[itemId]);
			_canClickBuyBtn=true;
			// A surplusTime of -1 swaps the renew button text to HAVE_ONE and turns renewing off,
			// so clicking does nothing.
			if(GameProData.Inst().ItemsDataManager.equipDictionary[itemId].surplusTime==-1){
					ReneweBtnLbl.text=LanguageManager.GetText(LanguageKey.HAVE_ONE);
					_canClickBuyBtn=false;
			}else{
					ReneweBtnLbl.text = LanguageManager.GetText(LanguageKey.WINHEADPORTRAIT_INUAV);
			}
		}
	}
	
	/// <summary>
	/// 设置详细装备显示框的可见性.
	/// </summary>
	/// <param name="bIsshow">If set to <c>true</c> b is show.</param>
	private void showListframeShow(bool bIsshow){
		// The panel and background are looked up on every call, so this works even when called
		// from Start before any other setup.
		ItemList=m_selfTransform.FindChild("ItemList").GetComponent<UIPanel>();
		ItemList.gameObject.SetActive(bIsshow);

		UISprite bg=m_selfTransform.FindChild("windowOther/listbackground").GetComponent<UISprite>();
		bg.gameObject.SetActive(bIsshow);
	}
	
	// Update is called once per frame
	void Update () 
	{
        // Resets the buy button tint every frame.
        BuyButton.GetComponent<UISprite>().color = Color.white;
        if (freshData)
        {
            UpdataShow();
            // Passes the last clicked slot so the open fitting list stays on the same slot after
            // the data changes.
            base.GetComponent<Winfitting>().InitShow(mData, m_ClickType);
            freshData = false;
        }
	}
    void RefreshData()
    {
        freshData = true;
    }
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy(){
		// Unhooks the same handlers Start added, so the data manager and broadcaster stop calling
		// into this window once it is gone.
		GameProData.Inst().onItemReplace -= RefreshData;
		GameProData.Inst().onRemoveOneItem-=this.RefreshData;
		Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MSG.RECEIVE_SHOP_BUYGOODS).ToString(),UpdateTimeLabel);
	}
	
	public void initshow(int vDataId,bool bLocalId=false,string source=""){
		// Negative ids are ignored and the previous display stays.
		if(vDataId<0){
			return ;
		}
		m_dataid=vDataId;
		// Runs before the source switch below, which may override the button visibility it sets.
		UpdateTimeLabel(m_dataid);
		if(bLocalId){
		}else{
			mData = GameProData.Inst().ItemsDataManager.GetCurClickEquipData(vDataId);
		}
		ShopData shopData = ProxyShopStore.Instance.GetShopDataByItemId(vDataId);
		QualityIcon.spriteName = UIHandle.GetQualityByItemSpr(mData.curItemData.quality);
		if(shopData!=null){
			changeWeapos(mData,(BuyType)shopData.BuyType);
			// ParseDataToTimes writes its text into PriceLabel first, and the price is then put in
			// front of it. For example, a price of 100 ends up as "100" followed by that text.
			UITools.ParseDataToTimes(PriceLabel,shopData.ItemCount,mData.curItemData.classType);
			PriceLabel.text = shopData.CurBuyPrice.ToString()+PriceLabel.text;
		}else{
			changeWeapos(mData,BuyType.Gold);
			PriceLabel.text = "0";
			// Items without a shop entry show a price of 0 and get blackened buttons with no click
			// handlers.
			RenewButton.GetComponent<UIButton>().defaultColor = Color.black;
			RenewButton.GetComponent<UIButton>().hover = Color.black;
			RenewButton.GetComponent<UIButton>().pressed = Color.black;
			UIEventListener.Get(RenewButton).onClick = null;
			UIEventListener.Get(BuyButton).onClick = null;
		}
		if(shopData!=null){
			// The handlers capture this call's shopData, and each later initshow call replaces
			// them.
			UIEventListener.Get(RenewButton).onClick = (GameObject obj)=>{
					if(!_canClickBuyBtn)
						return;		
                    RenewGoodsPanel.OpenPanel(shopData); 
			};
			UIEventListener.Get(BuyButton).onClick = (GameObject obj)=>{
					if (mData.curItemData.classType == 8 || mData.curItemData.classType == 7)
					{
                        //工资券不能购买
                    }else{
                        RenewGoodsPanel.OpenPanel(shopData);
					}
			};
		}
		switch(source){
			// Opened from the store: the buy button is hidden and the remaining time is shown from
			// mData.
			case "Store":
				BuyButton.SetActive(false);
				TimeLbl.gameObject.SetActive(true);
				UITools.ParseDataToTimes(TimeLbl,mData);
				break;
			case "Shop":
				RenewButton.SetActive(false);
				break;
			// Any other source, including the default empty string, hides both buttons.
			default:
				RenewButton.SetActive(false);
				BuyButton.SetActive(false);
				break;
		};
		int vi = vmList.Length;
		vmListDic= new Dictionary<int, GameObject>();
		// The dictionaries are rebuilt on every call, so renamed or reassigned slot objects are
		// picked up each time initshow runs.
		while(--vi > -1) {
			vmListDic.Add(int.Parse(vmList[vi].name),vmList[vi]);
		}
		int j=vminiList.Length;
		vminiListDic= new Dictionary<int, GameObject>();
		while(--j>-1){
			vminiListDic.Add(int.Parse(vminiList[j].name),vminiList[j]);
		}
		// Needs vmListDic and vminiListDic, which are built just above.
		UpdataShow();
		base.GetComponent<EquipInfo>().chageLeftInfoGreen(mData);
		if (mModelGroup != null){
			UnityEngine.Object.Destroy(mModelGroup);
			mModelGroup = null;
		}
		// The model asset name is "ui_" followed by the item's imageURL. If it doesn't load, no
		// preview is shown.
		UnityEngine.Object vObj = AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT,"ui_"+ mData.curItemData.imageURL);
		if (vObj != null){
			GameObject vGameObj =  UnityEngine.Object.Instantiate(vObj) as GameObject;
			// The skin material is chosen from the imageURL and the item's icon field parsed as an
			// int.
			Material mat= AssetCache.Inst.LoadAsset(AssetType.MATERIAL, URL._wponMaterial(mData.curItemData.imageURL, int.Parse(mData.curItemData.icon))) as Material;
			Fighting.FightWponSkin fightWponSkin=vGameObj.GetComponent<Fighting.FightWponSkin>();
			fightWponSkin.UsedSkinner(mat);      
			GameObject vGroupGameObj=new GameObject(vGameObj.name);
			mModelGroup = vGroupGameObj;
			// The group keeps the clone's name and the inner model is renamed, for example
			// "Gun(Clone)" becomes "Gun_Root".
			vGameObj.name = vGameObj.name.Replace("(Clone)",string.Empty)+"_Root";
			vGroupGameObj.transform.parent=m_selfTransform;
			vGameObj.transform.parent =vGroupGameObj.transform;
			vGroupGameObj.layer =  LayerMask.NameToLayer("UI");
			// Placed at 60% of the screen width and 40% of the screen height, then nudged by a
			// fixed local offset and scaled up by 1.5.
			vGroupGameObj.transform.position = UICamera.current.camera.ScreenToWorldPoint(new Vector3(Screen.width * 0.6f, Screen.height * 0.4f, 0f));
			vGroupGameObj.transform.localPosition += new Vector3(76, 0, 400 );
			vGroupGameObj.transform.localScale *= 1.5f;
			vGameObj.transform.localPosition =new Vector3(0,0,0);
			//动画
			var tween = vGroupGameObj.AddComponent<TweenRotation>();
            // The y angle goes from -90 to 270, one full turn, which loops every 14 seconds.
            tween.from = new Vector3(90, -90, 0);
			tween.to = new Vector3(90, 270, 0);
            tween.style = UITweener.Style.Loop;
			tween.duration = 14.0f;
		}
	}

	private void UpdataShow(){
		// Gets the fittings for the current item as a dictionary, then routes them to the large or
		// the small slot set by weaponsoft.
		Dictionary<int,DataItemForEquip> vlist = GameProData.Inst().ItemsDataManager.GetEquipByWeaponFit(m_dataid);
		// weaponsoft 1 uses the five large slots and 2 uses the three small slots. Any other value
		// leaves the slots as they were.
		if (mData.curItemData.weaponsoft==1){
			//显示大图
			setGameObjectShow(true);
			foreachbylist(vlist,vmListDic,vmList);
		}else if(mData.curItemData.weaponsoft==2){
			//显示小图
			setGameObjectShow(false);
			foreachbylist(vlist,vminiListDic,vminiList);
		}

	
		return;
	}

	/// <summary>
	/// 清理道具栏.
	/// </summary>
	/// <param name="vArray">V array.</param>
	private void ClearList(GameObject[] vArray){
		int vi = vArray.Length;
		while(--vi > -1) {
			// Every slot must carry a FittingAttribute component, since ShowEmpty is called on
			// each one.
			mAttribute=vArray[vi].GetComponent<FittingAttribute>();
			mAttribute.ShowEmpty();
		}
	}

	/// <summary>
	/// Foreachs the by list.
	/// </summary>
	/// <param name="vList">V list.</param>
	/// <param name="vobjDic">V object dic.</param>
	/// <param name="vObjarray">V object array.</param>
	private void foreachbylist(Dictionary<int,DataItemForEquip> vList,Dictionary<int,GameObject> vobjDic,GameObject[]  vObjarray){
		// Every slot is emptied first so fittings that were removed don't stay on screen.
		ClearList(vObjarray);
		foreach(DataItemForEquip item in vList.Values){
			// A fitting is shown in the slot whose numeric name equals its weaponsoft. Fittings
			// with no matching slot are skipped.
			if (vobjDic.ContainsKey(item.baseItemData.weaponsoft)) {
				updataItem(item,vobjDic[item.baseItemData.weaponsoft]);
			}
		}
	}

	/// <summary>
	/// Sets the item list.
	/// </summary>
	/// <param name="bIsShow">If set to <c>true</c> b visable.</param>
	private void setGameObjectShow(bool bIsShow){
		for(int i=0;i<Max_count;i++){
			// The two slot sets are shown exclusively: when one is active, the other is hidden.
			vmList[i].gameObject.SetActive(bIsShow);
		}

		for(int i=0;i<Mini_count;i++){
			vminiList[i].gameObject.SetActive(!bIsShow);
		}
	}

	

	/// <summary>
	/// 更新显示信息.
	/// </summary>
	/// <param name="vData">V data.</param>
	/// <param name="item">Item.</param>
	public void updataItem(DataItemForEquip vData,GameObject item){
		// Null slots are ignored.
		if (item==null){
			return ;
		}
		mAttribute=item.GetComponent<FittingAttribute>();
		mAttribute.initShowInfo(vData);
	}
	
	/// <summary>
	/// 事件绑定.
	/// </summary>
	private void addEventListener()
	{
		//事件绑定
		GameObject btn = getGameObjForEvent(m_selfTransform, "windowOther/btnsell");
		UIEventListener.Get(btn).onClick = ButtonClick;
		//维修
		btn = getGameObjForEvent(m_selfTransform, "windowOther/btnrepair");
		// The repair button is hidden here, but its handler is still bound.
		btn.SetActive(false);
		UIEventListener.Get(btn).onClick = ButtonClick;
		btn = getGameObjForEvent(m_selfTransform, "windowOther/RemoveOne");
		UIEventListener.Get(btn).onClick = this.ButtonClick;
		//List绑定
		for (int i=1;i<(vmList.Length+1);i++){
			btn = getGameObjForEvent(m_selfTransform, "groups/List/"+i);
			UIEventListener.Get(btn).onClick = onTypeClick;
		}
		//小配件
		for(int j=0;j<vminiList.Length;j++){
			// The small item buttons are named from "0", zero-based, and onShowClick parses those
			// names.
			btn = getGameObjForEvent(m_selfTransform, "ScreeningPanel/ItemsPanel/ItemsObject/"+j);
			UIEventListener.Get(btn).onClick = onShowClick;
		}
		
		//小List绑定
		btn = getGameObjForEvent(m_selfTransform, "groups/miniList/2");
		UIEventListener.Get(btn).onClick = onMiniTypeClick;
		btn = getGameObjForEvent(m_selfTransform, "groups/miniList/4");
		UIEventListener.Get(btn).onClick = onMiniTypeClick;
		btn = getGameObjForEvent(m_selfTransform, "groups/miniList/5");
		UIEventListener.Get(btn).onClick = onMiniTypeClick;
	}
	
	/// <summary>
	/// 绑定按钮的点击事件.
	/// </summary>
	/// <param name="button">Button.</param>
	private void ButtonClick(GameObject button){
		switch(button.name){
			case "btnClose":
				Debug.Log("ButtonClick --> "+button);
				onClose();
				break;
			case "btnsell"://出售
				// Remembers which kind of prompt is open, and showPopWin uses the same value to
				// fill the prompt.
				state=sellType;
				showPopWin(winAskDo.name,winAskDo,state);
				break;
		case "btnrepair":
				state=RepairType;
				showPopWin(winRepair.name,winRepair,RepairType);
				break;
		case "RemoveOne"://卸载
				// Creating the object is the whole action here, and the instance isn't kept.
				new NetSendUninstallFit(m_dataid);
				break;
			default:
				break;
		}
	}
	
	/// <summary>
	/// 更换武器图片和武器名.
	/// </summary>
	/// <param name="vDdata">Item data.</param>
	/// <param name="type">Buy type.</param>
	private void changeWeapos(DataItemForEquip vDdata,BuyType type){
		if(vDdata==null){
			return ;
		}
		if(itemSprite){
			// The large image sprite name is "r_" followed by the item's imageURL.
			itemSprite.GetComponent<UISprite>().spriteName="r_"+vDdata.imageURL;
		}
		if(itemName){
			itemName.GetComponent<UILabel>().text=vDdata.curItemData.name;
		}

		desLab.text = vDdata.curItemData.description;
		Desc.text  = vDdata.curItemData.description;
		// Honor uses a 26x30 icon and the other two currency types use 26x26. Any other BuyType
		// leaves the icon as it was.
		if(type == BuyType.Diamond){
			BuyTypeIcon.spriteName = "comm_1_icon_diamond_s";
			BuyTypeIcon.SetDimensions(26,26);
		}else if(type == BuyType.Gold){
			BuyTypeIcon.spriteName = "comm_1_icon_goldcoin_s";
			BuyTypeIcon.SetDimensions(26,26);
		}
		else if(type == BuyType.Honor)
		{
			BuyTypeIcon.spriteName = "comm_1_icon_honor";
			BuyTypeIcon.SetDimensions(26,30);

		}
		// Shows the two clip values as "a / b", for example "30 / 90".
		Capacity.text=vDdata.curItemData.sclipbnum+" / "+vDdata.curItemData.maxclipnum.ToString();
	}
	
	//获取武器类型
	/// <summary>
	/// 获取武器名称.
	/// </summary>
	/// <returns>The type name.</returns>
	/// <param name="type">Type.</param>
	private string GetTypeName(SubWeaponClass type){ 
		// AssaultGun is mapped to the submachine gun text, and classes not listed here return an
		// empty string.
		switch(type){
			case SubWeaponClass.Pistol:
			return LanguageManager.GetText(LanguageKey.WEAPON_PISTOL);
		case SubWeaponClass.AssaultGun:
			return LanguageManager.GetText(LanguageKey.WEAPON_SUBMACHINE_GUN);
			case SubWeaponClass.Rifle:
			return LanguageManager.GetText(LanguageKey.WEAPON_RIFLE);
			case SubWeaponClass.AWP:
			return LanguageManager.GetText(LanguageKey.WEAPON_SNIPER);
			case SubWeaponClass.MachineGun:
			return LanguageManager.GetText(LanguageKey.WEAPON_MACHINE_GUN);
		}
		return String.Empty;
	}

	//列表事件处理开始
	void onTypeClick(GameObject button){
		showListframeShow(true);
		// The button name must parse as an int. That number picks the highlight and the slot type
		// passed to Winfitting.
		m_ClickType=System.Convert.ToInt32(button.name);
		changeClickItemState(m_ClickType);
		base.GetComponent<Winfitting>().InitShow(mData,m_ClickType);
	}
	
	void onMiniTypeClick(GameObject button){
		Debug.Log("--->"+button.name);
		showListframeShow(true);
		m_ClickType=System.Convert.ToInt32(button.name);
		changeClick(m_ClickType);
		base.GetComponent<Winfitting>().InitShow(mData,m_ClickType);
	}
	
	void onShowClick(GameObject button){
		Debug.Log("-----"+button.name);
		int type= System.Convert.ToInt32(button.name);
		switch(type){
		// Buttons 0 and 1 do nothing here, and only button 2 opens a window.
		case 0://金币
			break;
		case 1://钻石
			break;
		case 2://好友
			// No type is passed, so showPopWin skips both the sell and the repair setup.
			showPopWin(winfriend.name,winfriend);
			break;
		}
	}
	//列表事件处理结束
	
	/// <summary>
	/// 显示框.
	/// </summary>
	/// <param name="vstr">Vstr.</param>
	private void showPopWin(string vstr,Transform vTransform,int vType=-1){
		//清理
		GameObject topwin= GameObject.Find(vstr);
		// An existing window with the same name is destroyed first, so only one copy is ever open.
		if (topwin!=null){
			GameObject.Destroy (topwin);
		}
		Transform vwinAskDo=  UnityEngine.Object.Instantiate(vTransform) as Transform;
		vwinAskDo.parent=m_selfTransform;
		vwinAskDo.name = vstr;
		vwinAskDo.localScale = new Vector3(1,1,1);
		vwinAskDo.localPosition = new Vector3(0,0,0);
		// For a sell prompt the title is set first. If the item data is missing, it returns before
		// the message is filled.
		if (vType==sellType){
			winAskDoManager =vwinAskDo.GetComponent<WinAskDOManager>();
            winAskDoManager.TitleLabelStr = LanguageManager.GetText(LanguageKey.SELL_ITEM);
			DataItemForEquip vdata=GameProData.Inst().ItemsDataManager.GetCurClickEquipData(m_dataid);
            if (vdata == null)
            {
                return;
            }
            winAskDoManager.MsgLabelStr = string.Format(LanguageManager.GetText(LanguageKey.SELL_ITEM_BY_GOLD), vdata.baseItemData.name);
		}else if(vType==RepairType){
			Repair=vwinAskDo.GetComponent<winRepair>();
			// Shows the repair window using the fixed type value 100.
			Repair.ShowWinByType(100);
		}
	}



	/// <summary>
	/// Stores the new id and returns the one it replaces. For example, with 2 stored, passing 4
	/// returns 2 and stores 4.
	/// </summary>
	private int GetChangeChooseID(int id)
	{
		int temp = this.clickEquipId;
		this.clickEquipId = id;
		return temp;
	}

	/// <summary>
	/// 设置大列表点击颜色状态切换.
	/// </summary>
	/// <param name="clickItemID">Click item I.</param>
	private void changeClickItemState(int clickItemID){
		int clickID=this.GetChangeChooseID(clickItemID);
		// Clicking the slot that is already selected changes nothing.
		if (clickID!=clickItemID){
			changeShowActive("groups/List/"+clickID+"/click", false);
			changeShowActive("groups/List/"+clickItemID+"/click", true);
		}
	}
	
	/// <summary>
	/// 设置小的列表状态切换.
	/// </summary>
	/// <param name="clickItemID">Click item I.</param>
	private void changeClick(int clickItemID){
		int clickID=this.GetChangeChooseID(clickItemID);
		if (clickID!=clickItemID){
			changeShowActive("groups/miniList/"+clickID+"/click",false);
			changeShowActive("groups/miniList/"+clickItemID+"/click",true);
		}
	}	

    public void SetShopType(ShopType type)
    {
        // Stores the shop type on the renew panel so that later renew or buy actions use it.
        RenewGoodsPanel.type = type;
    }
}
