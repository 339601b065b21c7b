/*
 * Runs a team-less fight mode in which every player is placed in FightTeam.None and score moves
 * from victim to killer on each kill. Enter-battle records of 12 slots fill FightPlayerDataManager
 * and add each player's kills into killTotalCount. CheckSocre reads that count to double the stake
 * of the first kill. Death and respawn follow the ready-window cycle: a death opens the window,
 * and each later close respawns through the base. Round-end packets are not processed.
 */
using UnityEngine;

using Fighting;

/// <summary>
/// 准兄弟模式只有死亡次数和生存次数
/// </summary>
public class ModePerson : BasicModelControl, Interface.Fight.IBasicModel
{
    public ModePerson()
    {
        PhotonTool.lastRoomData.ModeType = FightModeType.Prs;
    }

    /// <summary>
    /// The running kill total for the room: the sum of kills from enter-battle records plus one per
    /// scored death. While it is 0, the next death's penalty is doubled.
    /// </summary>
    public int killTotalCount;
    /// <summary>
    /// The base penalty a victim loses and the killer gains, before the headshot bonus and the
    /// first-kill doubling.
    /// </summary>
    public static int mBaseScore = 100;

    bool isReStart = false;

    public override void AddEvent()
    {
        base.AddEvent();
    }

    /// <summary>
    /// No mode-specific keys are handled, so every key goes to the base handler.
    /// </summary>
    public override void CheckEventForLuaByte(byte key, object[] data)
    {
        byte luaevent = key;

        switch (luaevent)
        {

            default:

                base.CheckEventForLuaByte(key, data);
                break;
        }
    }

	
	/// <summary>
	/// Same layout as the gun mode but with 12 slots per record and no weapon slots. The team slot
	/// is read, but every player, the local one included, is assigned FightTeam.None.
	/// </summary>
	public override void Recevie_EnterBattle(object[] data)
	{
		if(data == null)
            return;

		bool isGetMyTeam = false;

        // The stride is 12, so a 24-element array is read as records at i = 0 and i = 12.
        for (int i = 0; i < data.Length; i += 12)
        {
            int playerID = (data[i] != null) ? (int)data[i] : -1;

            if (playerID != -1)
            {
                int team = (data[i + 1] != null) ? (int)data[i + 1] : 1;
                string name = (data[i + 2] != null) ? data[i + 2].ToString() : null;
                int classify = (data[i + 3] == null) ? -1 : (int)data[i + 3];
                int killNum = (data[i + 4] != null) ? (int)data[i + 4] : -1;
                int deaths = (data[i + 5] != null) ? (int)data[i + 5] : -1;
                int score = (data[i + 6] != null) ? (int)data[i + 6] : -1;
                int curHp = (data[i + 7] != null) ? (int)data[i + 7] : -1;
                int rank = (data[i + 8] != null) ? (int)data[i + 8] : 0;
                byte vrmode = (data[i + 9] != null) ? (byte)data[i + 9] : (byte)0;
                int icon = (data[i + 10] != null) ? (int)data[i + 10] : 0;
                int headshot = (data[i + 11] != null) ? (int)data[i + 11] : 0;

                FightTeam ftam = FightTeam.None;
                if (playerID == PhotonNetwork.player.ID)
                {
                    PhotonTool.round.selfTeam = ftam;
                    isGetMyTeam = true;
                }

                SetFightPlayerData(playerID, ftam, name, classify, icon);

                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).killNum = killNum;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).deaths = deaths;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).survive = deaths;
                // Score is seeded from the score field.
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).score = score;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).curHp = curHp;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).rank = rank;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).vrmode = vrmode > 0 ? EVRMode.VRCardboard : EVRMode.Normal;
                Fighting.FightPlayerDataManager.Inst.GetPlayer(playerID).icon = icon;
                
                // Event "89" passes each player's id and current hp to its listeners.
                FightEventManager.Instance.DispatchEvent("89", new object[] { playerID, curHp });

                // killNum may be the -1 default when its slot was null, and that value is still
                // added to the total.
                killTotalCount += killNum;

            }
		}
		
		if(isGetMyTeam)
        {
			EventNotify.Broadcastmsg(Message.UI_PVP_EntyenBattle);

            Send_Ready();
		}
	}


    //准兄弟模式记录总杀敌数
    public override void CheckSocre(object[] data)
    {
        // The payload holds a weapon-clear flag, a headshot flag, the killer id and the victim id.
        // The victim's death count rises and a penalty is taken from their score. The same amount
        // is then added to the killer's score.
        bool isClearWeapon = (bool)data[0];
        bool isHeadshot = (bool)data[1];
        int killer = (int)data[2];
        int playerId = (int)data[3];

        int deathScore = 0;
        PhotonPlayer selfPlayer = SearchPlayer(playerId);
        if (selfPlayer != null)
        {
            FightPlayerData selfData = FightPlayerDataManager.Inst.GetPlayer(playerId);
            if (selfData != null)
            {
                selfData.deaths++;

                //扣较自己的分
                if (isHeadshot)
                {
                    // A headshot adds 10 percent: 100 × 1.1 truncates to 110.
                    deathScore = (int)(mBaseScore * 1.1f);
                }
                else
                {
                    deathScore = mBaseScore;
                }

                //连双倍
                if (killTotalCount == 0)
                {
                    // On the first kill of the room the stake doubles, e.g. 100 becomes 200 and a
                    // headshot's 110 becomes 220.
                    deathScore *= 2;
                }

                // The penalty is capped at the victim's current score, so a victim with 50 points
                // loses 50 and the killer gains 50 instead of 100.
                if (selfData.score < deathScore)
                {
                    deathScore = selfData.score;
                }

                selfData.score -= deathScore;

                if (playerId == PhotonNetwork.player.ID)
                {
                    EventNotify.Broadcastmsg(Message.UI_PVP_SelfScoreNotify, selfData.score);
                }

                //杀敌数只加一次
                killTotalCount++;
            }
        }

        //增加杀手自己的
        selfPlayer = SearchPlayer(killer);
        // If the victim was not found, deathScore stays 0, so the killer still gains the kill
        // counts but no points.
        if (selfPlayer != null)
        {
            FightPlayerData selfData = FightPlayerDataManager.Inst.GetPlayer(killer);
            if (selfData != null)
            {
                // Both the streak counter and the total kill count rise by one per kill.
                selfData.keepKillNum++;
                selfData.killNum++;

                //增加击杀者的分
                selfData.score += deathScore;

                if (killer == PhotonNetwork.player.ID)
                {
                    EventNotify.Broadcastmsg(Message.UI_PVP_SelfScoreNotify, selfData.score);
                }
            }
        }

        // The ACE ranking is rebroadcast after every scored kill, whether or not either player was
        // found.
        EventNotify.Broadcastmsg(Message.UI_PVP_ACERANK_NOTIFY, NewRoom.RoomManager.Inst.GetPlayerACERank());
    }

    /// <summary>
    /// Same death handling as the other modes. Unless the match has ended, fire and movement are
    /// locked and the ready window opens with argument 10.
    /// </summary>
    public override void OnSelfDieComplete()
    {
        dataFightRoom.isSelfReborn = false;
        dataFightRoom.isShowUITimeDown = false;
        GameStaticData.isShowWaittingOther = false;

        //切换本地视角
        GameStaticData.IsLocal = true;

        if (PhotonTool.roundState != RoundState.TotalEnded)
        {
            ChangeFireMove(false, false);

            //切换本地视角
            GameStaticData.IsLocal = true;

            OnShowReadyWin(new object[] { 10 });
        }
    }

    /// <summary>
    /// The first close of the ready window runs the base start path. Later closes respawn the
    /// player and unlock fire and movement. The round wait timer starts only while Playing.
    /// </summary>
    public override void OnShowReadyWinEnd()
    {
        if (isReStart == false)
        {
            base.OnShowReadyWinEnd();//默认第一次进入游戏开始调用

            isReStart = true;
        }
        else
        {
            OnSelfReborn();
            ChangeFireMove(true, true);
            ChangeSpawnedLocking(true);
        }

        if (PhotonTool.roundState == RoundState.Playing)
        {
            WaitCountTimeFinish();
        }
    }

    /// <summary>
    /// Unlike the gun mode, no weapons are cleared or re-added here, so the base respawn decides
    /// the loadout.
    /// </summary>
    public override void OnSelfReborn()
    {
        base.OnSelfReborn();
    }


    /// <summary>
    /// 切换本地玩家队伍
    /// </summary>
    /// <param name="data"></param>
    public override void OnSetTeam(object[] data)
    {
        // The payload holds the local id, a switch flag, a state byte, the round time and the two
        // team counts. It is applied only when the id matches the local player.
        int localId = (int)data[0];
        bool isSw = (bool)data[1];
        byte state = (byte)data[2];
        int roundTime = (int)data[3];

        int team1Num = (int)data[4];
        int team2Num = (int)data[5];

        //车队赛没有服务器强制切队
        if (localId == PhotonNetwork.player.ID)
        {
            PhotonTool.roundState = (RoundState)state;
            PhotonTool.round.aTeamNum = team1Num;
            PhotonTool.round.bTeamNum = team2Num;
            PhotonTool.round.roundTime = roundTime;

            // FirstKill is true only when both team counts are zero.
            PhotonTool.round.FirstKill = (team1Num > 0 || team2Num > 0 ? false : true);
      
            // If the round is already Playing, the countdown starts from the received time and the
            // ready window opens at once.
            if (PhotonTool.roundState == RoundState.Playing)
            {
                StartCountDownRoundTime(roundTime);
                OnShowReadyWin(new object[] { 10 });//进入准备界面
            }

            EventNotify.Broadcastmsg(Message.UI_PVP_Swich_Team);

            //拉取游戏回放
            Send_GetRpcCache();
        }
    }

    /// <summary>
    /// The body is empty, so round-end data is dropped and neither RoundEnd nor the score display
    /// is triggered from here.
    /// </summary>
    public override void OnRoundEnd(object[] data)
    {
       
    }

	/// <summary>
	/// The base handler runs first, then the UI receives the raw data and GameStaticData.PVPIsWin.
	/// </summary>
	public override void OnTotalRoundEnd(object[] data)
	{
		base.OnTotalRoundEnd(data);
		EventNotify.Broadcastmsg(Message.UI_PVP_GAME_TotalEnd,data,GameStaticData.PVPIsWin);
	}
}
