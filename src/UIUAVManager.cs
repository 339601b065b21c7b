/*
 * Drives the browsing list of the UAV window, which has four category toggles (UAVs, pictures,
 * skill materials and make materials) plus a quality filter for the UAV category. Each category
 * change or filter change starts the LoadList coroutine. LoadList clears the grid, rebuilds it
 * from the server data and selects the first UAV. It keeps itemDic as the map from ids to row
 * objects so that UpdateItem and RemoveItem can patch single rows later. Clicking a row hides this
 * panel and opens the operation or details panel of WinUAV. It also sets a return handler that
 * brings this panel back.
 */
using System.Collections.Generic;
using Broadcast;
using CSUI.Core;
using UnityEngine;

public class UIUAVManager : MonoBehaviour
{
	/// <summary>
	/// Each toggle's GameObject name must parse as an integer from 0 to 3, because OnValueChenged
	/// reads the category from it.
	/// </summary>
	[SerializeField] private UIToggle[] Menus;

	[SerializeField] private GameObject UavInfoObj;

	[SerializeField] private UIScrollView ScrollView;

	[SerializeField] private UIGrid Grid;

	[SerializeField] private GameObject UAVItemPrefabs;

	[SerializeField] private GameObject UAVItemSkillPrefabs;

    [SerializeField] private GameObject TabBtn;
    [SerializeField] private GameObject TabPanel;
    [SerializeField] private UIGrid TabGrid;
    [SerializeField] private GameObject TabItemPrefabs;

    private CSEquipData _data;
    /// <summary>
    /// This is the category shown last. UpdateItem(CsItemData) ignores item changes from other
    /// categories.
    /// </summary>
    private CUSTOMTYPE _type;
    /// <summary>
    /// This is the quality filter picked in the tab panel. 0 means all qualities; any other value
    /// must equal Uavui.quality.
    /// </summary>
    private int _index = 0;

	/// <summary>
	/// Maps each row to its GameObject. UAV rows are keyed by ServerId and item rows by ItemId, and
	/// the map holds only the rows of the category shown now.
	/// </summary>
	private Dictionary<int, GameObject> itemDic = new Dictionary<int, GameObject>();


	private GameObject _firstSelectItem;

    /// <summary>
    /// Stays true while the tab panel's scale tween runs, so a second open or close request is
    /// dropped until the tween finishes.
    /// </summary>
    private bool tabAnim;

	public GameObject FirstSelectItem
	{ 
		get { return _firstSelectItem; }
	}

	/// <summary>
	/// Call once before use. It wires the toggles and the tab button, and it builds four tab
	/// entries whose indexes 0 to 3 become the quality filter values. It then loads the UAV
	/// category.
	/// </summary>
	public void Init()
	{
		foreach (UIToggle toggle in Menus)
		{
			EventDelegate.Add(toggle.onChange, delegate () 
			                  {
				OnValueChenged();
			});
		}

        UIEventListener.Get(TabBtn).onClick = OnTabClick;

        string[] indexs = { LanguageManager.GetText(LanguageKey.WINUAV_UAV_TYPE0), LanguageManager.GetText(LanguageKey.WINUAV_UAV_TYPE1),
            LanguageManager.GetText(LanguageKey.WINUAV_UAV_TYPE2), LanguageManager.GetText(LanguageKey.WINUAV_UAV_TYPE3)};

        int index = 0;
        foreach (var item in indexs)
        {
            UIItemelement ui = ShopUtility.CreateTabItem(TabGrid, TabItemPrefabs.gameObject);
            ui.InitShow(item, OnTabItemClick);
            // The entry's index is the quality value given to MatchesQuality, so the order of the
            // language keys above sets which quality each tab filters.
            ui.InitData(index, string.Empty);
            index++;
        }
        WinUAV.Inst.Info.SetEquipActive(false);

		StartCoroutine(LoadList(CUSTOMTYPE.UAV));
	}

