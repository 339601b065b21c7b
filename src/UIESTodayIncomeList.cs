/*
 * Shows a slide-out panel with today's income ranking, switchable between a coin list and a
 * diamond list. Init subscribes to the UD_ESIncomeList broadcast and wires the show button and
 * both toggles. BtnToggleShow slides the panel and, while showing, requests the current type's
 * list only if none is cached. OnReceiveGetIncomeList caches each response per type and draws the
 * local player's row and the ranking grid only for curShowingType. The toggle handlers refresh the
 * local row from the cache, or request the list when the panel is open.
 */
using System.Collections.Generic;
using UnityEngine;
using Broadcast;

public class UIESTodayIncomeList : MonoBehaviour
{
    public UIButton btnToggleShow;

	// List Type toggle
	public UIToggle uiToggleCoin;
	public UIToggle uiToggleDiamond;
    public ItemESTodayIncomeList itemMine;

    //Root
    public GameObject rootCoin;
	public GameObject rootDiamond;

	// cloned item
	public GameObject prefabItem;

	// 箭头
	public UISprite arrow;

	// 是否正在展示上一次的收益列表
	private bool showing = false;

	// last show coin
	private MsgESTodayIncomeList msgCoin;

	// last show diamond
	private MsgESTodayIncomeList msgDiamond;

    /// <summary>
    /// Local player's row per list type, built from the cached profile plus the rank and value of
    /// each response; the toggle handlers reuse it instead of requesting again.
    /// </summary>
    private ESTodayIncomePlayerData dataMineCoin;
    private ESTodayIncomePlayerData dataMineDiamond;

	// 展示的位置
	public Transform tfPosShowing;
	// 隐藏的位置
	public Transform tfPosHideing;

	/// <summary>
	/// defType picks the toggle that Init selects; curShowingType is the type whose responses get
	/// drawn, changed by the toggle handlers.
	/// </summary>
	EIncomeListType defType = EIncomeListType.Coin;
	EIncomeListType curShowingType = EIncomeListType.Coin;
	public void Init()
	{
		BroadcastMsg.Instance.AddListener<MsgBase>(((int)ProtoIDs.UD_ESIncomeList).ToString(), OnReceiveGetIncomeList);
		// Handlers are added before the default toggle is set, so that the selection can reach
		// them through onChange.
		btnToggleShow.onClick.Add(new EventDelegate(BtnToggleShow));
		uiToggleCoin.onChange.Add(new EventDelegate(OnSelectListCoin));
		uiToggleDiamond.onChange.Add(new EventDelegate(OnSelectListDiamond));

        if (defType == EIncomeListType.Coin)
        {
            uiToggleCoin.Set(true);
        }
        else if (defType == EIncomeListType.Diamond)
        {
            uiToggleDiamond.Set(true);
        }
	}
	public void OnDestroy()
	{
		BroadcastMsg.Instance.ReleaseListener(((int)ProtoIDs.UD_ESIncomeList).ToString());
	}
	void OnSelectListDiamond()
	{
		OnListTypeChange();

		// onChange also fires for the toggle being turned off, so only the newly selected one
		// changes curShowingType; while the panel is hidden, the request waits for BtnToggleShow.
		if (UIToggle.current.value)
		{
			curShowingType = EIncomeListType.Diamond;
			if (showing)
			{
				if (msgDiamond == null)
				{
					new NetSendESGetTodayIncomeList(curShowingType);
				}
				else
				{
                    itemMine.Init(dataMineDiamond);
				}
			}
		}
	}

	void OnSelectListCoin()
	{
		OnListTypeChange();

		if (UIToggle.current.value)
		{
			curShowingType = EIncomeListType.Coin;
			if (showing)
			{
				if (msgCoin == null)
				{
					new NetSendESGetTodayIncomeList(curShowingType);
				}
				else
				{
					itemMine.Init(dataMineCoin);
				}
			}
		}
	}

