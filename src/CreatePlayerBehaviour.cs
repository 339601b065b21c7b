/*
 * Builds fight data for the local player with owner -1 on TeamA. It copies the player ID and skin
 * from the profile, zeroes the stats and sets 1000 current hp in normal VR mode. It registers this
 * data, then broadcasts the whole GuideConfig as GUIDE_CREATE_PLAYER.
 */
using Broadcast;
using Fighting;
using UnityEngine;

public class CreatePlayerBehaviour : GuideBehaviourBase
{
    public CreatePlayerBehaviour(GuideConfig data)
        : base(data)
    {

    }

    public override void OnBehaviour()
    {
        base.OnBehaviour();

        FightPlayerData data = new FightPlayerData();
        data.ownerID = -1;
        data.team = FightTeam.TeamA;
        data.playerName = string.Empty;
        data.playerID = GameProData.Inst().player.me.playerID;
        data.skinID = GameProData.Inst().player.me.modelId;
        data.killNum = 0;
        data.deaths = 0;
        data.score = 0;
        data.curHp = 1000;
        data.rank = 0;
        data.vrmode = EVRMode.Normal;
        data.icon = 0;

        FightPlayerDataManager.Inst.AddPlayerData(data);


        // Registration happens first, so the entry is already in FightPlayerDataManager when this
        // message goes out.
        BroadcastMsg.Instance.Broadcast<GuideConfig>(GUIDE_MSG.GUIDE_CREATE_PLAYER.ToString(), _data);
    }
}
