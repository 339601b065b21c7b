/*
 * Advancement panel for a UAV. It shows the current and next evolution stage side by side, with
 * their power, an attribute comparison and the material slots, and sends the advance request.
 * Refresh is the entry point: it clones the current data into a next-stage preview, fills the
 * slots from the Uavevolution record and wires the toggles. OnConfirmClick checks the slots, the
 * level and the gold, collects server ids, sends the request and sets isCon. isCon blocks further
 * actions until reply 7124 arrives through the broadcast listener that is registered while the
 * panel is enabled. On success an effect plays, then the result view is shown and the panel
 * refreshes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CSUI.Core;
using System.Linq;
public class UIUAVAdvanced : MonoBehaviour {

	#region variable

	/// <summary>
	/// The message id, converted to a string, is the broadcast key for the reply.
	/// </summary>
	private const ushort S2C_UAV_ADVANCED = 7124;

	[SerializeField]
	private GameObject LastUavObj;
	
	[SerializeField]
	private GameObject NextUavObj;

	[SerializeField]
	private UILabel LastUavFighting;
	
	[SerializeField]
	private UILabel NextUavFighting;

	[SerializeField]
	private UIToggle[] CheckMenu;

	[SerializeField]
	private GameObject PveAttrGroup;

	[SerializeField]
	private GameObject PvpAttrGroup;

	[SerializeField]
	private UIButton InfoBtn;

	[SerializeField]
	private GameObject InfoPanel;

	[SerializeField]
	private UILabel UpGradeLabel;

	[SerializeField]
	private GameObject FinalObj;

	[SerializeField]
	private UIButton ConfirmBtn;

	[SerializeField]
	private UILabel TipLabel;

	[SerializeField]
	private GameObject DataGroup;

	private int _gold;

	protected List<UIUAVData> dataList = new List<UIUAVData>();

	protected CSEquipData _lastData;
	protected CSEquipData _nextData;

	protected Uavui _lastUav;
	protected Uavui _nextUav;

	protected List<GameObject> attrList = new List<GameObject>();


	private bool isInit = true;

	private Uavevolution evolu;

	/// <summary>
	/// isCon is true from sending a request until its reply is handled. While it is set, the
	/// confirm, fast-add and strengthen handlers return at once.
	/// </summary>
	private bool isCon;

	static Callback<object> xw = null;

	#endregion

	#region unity status

	void OnEnable() 
	{
		// The listener exists only while the panel is enabled, so a reply that arrives while it is
		// disabled is not handled here.
		Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(S2C_UAV_ADVANCED.ToString(), OnUavAdvanced);
	}
	void OnDisable() 
	{
		Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(S2C_UAV_ADVANCED.ToString(), OnUavAdvanced);
	}

	void OnUavAdvanced(MsgBase msg) 
	{
		MsgUavAdvanced nMsg = msg as MsgUavAdvanced;
		// errorId 0 means success. Any other code clears isCon and shows a text keyed by the code,
		// so error 3 reads "WINUAV_TIP_UAVADVANCED_ERROR_3".
		if(nMsg.errorId == 0)
		{
			Result();
		}
		else 
		{
			isCon = false;
			InfoQueue.I.Enqueue(LanguageManager.GetText("WINUAV_TIP_UAVADVANCED_ERROR_" + nMsg.errorId));
		}
	}
	

	#endregion

	#region UI operation

	public void Refresh(CSEquipData data)
	{
		// The panel is activated before the null check, so null data shows it with its previous
		// contents.
		gameObject.SetActive(true);

		if(data == null)
		{
			return;
		}

		_lastData = data;
		isCon = false;

		TipLabel.text = string.Empty;
		
		_lastUav = UavTool.GetUavUIByConId(_lastData.vXmlId);
		
		if(_lastUav == null)
		{
			Debug.LogError("is not id >>>> " + _lastData.vXmlId);
			return ;
		}

		// The preview starts as a clone of the current data. When an evolution record exists, its
		// config id is replaced by uavupid and its level is set to the current UAV's needlevel.
		// Without a record it previews the same UAV, and the next-stage object is hidden.
		_nextData = _lastData.Clone();

		evolu = UavTool.GetUavevolutionById(_lastData.vXmlId);
		if(evolu != null)
		{
			
			_nextData.vXmlId = evolu.uavupid;
			Uavui uavui = UavTool.GetUavUIByConId(_nextData.vXmlId);
			_nextData.gunLevel = _lastUav.needlevel;
			NextUavObj.SetActive(true);
		}
		else 
		{

			NextUavObj.SetActive(false);
		}
		
		_nextUav = UavTool.GetUavUIByConId(_nextData.vXmlId);
		if(_nextUav == null)
		{
			Debug.LogError("is not id >>>> " + _nextData.vXmlId);
			return ;	
		}

		WinUAV.Inst.SetUAV(LastUavObj, _lastUav, _lastData.gunLevel);
		WinUAV.Inst.SetUAV(NextUavObj, _nextUav, _nextData.gunLevel);

		LastUavFighting.text = UavTool.GetUavFight(_lastData.ServerId, _lastData.vXmlId,  _lastData.gunLevel).ToString();
		NextUavFighting.text = UavTool.GetUavFight(_nextData.ServerId, _nextData.vXmlId, _nextData.gunLevel).ToString();


		// SetAttr must run after both _lastData and _nextData are set, because it compares them.
		SetAttr();

		//节点选择加入注册切换事件
		if(isInit)
		{
			
			// Each toggle is named after its index so OnChangeEvent can parse it: 0 selects the
			// PvE group and 1 the PvP group.
			int len = CheckMenu.Length;
			//set event
			for(int i = 0 ; i < len; i ++)
				
			{
				UIToggle t = CheckMenu[i];
				t.name=i.ToString();
				EventDelegate.Add(t.onChange,OnChangeEvent);	//添加事件
			}
			CheckMenu[0].value = true;
			EventDelegate.Add(InfoBtn.onClick, () => 
			                  {
				InfoPanel.GetComponent<WinVipNoticePanel>().Show(WinVipNoticePanel.NoticeType.none, "");
			});
		}

		// The slots are created once and reused by later refreshes.
		if(dataList.Count <= 0)
		{
			dataList = WinUAV.Inst.SetUAVData(DataGroup.transform, UavUIType.Advanced, OnDataClick);
		}

		evolu = UavTool.GetUavevolutionById(_lastData.vXmlId);
		ConfirmBtn.isEnabled = true;

		// The final stage has no evolution record: confirm is disabled, the cost shows 0 and every
		// slot is hidden.
		if(evolu == null)
		{	
			ConfirmBtn.isEnabled = false;

			FinalObj.SetActive(true);
			
			UpGradeLabel.text = "0";

			for(int i = 0 ; i < dataList.Count; i ++)
			{
				dataList[i].gameObject.SetActive(false);
			}
			
			return;

		}

		FinalObj.SetActive(false);

		_gold = evolu.num1;
		UpGradeLabel.text = _gold.ToString();
			                      
		// Slot 0 always shows the required UAV id together with the count uavnum.
		int startIndex = 1;
	
		for(int index = 0; index < startIndex; index ++ )
		{
			UIUAVData data1 = dataList[index];
			
			data1.gameObject.SetActive(true);
			
			int id = evolu.uavid;
			
			data1.UpdateUI(id, evolu.uavnum);
			
			data1.SetEnable(true);
		}

		int conIndex = 0;
		// Later slots take item2/num2 and then item3/num3, and conIndex advances only when an item
		// fills a slot. Example with four slots, item2 = 501 and item3 = 0: slot 1 shows 501, slot
		// 2 reads item3 and is disabled, and slot 3 still reads item3 and is disabled.
		for(int index = startIndex; index < dataList.Count; index ++ )
		{
			UIUAVData data1 = dataList[index];
			
			data1.gameObject.SetActive(true);
			
			int id1 = 0;
			int count = 0;
			
			switch (conIndex) {
			case 0:
				id1 = evolu.item2;
				count = evolu.num2;
				break;
			case 1:
				id1 = evolu.item3;
				count = evolu.num3;
				break;
			}
	
			if(id1 > 0)
			{
				data1.UpdateUI(id1, count);
				
				data1.SetEnable(true);

				conIndex ++;
			}
			else 
			{
				data1.UpdateUI(0, 0);

				data1.SetEnable(false);
			}

		}
	}

	protected void SetAttr()
	{
		if(attrList.Count > 0)
		{
			for (int i = 0; i < attrList.Count; i++)
			{
				UnityEngine.Object.DestroyImmediate(attrList[i]);
			}
			attrList.Clear();
		} 
		
		
		// SetArrtObj returns the new rows, which the next call destroys.
		attrList = WinUAV.Inst.SetArrtObj(PveAttrGroup, PvpAttrGroup, _lastData, _nextData);
	}

	void OnChangeEvent()
	{
		// onChange fires for the toggle being cleared as well, so only the newly selected toggle
		// switches the groups.
		if(UIToggle.current.value)
		{
			int index = int.Parse(UIToggle.current.name);
			
			
			
			PveAttrGroup.SetActive(index == 0);
			PvpAttrGroup.SetActive(index == 1);
		}
	}
	
	public void OnGotoStrengthenClick()
	{
		if(isCon)
		{
			return ;
		}
	}
	
	public void OnConfirmClick()
	{
		if(isCon)
		{
			return ;
		}

		// Any slot whose Flag is true blocks the request and shows the tip both in TipLabel and in
		// the queue.
		for(int i = 0 ; i < dataList.Count; i ++)
		{
			if(dataList[i].Flag)
			{
				string tip = LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVADVANCED_0);

				TipLabel.text = tip;
				InfoQueue.I.Enqueue(tip);

				return ;
			}
		}
		

		// The current level must reach needlevel before the UAV can advance.
		if(_lastData.gunLevel < _lastUav.needlevel)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINUAV_TIP_UAVADVANCED_1));
			return ;
		}

		if(_gold > GameProData.Inst().player.me.gameGold)
		{
			// When gold is short, a dialog appears whose confirm action opens the exchange window.
			TipExpand.AddTipMsg(this, TipType.DialogBox, new object[]{LanguageManager.GetText(LanguageKey.GAME_TIP_GOLD_NOTENOUGH)}, (obj) => 
			                    {
				UIManager.GetInstance().ShowWindow(HudType.WinESExchange, null);

			
			                    }, null);


			return ;
		}
		// UAV server ids go into a six-entry buffer. Items go into a twelve-entry buffer as pairs,
		// [id0, count0, id1, count1, ...], and unused entries stay 0.
		int[] tempUavIds = new int[6];
		int tempUavCount = 0;

		int[] tempItemIds = new int[12];
		int tempItemCount = 0;
		for (int item = 0, length = dataList.Count; item < length; item ++) 
		{
			UIUAVData dataUI = dataList[item];
		
			if(dataUI.Type == WAREHOUSTTYPE.UAV)
			{
				// For a UAV slot, owned UAVs with the slot's XmlId are taken from the warehouse
				// list, skipping the UAV being advanced, until uavnum ids have been collected.
				List<CSEquipData> uavList = ServerEquipData.Inst().GetUavList(dataUI.XmlId);
				for (int i = 0; i <uavList.Count; i++) {
					if(tempUavCount >= evolu.uavnum) break;
					
					CSEquipData serverdata = uavList[i];
					Uavui serveruav = UavTool.GetUavUIByConId(serverdata.vXmlId);
					if(serverdata.ServerId != _lastData.ServerId)
					{
						tempUavIds[tempUavCount] = serverdata.ServerId;
						tempUavCount ++;
					}
				}
			}
			else if(dataUI.Type == WAREHOUSTTYPE.ITEM) 
			{
					// A full item buffer ends the loop over all the slots, not just this slot.
					if(tempItemCount >=12) break;
					
					if(dataUI.ServerId > 0 && dataUI.Count > 0)
					{	
						tempItemIds[tempItemCount] = dataUI.ServerId;
						tempItemCount++;
						tempItemIds[tempItemCount] = dataUI.Count;								
						tempItemCount ++;
					}
			}
		}
		
		new NetSendUavAdvanced(_lastData.ServerId, tempUavIds, tempItemIds);

		// isCon is set only after the request is constructed, so the next confirm click waits for
		// the reply.
		this.isCon = true;
	}

	public void OnFastAddClick()
	{
		if(evolu == null)
		{
			return ;
		}

		if(isCon)
		{
			return ;
		}

		int index = 0;
		bool tempTag = false;
		// Fast add fills slots from index 0 with owned UAVs that match uavid, stopping at uavnum.
		// If none are owned, the access popup opens for the required UAV.
		foreach (var item in ServerEquipData.Inst().ServerDataDic.Values) 
		{
			if(item != null && item.type == CUSTOMTYPE.UAV && item.vXmlId == evolu.uavid)
			{
				tempTag = true;
				dataList[index].UpdateUI(item.ServerId, WAREHOUSTTYPE.UAV);
				index ++;
				if(index >= evolu.uavnum)
				{
					break;
				}
			}
		}

		if(!tempTag)
		{
			WinUAV.Inst.AccessCtrl.Show(evolu.uavid);
			return ;
		}

	}



	public void Result()
	{
		StartCoroutine(wite());	
	}

	System.Collections.IEnumerator wite()
	{
		// The advancement effect plays for four seconds before the result is shown.
		GameObject AdvancedEffect = WinUAV.Inst.Info.GetAdvancedLevelEffect();
		if(AdvancedEffect != null)
		{
			UITools.PlaySound(AdvancedEffect);
			AdvancedEffect.SetActive(true);
			yield return new WaitForSeconds(4f);
			AdvancedEffect.SetActive(false);
		}

		// The old data is cloned before _lastData is re-fetched, so the result view receives both
		// the before and the after state.
		CSEquipData lastData = _lastData.Clone();
		_lastData = ServerEquipData.Inst().GetCsEquipDataById(lastData.ServerId);

		// The callback given to the result view refreshes this panel, the manager's list entry and
		// the operation panel's data.
		WinUAV.Inst.ResultCtrl.Show(UavUIType.Advanced, lastData, _lastData, () => 
		                            {
			Refresh(_lastData);
			WinUAV.Inst.Manager.UpdateItem(_lastData);
			//更新操作面板上的数据
			WinUAV.Inst.Operation.Data = _lastData;
			
		});

		// isCon is cleared once the result view is shown; it does not wait for the callback.
		this.isCon = false;

		StopCoroutine(wite());
	}

	#endregion


	/// <summary>
	/// Gets the identifiers.
	/// </summary>
	/// <returns>The identifiers.</returns>
	public int[] GetIds()
	{
		// The array is parallel to dataList, so GetCounts()[i] belongs to the same slot as
		// GetIds()[i].
		int count = dataList.Count;
		int[] ids = new int[count];
		
		for (int i = 0; i < count; i++) 
		{
			ids[i] = dataList[i].ServerId;
		}
		
		return ids;
		
	}
	
	
	/// <summary>
	/// Gets the counts.
	/// </summary>
	/// <returns>The counts.</returns>
	public int[] GetCounts()
	{
		int count = dataList.Count;
		int[] counts = new int[count];
		
		for (int i = 0; i < count; i++) 
		{
			counts[i] = dataList[i].Count;
		}
		
		return counts;
		
	}



	public int GetNeedId()
	{
		// Returns 0 when there is no evolution record, for example at the final stage.
		if(evolu != null)
		{
			return evolu.uavid;
		}
		return 0;
	}

	public int GetCurId()
	{
		if(_lastData != null)
		{
			return _lastData.ServerId;
		}

		return 0;
	}

	#region Event Function

	void OnDataClick(int index)
	{
		// maxNum is uavnum minus the slots already filled (those with ServerId above 0). With
		// uavnum 3 and one slot filled, the picker allows 2 more.
		int maxNum = 0;
		int itemCount = dataList.Count;
		int needId = 0;
		if(this.evolu != null)
		{
			maxNum = this.evolu.uavnum;
			for (int i = 0; i < itemCount; i++) {
				if(dataList[i].ServerId > 0)
				{
					maxNum --;
				}
			}
	
			needId = evolu.uavid;
		}

		WinUAV.Inst.SelectCtrl.Show(_lastData.ServerId, UavUIType.Advanced, maxNum,  WinUAV.Inst.Operation.Advanced.GetIds(), WinUAV.Inst.Operation.Advanced.GetCounts(), needId, 

		                       (ids, counts) => {
			
				// The experience cap is the total experience needed to reach level 50, minus the
				// UAV's current total, minus the experience already placed in the slots.
				float lastcurExp = XmlsManager.Inst.UavLevelData.GetExpTotal(_lastData.gunLevel, _lastData.gunExp);
				float maxExp = XmlsManager.Inst.UavLevelData.GetExpTotal(50) - lastcurExp;
				
				for (int i = 0; i < dataList.Count; i++) 
				{
					maxExp -= dataList[i].Exp;
				}			
				
				int idsIndex = 0;			
				for (int i = 0; i < dataList.Count; i++) 
				{
					
					// Once every returned id has been placed, the remaining slots are skipped.
					if(idsIndex >= ids.Length)
					{
						continue;
					}
					
					// Only empty slots receive new picks, in slot order.
					if(dataList[i].ServerId <= 0)
					{
						bool tempTag = false;
						
						WAREHOUSTTYPE type = WAREHOUSTTYPE.UAV;
						int id = ids[idsIndex];
						int count = counts[idsIndex];
						
						CsItemData serverItem = ServerItemData.Inst().GetPropItemData(id);
						if(serverItem != null && serverItem.type == CUSTOMTYPE.UAVEXPITEM)
						{   
							type = WAREHOUSTTYPE.ITEM;
							
							Item conItem = XmlsManager.Inst.item.GetItemDataById(serverItem.ItemId);
							
							// An experience item is clipped to what fits. With maxExp 250,
							// triggerParam[0] 100 and count 5: 500 exceeds 250, so count becomes
							// 250 / 100 = 2 and uses 200 experience. The loop then stops after
							// placing that item.
							float curExp = count * conItem.triggerParam[0];
							if(curExp > maxExp)
							{
								tempTag = true;
								count = (int)maxExp / conItem.triggerParam[0];
								curExp = count * conItem.triggerParam[0];
							}
							maxExp -= curExp;
						}
						
						// A count clipped to 0 leaves the slot empty and does not consume the
						// pick.
						if(count > 0)
						{
							
							
							dataList[i].UpdateUI(id, type);
							dataList[i].SetCount(count);
							idsIndex ++;
						}
						
						if(tempTag)
						{
							break;
						}
					}
				}

				// Broadcasts DataUpdate so that listeners can read the new slot contents.
				Broadcast.BroadcastMsg.Instance.Broadcast(UavUIEvent.DataUpdate.ToString());
			});

	}

	#endregion
}
