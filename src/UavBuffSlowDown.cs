/*
 * Slows the target character's animation while the buff is active and restores normal speed on
 * Finish.
 */
using UnityEngine;
using Combat.Controller;
using Combat.SkinMgr.Model;
using NewAnimBlend;

/// <summary>
/// 无人机减速buff
/// </summary>
public class UavBuffSlowDown : UavBuffBase
{
    CombatSkinPersonThird _person;
    public UavBuffSlowDown()
        : base()
    {

    }

    public override void Init(int id, Uavbuffdata buff, object obj, bool isMonster = false)
    {
        base.Init(id, buff, obj,isMonster);
        if (Container == null)
        {
            return;
        }
        _person = Container.notify.broadcastFun<MonoBehaviour>(21) as CombatSkinPersonThird;
        // buffValue is in thousandths: 300 gives a speed of 1 - 0.3 = 0.7.
        _person.GetComponent<ThirdAnimMangerBlend>().SetSpeedParam(1 - BuffData.buffValue * 0.001f);
    }

    public override void Finish()
    {
        base.Finish();
        // _person is null when the target was missing, and then nothing is reset.
        if (_person != null)
        {
            _person.GetComponent<ThirdAnimMangerBlend>().SetSpeedParam(1);
        }
    }

}
