/*
 * Fills the channel selection panel. On Start it clones one ChannelItem row per entry of the
 * shared channel list into a grid and slides the rows up into view, while InitPlayerInfo and Reset
 * show the local player's name, experience bar and current and next rank. Each ChannelItem keeps
 * its ChannelData and derives a load state from its room counts. On click it either shows a level
 * tip, or joins a Photon lobby named after the channel and opens the room window. InitData must
 * run on a row before it is clicked, because the lobby name it stores is read on click.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 频道选择面板管理
/// </summary>
public class ChannelChangeManager : BaseWin
{

    public UILabel nameLabel;
    public UILabel fightTeamNameLabel;
    public UILabel killCountLabel;
    public UILabel deadCountLabel;
    public UILabel headshotLabel;
    public UILabel honorLabel;    //荣誉勋章
    public UILabel winCountLabel;
    public UILabel loseCountLabel;
    public UILabel fleeCountLabel;

    public UISlider rankExpBar;
    public UISprite curRankSp;
    public UISprite nextRankSp;
    public UILabel curRankName;
    public UILabel nextRankName;

    public Transform cloneChannelItem;
    public UIGrid uigrid;
    public UILabel expLab;
    private bool isSettingEnd = true;
    void Start()
    {
        Init();   
    }

    private void Init()
    {
        this.InitChannelList(GameProData.Inst().channelListData);
    }

    public void InitPlayerInfo()
    {
        BasePlayerInfo entity = GameProData.Inst().player.me;

        // Reset fills the name, the exp text and the bar first. The rank icons below come from the
        // level table for the current level and the next one, so a player at level 7 sees the
        // entries for 7 and 8.
        this.Reset(entity);

        int level = entity.level;
        int rankCount = entity.militaryRankCount;

        Levelup curLevel = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(level);
        Levelup nextLevel = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(level + 1);

        // The atlas is assigned before spriteName so that the name is resolved against the atlas
        // chosen for that icon.
        curRankSp.atlas = UITools.UpdateAtlas(curLevel.icon);
        curRankSp.spriteName = curLevel.icon;

        nextRankSp.atlas = UITools.UpdateAtlas(nextLevel.icon);
        nextRankSp.spriteName = nextLevel.icon;
        curRankName.text = curLevel.name;
        nextRankName.text = nextLevel.name;
    }

    /// <summary>
    /// Clones one row per channel under the grid, skipping null entries and channel 10. Each clone
    /// is named by its list index i, so skipped entries leave gaps in the names, for example rows
    /// 0, 1 and 3.
    /// </summary>
    public void InitChannelList(List<ChannelData> channelList)
    {
        // A null list leaves the grid empty and sets no reposition handler.
        if (channelList == null) return;
        Transform item = null;
        ChannelData data = null;
        ChannelItem channelItem = null;
        int count = channelList.Count;
        for (int i = 0; i < count; i++)
        {
            if (i >= count) return;
            data = channelList[i];
            if (data == null || data.channelId == 10) continue;//移出房间分组选项
            item = GTool.CreateCloneItem(uigrid.transform, cloneChannelItem);
            channelItem = item.gameObject.GetComponent<ChannelItem>();
            item.gameObject.name = i.ToString();
            channelItem.InitData(data);
        }
        uigrid.enabled = true;
        // The grid is placed low, and every child is then lifted 473 units by its tween, which
        // produces the slide-in.
        uigrid.transform.localPosition = new Vector3(-477, -350, 0);
        // Runs whenever the grid repositions. It re-activates every child and adds a fresh
        // TweenPosition from its laid-out position to 473 units higher. Starts are staggered 0.1 s
        // apart and each move lasts 0.2 s, so with 5 rows the last starts at 0.4 s and ends at 0.6
        // s.
        uigrid.onReposition = () =>
        {
            float delay = 0f;
            for (int i = 0; i < uigrid.transform.childCount; i++)
            {
                GameObject child = uigrid.transform.GetChild(i).gameObject;
                child.SetActive(true);
                TweenPosition twPos = child.AddComponent<TweenPosition>();
                twPos.to = child.transform.localPosition + new Vector3(0, 473, 0);
                twPos.from = child.transform.localPosition ;
                twPos.delay = delay;
                delay += 0.1f;
                twPos.duration = 0.2f;
                twPos.animationCurve = null;
                twPos.method = UITweener.Method.EaseInOut;
            }
        };
    }

    /// <summary>
    /// Coroutine that replays the entry. After 0.2 s it hides all rows, puts the grid back at the
    /// origin and re-enables it, then shows each row with a tween rising from 800 units below its
    /// current local position, staggered 0.1 s per row. It only runs when started with
    /// StartCoroutine.
    /// </summary>
    public IEnumerator<WaitForSeconds> SetAnimation()
    {
      
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < uigrid.transform.childCount; i++)
        {
            uigrid.transform.GetChild(i).gameObject.SetActive(false);
        }
        uigrid.transform.localPosition = Vector3.zero;
        uigrid.enabled = true;
        float delay = 0f;
        for (int i = 0; i < uigrid.transform.childCount; i++)
        {
            GameObject child = uigrid.transform.GetChild(i).gameObject;
            child.SetActive(true);
            TweenPosition twPos = child.AddComponent<TweenPosition>();
            twPos.to = child.transform.localPosition;
            twPos.from = child.transform.localPosition - new Vector3(0, 800, 0);
            twPos.delay = delay;
            delay += 0.1f;
        }
    }

    /// <summary>
    /// Shows the name plus title and the experience toward the current level's needexp. The me
    /// argument supplies only the name; exp and level are read from GameProData.
    /// </summary>
    public void Reset(BasePlayerInfo me)
    {
        PlayerGameInfo info = GameProData.Inst().player.me.MyGameInfo[1];

        nameLabel.text = me.playerName + "  " + me.userTitle;

        int maxCount = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level).needexp;

        expLab.text = GameProData.Inst().player.me.exp + "/" + maxCount;
        // The 1.0f factor makes the division floating point: 300 exp of 1200 gives 0.25, whereas
        // integer division would give 0 for any exp below needexp.
        rankExpBar.value = ((1.0f * GameProData.Inst().player.me.exp) / maxCount);
    }
}

/// <summary>
/// One row of the channel list: it displays a channel's name, level range, room load and state, and
/// acts on clicks.
/// </summary>
public class ChannelItem : MonoBehaviour
{
    public UILabel channelName;
    public UILabel channelLevel;
    public UILabel serverState;                           //服务器状态文字
    public UISprite serverStateIcon;                     //服务器状态图标
    public ProgressBarManager onLineNum;                             //在线人数
   
    private ChannelData _channelData;
    void Start()
    {

    }
    void OnClick()
    {
		// A click is allowed only when the player's level lies within minLevel to maxLevel
		// inclusive. With a range of 10 to 30, level 9 gets the minimum-level tip, level 31 the
		// maximum-level tip, and 10 or 30 joins.
		int level = GameProData.Inst().player.me.level;
        string str = string.Empty;
        if (level < _channelData.minLevel)
        {
            str = string.Format(LanguageManager.GetText(LanguageKey.ROLE_CHANNEL_ERROR_1), _channelData.minLevel.ToString());
        }
        else if (level > _channelData.maxLevel)
        {
            str = string.Format(LanguageManager.GetText(LanguageKey.ROLE_CHANNEL_ERROR_0), _channelData.maxLevel.ToString());
        }
        else
        {
            // JoinLobby uses the channel name, and JoinRoom records the channel as the current
            // selection before opening the room window.
            JoinLobby();
            JoinRoom();
            return;
        }
        TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { str });
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitData(ChannelData data)
    {
        // Stores the data, then splits the configured name at the first full-width opening
        // parenthesis. The part before it becomes the channel name; the rest, parenthesis
        // included, becomes the level text wrapped in an NGUI color tag. Without that parenthesis
        // IndexOf returns -1 and Substring(0, -1) throws ArgumentOutOfRangeException.
        _channelData = data;
        Channel conf = XmlsManager.Inst.channel.GetChannelXDataById(data.channelId);
        // If the channel id is missing from the channel table, a localized test-channel name is
        // used instead.
        string str = conf != null ? conf.name : LanguageManager.GetText(LanguageKey.GAME_TIP_TESTCHANNEL);

		int splitIndex = str.IndexOf('（');
		string channelStr = str.Substring(0, splitIndex);
		string levelStr = str.Substring(splitIndex);

		channelName.text = channelStr;
		channelLevel.text = "[00FFFF]" + levelStr + "[-]";

        // The full configured name, not only the part before the parenthesis, is kept because
        // JoinLobby uses it as the lobby name.
        _channelData.channelName = str;

        // A count of 0 is raised to 1 on the passed ChannelData itself, so this row never shows an
        // empty channel. With roomNum 40 this gives 1/40, which is 2.5 percent and state 1.
        data.curRoomCount = data.curRoomCount == 0 ? 1 : data.curRoomCount;

        onLineNum.ProgressValue = data.roomNum;
        onLineNum.curProgress = data.curRoomCount;

        onLineNum.setBarValue();

        // The cast to float keeps the fraction, so 30 of 40 rooms is 75 percent, which maps to
        // state 2. A roomNum of 0 gives an infinite ratio, which falls into state 3.
        int state = this.GetServerState((((float)data.curRoomCount / data.roomNum) * 100f));
        if (state == 1)
        {
            this.serverState.text = NormalChannelConst.ChannelUnblocked;
            this.serverStateIcon.spriteName = "comm_1_icon_state_fluency";
        }
        else if (state == 2)
        {
            this.serverState.text = NormalChannelConst.ChannelBusy;
            this.serverStateIcon.spriteName = "comm_1_icon_state_busy";
        }
        else if (state == 3)
        {
            this.serverState.text = NormalChannelConst.ChannelFullHouse;
            this.serverStateIcon.spriteName = "comm_1_icon_state_full";
        }
        else if (state == 4)
        {
            this.serverState.text = NormalChannelConst.ChannelClose;
            this.serverStateIcon.spriteName = "comm_1_icon_state_maintence";
        }
    }

    #region "Room function"

    private void JoinLobby()
    {
        // Joins a default-type Photon lobby named after the channel's full name, so rooms are
        // grouped per channel.
        TypedLobby createRoomLobby = new TypedLobby(_channelData.channelName, LobbyType.Default);
        PhotonNetwork.JoinLobby(createRoomLobby);
    }

    private void JoinRoom()
    {
        GameProData.Inst().curSelectChannel = _channelData;
        HudManager.Instance.OpenHud(HudType.winRoom, HudLoadType.Loader, true, false);
    }
	
	/**
	 * 判断服务器状态
	 */
	private int GetServerState(float value )
	{
		// Maps a load percentage to a state: below 50 is 1, from 50 up to but not including 80 is
		// 2, and 80 and above is 3. The checks run in that order and the first match wins.
		int state = 0;
		//小于50% 的时候...流畅
		if (value < 50f)
		{
			state = 1;
		}
		//小于80% 的时候...繁忙
		else if (value >= 50f && value < 80f)
		{
			state = 2;
		}
		//大于80的时候...爆满
		else if (value >= 80f)
		{
			state = 3;
		}
		//已经关闭的服务器
		else if (value < 0f)
		{
			state = 4;
		}
		
		return state;
	}

    #endregion
}
