/*
 * Shows rows of shop goods in a recycled scroll list. The first ResetList loads the Hud/ItemCustom
 * template, creates six pooled row objects and attaches LoopScrollView_Seldador; later calls only
 * redraw. Each row object receives its row's ShopData list through UIshopRightPanelItemGroup. A
 * cell click sends that cell's ShopData to onCallback and shows the item's model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
	public class UIShopListPanel : TeamOperateBase
	{
		private GameObject mTemplate;
		public UIGrid mGird;
		private List<List<ShopData>> mDataList;
		public Callback<ShopData> onCallback;
		private int mMaxShowCount = 6;
		private int _maxLimit = 3;

		public int MaxLimit
		{
			set
			{
				this._maxLimit = value;
			}
		}

		public override void Init(List<List<ShopData>> dataList)
		{
			if (dataList != null)
			{
				// A null dataList keeps the rows stored earlier.
				this.mDataList = dataList;
			}
			this.mGird.gameObject.SetActive(true);
			base.Init();
		}

		public override void OpenPanel()
		{
			base.OpenPanel();
		}

		public void ResetList()
		{
			if (this.mDataList.Count > 0)
			{
				base.StartCoroutine(this.UpdateView());
			}
			else
			{
				// With no rows the grid is hidden instead of redrawn.
				this.mGird.gameObject.SetActive(false);
			}
		}

		private IEnumerator UpdateView()
		{
			// mTemplate marks that the pool exists, so pool setup runs once per panel.
			if (this.mTemplate == null)
			{
				yield return base.StartCoroutine(this.InitList());
				this.mGird.Reposition();
			}
			this.UpdateListView();
			yield break;
		}

		private void UpdateListView()
		{
			LoopScrollView_Seldador component = this.mGird.GetComponent<LoopScrollView_Seldador>();
			component.mScrollView.ResetPosition();
			component.UpdateList(this.mDataList.Count, true);
			List<UIWidget> list = component.GetList();
			for (int i = 0; i < list.Count; i++)
			{
				GameObject gameObject = list[i].gameObject;
				if (i < this.mDataList.Count)
				{
					this.Refresh(i, gameObject);
				}
			}
		}

		private IEnumerator InitList()
		{
			if (this.mTemplate != null)
			{
				yield break;
			}
			this.mTemplate = (Resources.Load("Hud/ItemCustom") as GameObject);
			for (int i = 0; i < this.mMaxShowCount; i++)
			{
				NGUITools.AddChild(this.mGird.gameObject, this.mTemplate);
			}
			LoopScrollView_Seldador loopScrollView_Seldador = this.mGird.gameObject.AddComponent<LoopScrollView_Seldador>();
			// OnChangeItem is passed by name as a string, so renaming that method would not update
			// this reference.
			loopScrollView_Seldador.Init(base.gameObject, "OnChangeItem");
			yield break;
		}

		private void OnChangeItem(GameObject go)
		{
			if (go == null)
			{
				return;
			}
			// A row object's name is its row index; indexes past the data are ignored.
			int index = int.Parse(go.name);
			if (this.mDataList == null)
			{
				return;
			}
			if (index >= this.mDataList.Count)
			{
				return;
			}
			this.Refresh(index, go);
		}

		private void Refresh(int Index, GameObject item)
		{
			if (item == null)
			{
				return;
			}
			if (Index < this.mDataList.Count)
			{
				UIshopRightPanelItemGroup component = item.GetComponent<UIshopRightPanelItemGroup>();
				if (component != null)
				{
					List<ShopData> list = this.mDataList[Index];
					if (list != null)
					{
						// MaxLimit and SetActive are touched only when a limit below the default 3
						// was set.
						if (this._maxLimit < 3)
						{
							component.MaxLimit = this._maxLimit;
							component.SetActive = false;
						}
						component.InitData(list, new UIEventListener.VoidDelegate(this.OnClickItem));
					}
				}
			}
		}

		private void OnClickItem(GameObject go)
		{
			if (go == null)
			{
				Debug.LogError("Click item ,but item is Null!!");
				return;
			}
			UIShopDetailsItem component = go.GetComponent<UIShopDetailsItem>();
			// Nothing happens unless onCallback is set. The model is hidden for UAV items and
			// shown for all other types.
			if (component != null && this.onCallback != null)
			{
				this.onCallback(component.shopdata);
				UIModelManager.Instance.ToPositionAndScale(-0.65f, 0.04f, 1f, 0.5f);
				UIModelManager.Instance.UpdateModel(component.UIbase.id, EquipformType.Form1);
				UIModelManager.Instance.SetModelActive((component.UIbase.type == CUSTOMTYPE.UAV) ? false : true);
			}
		}
	}
