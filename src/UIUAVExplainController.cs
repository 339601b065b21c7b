/*
 * Rule-explanation panel. On Start it builds one list button for each type-3 Rule in the rule
 * table, and selecting a button shows that rule's name and description. Only one button is marked
 * selected at a time, and each OpenPanel selects the first again.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 规则说明界面控制器
/// </summary>
public class UIUAVExplainController : MonoBehaviour
{
	public UIButton BtnClose;
	public UIGrid Grid;
	public UIUAVExplainItem ItemPfb;
	public UILabel HelpValue;
	public UILabel HelpTitle;

	private UIUAVExplainItem _SeleteItem;
	private List<UIUAVExplainItem> _ItemList = new List<UIUAVExplainItem>();
	/// <summary>
	/// 打开界面
	/// </summary>
	public void OpenPanel()
	{
		this.gameObject.SetActive(true);
		//刷新界面
		if (_ItemList.Count > 0)
		{
			// Before Start has run the list is empty, and Init makes the first selection instead.
			OnItemClick(_ItemList[0]);
		}
	}
	/// <summary>
	/// 关闭界面
	/// </summary>
	public void ClosePanel()
	{
		this.gameObject.SetActive(false);
	}
	//====================================
	void Start()
	{
		UIEventListener.Get(BtnClose.gameObject).onClick = OnClickClose;
		Init();
	}
	private void Init()
	{
		// The template is shown only while cloning and hidden afterwards, so only the clones
		// appear in the grid.
		ItemPfb.gameObject.SetActive(true);
		Dictionary<int, Rule> ruleDic = XmlsManager.Inst.rule.list;
		// Buttons follow the order in which the rule dictionary yields its values.
		foreach (var v in ruleDic.Values)
		{
			if (v.type == 3)
			{ 
				Transform tr = GTool.CreateCloneItem(Grid.transform, ItemPfb.transform);
				tr.gameObject.SetActive(true);
				UIUAVExplainItem item=tr.GetComponent<UIUAVExplainItem>();
				item.Init(v,OnItemClick);
				_ItemList.Add(item);
			}
		}
		ItemPfb.gameObject.SetActive(false);
		Grid.repositionNow = true;
		if (_ItemList.Count > 0)
		{
			OnItemClick(_ItemList[0]);
		}
	}
	private void OnItemClick(UIUAVExplainItem it)
	{
		if (it != null)
		{
			// Deselects the previous button so only one highlight shows.
			if (_SeleteItem != null)
			{
				_SeleteItem.OnSelete(false); 
			}
			it.OnSelete(true);
			_SeleteItem = it;
			ShowHelpValue(_SeleteItem.Data);
		}
	}	
	private void ShowHelpValue(Rule da)
	{
		HelpTitle.text = da.name;
		HelpValue.text = da.des;
	}
	//=====================================
	void OnClickClose(GameObject obj)
	{
		ClosePanel();
	}
}       
