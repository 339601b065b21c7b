/*
 * Survival condition. Each check adds frame time, and the mission completes once conditionParam1
 * seconds have passed with the main role alive. It fails whenever the main role is dead.
 */
using UnityEngine;

public class TimeUpCon : MissionConBase
{
    int _totalTime;
    float _curTime;
    public override void Init(Pvemissioncomp missionData)
    {
        base.Init(missionData);
        _curTime = 0;
        _totalTime = missionData.conditionParam1;
        // The same total is pushed to the round time, so the round clock shows the survival
        // length.
        PhotonTool.round.roundTime = _totalTime;
    }

    public override void Update()
    {
        base.Update();
    }

    protected override void CheckCondition()
    {
        base.CheckCondition();
        // This assumes one check per frame. For example, with a total of 60 it completes on the
        // first check at or past 60 seconds while the main role is alive.
        _curTime += Time.deltaTime;
        if (_curTime >= _totalTime && !PveAIManager.Instance.MainRole.IsDie())
        {
            MissionComplete();
        }
        else if(PveAIManager.Instance.MainRole.IsDie())
        {
            MissionFailed();
        }
    }

    protected override void MissionComplete()
    {
        base.MissionComplete();
     
    }
}
