/*
 * Mission condition that completes when the living main role comes within 3 units of _pos. _pos is
 * the world origin, marked by a pooled effect.
 */
using UnityEngine;

public class ReachPosCon : MissionConBase
{
    Vector3 _pos;
    float _dis;
    float _checkDis = 3;
    public override void Init(Pvemissioncomp missionData)
    {
        base.Init(missionData);
        _pos = Vector3.zero;
        FxInit();

    }
    protected override void CheckCondition()
    {
        base.CheckCondition();
        // A missing or dead main role skips the distance check for that call.
        if (PveAIManager.Instance.MainRole != null && !PveAIManager.Instance.MainRole.IsDie())
        {
            _dis = Vector3.Distance(_pos, PveAIManager.Instance.MainRole.transform.position);
            if (_dis <= _checkDis)
            {
                MissionComplete();
            }
        }

    }

    private void FxInit()
    {
        var smoke = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "daodaguangquan", _pos, Quaternion.identity);


    }
}