	void OnListTypeChange()
	{
		// Reads UIToggle.current, so it only works while a toggle's onChange is running; the
		// optional UIToggleGobj target and the label colour follow that toggle's on or off value.
		UIToggleGobj t = UIToggle.current.GetComponent<UIToggleGobj>();
		if (t != null)
		{
			t.target.SetActive(UIToggle.current.value);
		}

        UILabel label = UIToggle.current.gameObject.GetComponentInChildByPath<UILabel>("Label");
        label.color = UIToggle.current.value ? GameConstData.COLOR_SELECT_2 : GameConstData.COLOR_UNSELECT_2;
	}

	void OnReceiveGetIncomeList(MsgBase arg1)
	{
		MsgESTodayIncomeList msg = arg1 as MsgESTodayIncomeList;

        // The local row mixes the server's rank and value with the player's cached profile, and
        // vipAct is set true regardless of the profile.
        ESTodayIncomePlayerData dataMine = new ESTodayIncomePlayerData();
        dataMine.type = msg.type;
        dataMine.rank = msg.myrank;
        dataMine.headicon = GameProData.Inst().player.me.icon;
        dataMine.vip = GameProData.Inst().player.me.vipLevel;
        dataMine.vipAct = true;
        dataMine.country = GameProData.Inst().player.me.CountryFlagId;
        dataMine.playername = GameProData.Inst().player.me.playerName;
        dataMine.level = GameProData.Inst().player.me.level;
        dataMine.val = msg.myval;

		// 存储上次请求结果
		if (msg.type == EIncomeListType.Coin)
		{
			msgCoin = msg;
            dataMineCoin = dataMine;
		}
		else if (msg.type == EIncomeListType.Diamond)
		{
			msgDiamond = msg;
            dataMineDiamond = dataMine;
		}

		// A response for the other type is only cached, so switching to it later refreshes
		// itemMine without a new request.
		if (msg.type == curShowingType)
		{
			itemMine.Init(dataMine);

			UIGrid grid = null;
			if (curShowingType == EIncomeListType.Coin)
			{
				grid = rootCoin.GetComponentInChildByPath<UIGrid>("List/Grid");
				
			}
			else if (curShowingType == EIncomeListType.Diamond)
			{
				grid = rootDiamond.GetComponentInChildByPath<UIGrid>("List/Grid");
			}

			// 这里之前策划说要改为只显示前三名
			// 数据已经返回为固定三条数据
			for (int i = 0; i < msg.data.Length; i++)
			{
				ESTodayIncomePlayerData  t = msg.data[i];
				GameObject obj = NGUITools.AddChild(grid.gameObject, prefabItem);
				ItemESTodayIncomeList item = obj.GetComponent<ItemESTodayIncomeList>();

				item.Init(t);
			}
			// Reposition lays out the clones just added under the grid.
			grid.Reposition();
		}
	}

	void BtnToggleShow()
	{
		// 隐藏
		if (showing)
		{
			showing = false;
			// Both tweens take 0.5 seconds; the arrow turns to 180 degrees when the panel is shown
			// and back to 0 when hidden.
			TweenPosition.Begin(gameObject, 0.5f, tfPosHideing.localPosition);
			TweenRotation.Begin(arrow.gameObject, 0.5f, Quaternion.Euler(0, 0, 0));
		}
		else
		{
			// 展示
			showing = true;

			TweenPosition.Begin(gameObject, 0.5f, tfPosShowing.localPosition);
			TweenRotation.Begin(arrow.gameObject, 0.5f, Quaternion.Euler(0, 0, 180));

			// 如果此时没有列表数据则要求后台重新请求
			if ((curShowingType == EIncomeListType.Coin && msgCoin == null)
			|| (curShowingType == EIncomeListType.Diamond && msgDiamond == null))
			{
				new NetSendESGetTodayIncomeList(curShowingType);
			}
		}
	}
}
