/*
 * Holds shared enums and static values for the fight UI: bomb-button states, player fight and
 * result-screen states, team numbers, prompt kinds and two integer timings.
 */
using UnityEngine;

public class GameFightUiEmnu
{

	public enum FixingBombButtonStat //置顶按钮的状态
	{
		NONE,
		INSTAL,
		INSTALED,
		INSTALING,
		DEMOLITION,
		DEMOLITIONED,
		BULLET,//子弹点击
		ACTION,//安装或者拆除状态
	}

			public enum PlayerFightStat
	{
		Stat_None,
		Stat_Init,
		Stat_FightReady_First,		
		Stat_WaitForOther,
		
		Stat_Fight_Start,
		Stat_Player_Dead,
		
		Stat_Player_For_Observe,
		      Stat_Resurrection,
		Stat_Win_Setting,
		Stat_Win_DataStatistical,
		Stat_Win_FightInfo,
		Stat_Win_FightReward,
		Stat_Win_Defult,
		Stat_Round_Over,		
		
		Stat_Guide,
		Stat_Fight_Tip_Win,//胜利提示
	
	}

    /// <summary>
    /// Explicit values fix the integer each team converts to, so casts to and from int stay stable
    /// if entries are reordered.
    /// </summary>
    public enum PlayerTeamEnum
    {
        Player_Human = 0,
        Player_Zombies = 1,
        Player_MonKiller = 2,
    }
    public enum PromptType
    {
        None,
        PromptType_WillAppearZombiesMother,	//即将召唤终极BOSS
        PromptType_YouAreZombiesMother,		//你成为终极BOSS
        PromptType_ZombiesMotherAppear,		//终极BOSS已召唤
        PromptType_YouAreZombies,			//你成为了感染者
    PromptType_YouAreTheLastHuman,
    }

	/// <summary>
	/// Public static and not readonly, so any code can change these values at runtime.
	/// </summary>
	public static int WillAppearZombiesMotherTime = 15;
	public static int ZombiesDegultTime = 2;
}
