/*
 * Base mission condition. Update checks it only while the mission state is MSBegin, and completion
 * or failure is reported to the mission manager at most once.
 */
using UnityEngine;

public class MissionConBase 
{
    protected Pvemissioncomp _missionData;

    private bool _finish = false;

    public virtual void Init(Pvemissioncomp missionData)
    {
        _missionData = missionData;
        _finish = false;
    }

    public virtual void Update()
    {
        if (PveMissionManager.Instance.State == MissionState.MSBegin)
        {
            CheckCondition();
        }
    }

    protected virtual void CheckCondition()
    {
    }

    protected virtual void MissionComplete()
    {
        // Completion and failure share _finish, so only the first of either reaches the manager.
        if (!_finish)
        {
            PveMissionManager.Instance.BeginMission();
        }
        _finish = true;
    }

    protected virtual void MissionFailed()
    {
        if (!_finish)
        {
            PveMissionManager.Instance.AccountResult(false);
        }
        _finish = true;
    }

    public virtual void Destroy()
    {
    }
}