	/// <summary>
	/// Runs only for the toggle that turned on. Toggles that turn off return without reloading.
	/// </summary>
	private void OnValueChenged()
	{
		UIToggle toggle = UIToggle.current;
		
		if (toggle.value)
		{
			int index = int.Parse(toggle.name);
			
			switch (index)
			{
			    case 0:
                    // Going back to the UAV category clears the quality filter, so the full list
                    // shows again.
                    _index = 0;
					StartCoroutine(LoadList(CUSTOMTYPE.UAV));
					break;
				case 1:
					StartCoroutine(LoadList(CUSTOMTYPE.UAVPICTURE));
					break;
				case 2:
					StartCoroutine(LoadList(CUSTOMTYPE.UAVSKILLMATERIAL));
					break;
				case 3:
					StartCoroutine(LoadList(CUSTOMTYPE.UAVMAKEMATERIAL));
					break;
			}
		}
	}

    private void OnTabClick(GameObject obj)
    {
        ActiveTabPanel(!TabPanel.activeSelf);
    }

    /// <summary>
    /// Adds a TweenScale for each open or close and destroys it when the tween finishes. Without
    /// the cleanup, the tweens would pile up on TabPanel. When closing, the panel is deactivated
    /// only after it has shrunk to zero.
    /// </summary>
    private void ActiveTabPanel(bool active)
    {
        if (tabAnim)
        {
            return;
        }
        tabAnim = true;

        if (active)
        {
            TabPanel.SetActive(true);

            TweenScale ts = TabPanel.AddComponent<TweenScale>();
            ts.from = Vector3.zero;
            ts.to = Vector3.one;
            ts.duration = 0.2f;

            EventDelegate.Add(ts.onFinished, delegate()
            {      
                tabAnim = false;
                DestroyImmediate(ts);
            });
        }
        else
        {
            TweenScale ts = TabPanel.AddComponent<TweenScale>();
            ts.from = Vector3.one;
            ts.to = Vector3.zero;
            ts.duration = 0.2f;

            EventDelegate.Add(ts.onFinished, delegate()
            {
                tabAnim = false;
                TabPanel.SetActive(false);
                DestroyImmediate(ts);
            });  
        }
    }

    /// <summary>
    /// A reload happens only when a different quality was picked. The panel closes either way.
    /// </summary>
    private void OnTabItemClick(GameObject obj)
    {
        var element = obj.GetComponent<UIItemelement>();
        if (element != null)
        {
            if (_index != element.Index)
            {
                _index = element.Index;
                StartCoroutine(LoadList(CUSTOMTYPE.UAV));
            }
            ActiveTabPanel(false);
        }
    }

	/// <summary>
	/// Destroys every row at once and empties the map, so duplicate checks start fresh for the next
	/// load.
	/// </summary>
	private void ClearList()
	{
		foreach (GameObject go in itemDic.Values)
		{
			DestroyImmediate(go.gameObject);
		}
		itemDic.Clear();
	}

