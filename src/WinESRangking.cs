/*
 * Ranking window for an ES match. Start registers the broadcast listener, hides the row template,
 * shows the player's own row only when JudgePlayer mode is 0, and requests ranks for the current
 * fight's match id when fight data exists. The handler only stores the message; Update draws it on
 * the next frame and clears the field, so each message is drawn once.
 */
using UnityEngine;
using CSUI.Core;
using Broadcast;
using Combat.Data;

public class WinESRangking : UIBaseWindow {
	/// <summary>
	/// Its decimal string is the broadcast key for registering the listener.
	/// </summary>
	private const ushort ESportBattleRankMsg = 14054;

	public GameObject btnClose;
	public GameObject itemRank;

	public UIScrollView mScrollView;
	public UIGrid mUIGrid;
	
	public ESRankingItem myESRankingItem;
	/// <summary>
	/// Hands data from the network handler to Update; non-null means a message is waiting to be
	/// drawn.
	/// </summary>
	private MsgESBattleRank mMsgESBattleRank = null;
	
	public override void InitWindowOnAwake ()
	{
		this.windowID = HudType.WinESRangking;
		windowData.windowType = UIWindowType.PopUp;
		base.InitWindowOnAwake ();
		InitWindowCoreData ();
	}
	
	protected override void InitWindowCoreData ()
	{
		base.InitWindowCoreData();
		windowData.showMode = UIWindowShowMode.DoNothing;
	}
	void Start(){
		BroadcastMsg.Instance.AddListener<MsgBase>(ESportBattleRankMsg.ToString(), OnReceiveNetESBattleRank);

		itemRank.SetActive (false);
		
		if(JudgePlayer.Inst.mode == 0)
		{
			myESRankingItem.gameObject.SetActive(true);
		}
		else
		{
			myESRankingItem.gameObject.SetActive(false);
		}

		UIEventListener.Get (btnClose).onClick = OnCloseClick;
		if (GameProData.Inst ().DataManagerES.fightData != null) {
			new NetSendGetESBattleRank (GameProData.Inst ().DataManagerES.fightData.matchId);
		}
	}

	private void InitTest(){
		// Builds 30 fixed sample rows ranked 1 to 30 and an own row of rank 500 and score 100,
		// using the same display path as real data.
		ESBattleRankItem[] ranks = new ESBattleRankItem[30];
		for (int i = 0; i<30; i++) {
			ESBattleRankItem item = new ESBattleRankItem();
			item.id = 1;
			item.icon = 12010101;
			item.level = 10;
			item.viplevel = 1;
			item.rank = i+1;
			item.name = "name_"+i;
			item.score = 100;
			ranks[i] = item;
		}
		ShowMyRank (500, 100);
		ShowRankList (ranks);
	}

	void Update(){
		if (mMsgESBattleRank != null) {
			if(JudgePlayer.Inst.mode == 0)
			{
				ShowMyRank (mMsgESBattleRank.MyRank, mMsgESBattleRank.MyScore);
			}
			ShowRankList (mMsgESBattleRank.Ranks);
			mMsgESBattleRank = null;
		}
	}

	void OnReceiveNetESBattleRank(MsgBase arg1){
		MsgESBattleRank msg = arg1 as MsgESBattleRank;
		mMsgESBattleRank = msg;
	}
	
	/// <summary>
	/// Appends one activated clone per entry under the grid, because the template itself stays
	/// hidden.
	/// </summary>
	private void ShowRankList(ESBattleRankItem[] ranks){
		foreach (ESBattleRankItem item in ranks) {
			Transform go = GTool.CreateCloneItem(mUIGrid.transform, itemRank.transform);
			go.gameObject.SetActive(true);
			ESRankingItem rankItem = go.GetComponent<ESRankingItem>();
			rankItem.Config(item);
		}
		mUIGrid.repositionNow = true;
	}

	private void ShowMyRank(int rank, int score){
		// The own row combines the local player's profile with the rank and score passed in, and
		// its id is fixed at 1.
		BasePlayerInfo info = GameProData.Inst ().player.me;
		ESBattleRankItem item = new ESBattleRankItem ();
		item.id = 1;
		item.icon = info.icon;
		item.level = info.level;
		item.viplevel = info.vipLevel;
		item.rank = rank;
		item.name = info.playerName;
		item.score = score;
		if (myESRankingItem != null) {
			myESRankingItem.gameObject.SetActive (true);
			myESRankingItem.Config (item);		
		}
	}

	private void OnCloseClick (GameObject go)
	{
		CloseUI ();
	}
	
	public void CloseUI(){
		UIManager.GetInstance().HideWindow(windowID);
	}
}
