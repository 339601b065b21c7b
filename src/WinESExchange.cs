/*
 * Pop-up window that lists exchange rows and reports the result of an exchange. ShowWindow
 * registers a broadcast listener under the message number's string form, wires the close button
 * and rebuilds the rows from the diamondchange config table by cloning a hidden template row. When
 * a coin message arrives, the handler formats a tip line from the first item count and shows the
 * second item in a reward popup. The tip line is queued only when that popup's confirm callback
 * runs.
 */
using UnityEngine;
using System.Collections.Generic;
using CSUI.Core;
using Broadcast;

public class WinESExchange : UIBaseWindow {
	/// <summary>
	/// Registration and release both use this number's decimal string as the broadcast key, so the
	/// two must keep the same ToString() form.
	/// </summary>
	private const ushort ExchangeESCoinMsg = 7416;

	public GameObject btnClose;
	public GameObject itemExchange;

	public UIScrollView mScrollView;
	public UIGrid mUIGrid;

	/// <summary>
	/// Written by the coin handler and read later by OnBtnConfirm, so the queued text always comes
	/// from the most recent message.
	/// </summary>
	private string infoqueuestr = string.Empty;
	
	public override void InitWindowOnAwake ()
	{
		this.windowID = HudType.WinESExchange;
		windowData.windowType = UIWindowType.PopUp;
		
		base.InitWindowOnAwake ();
	}
	
	protected override void InitWindowCoreData()
	{
		base.InitWindowCoreData();
		windowData.windowType = UIWindowType.Normal;
		windowData.showMode = UIWindowShowMode.DoNothing;
	}
	
	//UI window interface
	public override void ShowWindow()
	{	
		NGUITools.SetActive(this.gameObject, true);
		BroadcastMsg.Instance.AddListener<MsgBase>(ExchangeESCoinMsg.ToString(), OnReceiveNetESportCoin);
		// The template stays hidden; only its clones are shown.
		itemExchange.SetActive (false);
		UIEventListener.Get(btnClose).onClick = OnCloseClick;
		this.transform.localPosition = new Vector3(0,0,-1500);
		// Rows are cloned on every call; earlier clones are removed first, so each show builds
		// one full set of rows.
		ShowExchagneList ();
	}

	public void OnDestroy(){
		BroadcastMsg.Instance.ReleaseListener(ExchangeESCoinMsg.ToString());
	}

	void OnReceiveNetESportCoin(MsgBase arg1){
		MsgReceiveESportCoin msg = arg1 as MsgReceiveESportCoin;
		infoqueuestr = string.Format(LanguageManager.GetText("WINEXCHANGE_TIP_GOLD"), GTool.FormatCount(msg.Item_1_Num));
		List<object> lst = new List<object>();
		GetReward(ref lst, msg.Item_2_Id, msg.Item_2_Num);
		// GetReward adds nothing for an item id of 0, so a message without a second item shows no
		// popup and queues no tip.
		if(lst.Count > 0)
		{
			object[] param ={0, lst.ToArray()};
			TipPropSubWin.ShowPropReward(param, OnBtnConfirm);
		}
	}

	
	void OnBtnConfirm()
	{
		InfoQueue.I.Enqueue (infoqueuestr);
	}
	private void GetReward(ref List<object> lst, int itemid, int num)
	{
		TipsUibase tipItem = null;
		if (itemid != 0)
		{
			tipItem = GetRewardElem(itemid, num);
			if (tipItem != null)
			{
				lst.Add(tipItem);
			}
		}
	}

	private TipsUibase GetRewardElem(int id, int count)
	{
		if (id != 0)
		{
			TipsUibase tipItem = new TipsUibase();
			// The lookup can set tipItem to null through the ref, which is why the null check
			// follows.
			EquipTool.GetTipsUIBaseByID(id, ref tipItem);
			if (tipItem != null)
			{
				tipItem.num = count;
			}
			else
			{
				return null;
			}
			return tipItem;
		}
		return null;
	}

	private void ShowExchagneList()
	{
		// Walks backwards so removals do not shift indexes still to be visited, and skips the
		// template. Detaching before Destroy matters because Destroy only takes effect at the end
		// of the frame, and the grid would otherwise still count the old rows when it lays out.
		for (int i = mUIGrid.transform.childCount - 1; i >= 0; i--)
		{
			Transform child = mUIGrid.transform.GetChild(i);
			if (child != itemExchange.transform)
			{
				child.parent = null;
				Destroy(child.gameObject);
			}
		}
		DiamondchangeXToData xData = XmlsManager.Inst.diamondchange;
		foreach(Diamondchange item in xData.list)
		{
			Transform go = GTool.CreateCloneItem(mUIGrid.transform, itemExchange.transform);
			go.gameObject.SetActive(true);
			ESExchangeItem exchangeItem = go.GetComponent<ESExchangeItem>();
			exchangeItem.Config(item);
		}
		// Asks the NGUI grid to lay out the new rows on its next update.
		mUIGrid.repositionNow = true;
	}

	private void OnCloseClick (GameObject go)
	{
		UIManager.GetInstance().HideWindow(windowID, null);
	}

	public void Close(){
	}
}