	/// <summary>
	/// The 0.1 second wait means that quick switches each start their own coroutine, and each one
	/// clears and rebuilds in turn. The one started last decides the final list.
	/// </summary>
	private IEnumerator<WaitForSeconds> LoadList(CUSTOMTYPE type)
	{
		yield return new WaitForSeconds(0.1f);
		ClearList();
		_type = type;
        // The quality tab button is shown only for the UAV category.
        TabBtn.SetActive(type == CUSTOMTYPE.UAV);
		if (type == CUSTOMTYPE.UAV)
		{
			bool isFirst = true;

			List<CSEquipData> uavList = new List<CSEquipData>();

            // UAVs are filtered by category and quality and then sorted by UavTool.
            foreach (var data in ServerEquipData.Inst().GetUavList())
			{
				if (data != null && data.type == type && MatchesQuality(data))
				{
					uavList.Add(data);
				}
			}

			UavTool.SortUavList(ref uavList);
            // Equipped UAVs are inserted at the front from the last to the first, so they keep
            // their equip order. For example, equipped ids [A, B] and a sorted list [C] give B, C
            // first and then A, B, C.
            for (int i = GameProData.Inst().equipList.GetUavList().Length - 1; i >= 0; i--)
            {
                CSEquipData data =
                    ServerEquipData.Inst().GetCsEquipDataById(GameProData.Inst().equipList.GetUavList()[i]);
                if (data != null && MatchesQuality(data))
                {
                    uavList.Insert(0,data);
                }
            }

			// An equipped UAV can also be in the sorted list. CreateUavItem returns null for the
			// second ServerId, so each UAV gets only one row, at its front position.
			foreach (var data in uavList)
			{
				var go = CreateUavItem(data);
				// The first row that was really created is selected, and its data fills the info
				// panel.
				if (isFirst && go != null)
				{
					go.GetComponent<UIToggle>().value = true;
					isFirst = false;
					WinUAV.Inst.Info.InitUavInfo(data);
				    _firstSelectItem = go;
                    //引导相关修改
				    if (GameProData.Inst().gameStepData.uavStepValue < 2)
				    {
				        UIUAVItem ui = go.GetComponent<UIUAVItem>();
				        if (ui != null)
				        {
				            WinUAV.Inst.effectFrameList[0] = ui.GetGuideIcon;
				        }
				    }
				}
			}
		}
		else
		{
			List<CsItemData> itemList = new List<CsItemData>();

			foreach (var data in ServerItemData.Inst().ServerDataDic.Values)
			{
				// Only items with a positive count are listed.
				if (data != null && data.type == type && data.Num > 0)
				{
					itemList.Add(data);
				}
			}
			UavTool.SortItemList(ref itemList);

			foreach (var data in itemList)
			{
				var go = CreateItem(data);
			}
		}

		// The grid and scroll position are reset after every rebuild, or new rows could overlap
		// old layout.
		Grid.Reposition();
		ScrollView.ResetPosition();
        //引导相关修改
	    if (GameProData.Inst().gameStepData.uavStepValue < 2)
	    {
	        AssetCache.Inst.LoadAsset(AssetType.AUDIO, "guide_uav");
            WinUAV.Inst.isGuidePartStep = true;
	        BroadcastMsg.Instance.Broadcast(GUIDE_MSG.GUIDE_UAV_CHANGE.ToString(), false);
            GuideManager.Inst.guidePartManager.OnUAVGuide();
        }
	}

	private bool MatchesQuality(CSEquipData data)
	{
		// When _index is 0 or less, every UAV passes. Otherwise a UAV passes only when a Uavui
		// config exists and its quality equals _index.
		if (_index <= 0)
		{
			return true;
		}
		Uavui ui = UavTool.GetUavUIByConId(data.vXmlId);
		return ui != null && ui.quality == _index;
	}

	private GameObject CreateUavItem(CSEquipData data)
	{
		// Returns null for a ServerId that is already listed, so no second row is made for it.
		if (itemDic.ContainsKey(data.ServerId))
		{
			return null;
		}

		var go = Instantiate(UAVItemPrefabs) as GameObject;
		go.transform.SetParent(Grid.gameObject.transform, false);
		var item = go.GetComponent<UIUAVItem>();
		item.Config(data);
		item.OnItemClickEvent += OnUAVItemClick;

		itemDic.Add(data.ServerId, go);

		return go;
	}

	private GameObject CreateItem(CsItemData data)
	{
		var go = Instantiate(UAVItemSkillPrefabs) as GameObject;
		go.transform.SetParent(Grid.gameObject.transform, false);
		var item = go.GetComponent<UIUAVItemSkill>();
		item.Config(data, true);
		item.OnItemClickEvent += OnUAVItemSkillClick;

		itemDic.Add(data.ItemId, go);

		return go;
	}

	/// <summary>
	/// Refreshes the row if it is shown and always reloads the info panel with the given data, even
	/// when no row matches.
	/// </summary>
	public void UpdateItem(CSEquipData data)
	{
		if (itemDic.ContainsKey(data.ServerId))
		{
			itemDic[data.ServerId].GetComponent<UIUAVItem>().Config(data);
		}

		WinUAV.Inst.Info.InitUavInfo(data);
	}

