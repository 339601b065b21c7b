/*
 * Kill-count mission condition. It counts KillMonster broadcasts and mirrors the count to the
 * round and the UI. It completes once the target count is reached while the main role is alive,
 * and fails when the main role dies.
 */
using UnityEngine;
using Broadcast;
using Combat.Controller;

public class KillNmumCon : MissionConBase
{
    private int _missionNum = 0;

    private int _curKillNum = 0;

    public override void Init(Pvemissioncomp missionData)
    {
        base.Init(missionData);
        this._missionNum = _missionData.conditionParam1;
        ((PhotonTool.pvp.uimode as UIFightModePve)).SetKillCon(_missionNum);
        BroadcastMsg.Instance.AddListener(ConditionMsg.KillMonster.ToString(), AddKillNum);
    }

    public override void Update()
    {
        base.Update();
    }

    protected override void CheckCondition()
    {
        base.CheckCondition();

        // Checked every frame while the mission runs. For example, with a target of 10 the tenth
        // kill completes the mission unless the main role is already dead.
        if (_curKillNum >= _missionNum && !PveAIManager.Instance.MainRole.IsDie())
        {
            MissionComplete();
        }
        else if (PveAIManager.Instance.MainRole.IsDie())
        {
            MissionFailed();
        }
    }

    protected override void MissionComplete()
    {
        base.MissionComplete();
      
    }

    void AddKillNum()
    {
        _curKillNum++;
        PhotonTool.round.aTeamNum = _curKillNum;
        EventNotify.Broadcastmsg((int)ENotifyIndex.OnAddKillNum);
    }

    public override void Destroy()
    {
        base.Destroy();
        // Releases the listener so kills after the mission no longer count.
        BroadcastMsg.Instance.ReleaseListener(ConditionMsg.KillMonster.ToString(), AddKillNum);
    }
}