	/// <summary>
	/// Handles an item change in the category shown now. An existing row is refreshed, or removed
	/// when its count drops to 0. An unlisted item with a positive count makes the whole list
	/// reload, so it lands in sorted order.
	/// </summary>
	public void UpdateItem(CsItemData data)
	{
		if (data.type != _type)
		{
			return;
		}

		if (itemDic.ContainsKey(data.ItemId))
		{
			if (data.Num > 0)
			{
				itemDic[data.ItemId].GetComponent<UIUAVItemSkill>().Config(data, true);
			}
			else
			{
				RemoveItem(data.ItemId);
			}
		}
		else
		{
			if (data.Num > 0)
			{
				StartCoroutine(LoadList(data.type));
			}
		}
	}

	/// <summary>
	/// The key is an ItemId or a ServerId, whichever this category uses. The grid is laid out again
	/// only when a row was really removed.
	/// </summary>
	public void RemoveItem(int serverId)
	{
		if (itemDic.ContainsKey(serverId))
		{
			DestroyImmediate(itemDic[serverId].gameObject);
			itemDic.Remove(serverId);

			Grid.Reposition();
			ScrollView.ResetPosition();
		}
	}

	/// <summary>
	/// Moves to the operation panel for the clicked UAV. It renames the top bar and sets a return
	/// handler. It also registers OnReturnOtherEventUAVBack by name so the phone escape key returns
	/// here.
	/// </summary>
	private void OnUAVItemClick(CSEquipData data)
	{
		if (data != null)
		{
			_data = data;

			WinUAV.Inst.Info.InitUavInfo(_data);
			WinUAV.Inst.Manager.Hide();
			WinUAV.Inst.Operation.Show(_data);

			UIManager.GetInstance().GetGameWindowScript<UITopBar>(HudType.Hud_TopBar).
				CurPanelNameLbl.text = LanguageManager.GetText(LanguageKey.WINUAV_UINAME_UAVDETAILS);

			UIManager.GetInstance().onReturnOtherEvt = OnReturnOtherEventUAV;

			PhoneEscapeHandle.OpenSub(this, "OnReturnOtherEventUAVBack");
		}
	}

	/// <summary>
	/// Opens item details only while WinUAV is the normal window shown.
	/// </summary>
	private void OnUAVItemSkillClick(int id)
	{
		if (UIManager.GetInstance().curShownNormalWindow.GetID == HudType.WinUAV)
		{
			WinUAV.Inst.Manager.Hide();
			WinUAV.Inst.Details.Show(id);

			UIManager.GetInstance().onReturnOtherEvt = OnReturnOtherEvent;
		}
	}

	/// <summary>
	/// A void wrapper, so the escape handle can call the return logic by name without using its
	/// bool result.
	/// </summary>
	private void OnReturnOtherEventUAVBack()
	{
		OnReturnOtherEventUAV();
	}

	/// <summary>
	/// Unregisters the escape handler first. If WinUAV is still shown, it restores the title and
	/// this panel, hides the operation panel and clears the return event. It returns true when the
	/// return was handled.
	/// </summary>
	private bool OnReturnOtherEventUAV()
	{
		PhoneEscapeHandle.RemoveSub(this);

		if (UIManager.GetInstance().curShownNormalWindow.GetID == HudType.WinUAV)
		{
			UIManager.GetInstance().GetGameWindowScript<UITopBar>(HudType.Hud_TopBar).
				CurPanelNameLbl.text = LanguageManager.GetText(LanguageKey.WINUAV_UINAME_UAV);

			WinUAV.Inst.Manager.Show();
			WinUAV.Inst.Operation.Hide();

			Grid.Reposition();
			UIManager.GetInstance().onReturnOtherEvt = null;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Does the same for the item details panel, with no escape handler or title to undo.
	/// </summary>
	private bool OnReturnOtherEvent()
	{
		if (UIManager.GetInstance().curShownNormalWindow.GetID == HudType.WinUAV)
		{
			WinUAV.Inst.Manager.Show();
			WinUAV.Inst.Details.Hide();

			UIManager.GetInstance().onReturnOtherEvt = null;
			return true;
		}

		return false;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
}
