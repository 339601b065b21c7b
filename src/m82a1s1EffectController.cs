/*
 * Overrides Fire as a no-op, so ordinary fire events show nothing. The base fire effect plays only
 * from FireOut animation events carrying 202, which also play the cool sound. GetOtherEffect
 * points fire1Effect at the elem with the fire-effect name.
 */
using UnityEngine;

public class m82a1s1EffectController : WeaponEffectManager
{
    private float time = 0;
    float intervalTime = 3;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Registered on Combat.CombatTool.first here and released from the same object in
        // OnDisable.
        Combat.CombatTool.first.notify.add<int>((ushort)Combat.Define.AniEventTypeNew.FireOut, this.FireOut);
    }
    protected override void OnDisable()
    {
        base.OnDisable();
        Combat.CombatTool.first.notify.release<int>((ushort)Combat.Define.AniEventTypeNew.FireOut, this.FireOut);
    }

    protected void FireOut(int num)
    {
        if (num==202)
        {
            time = 0;
            base.Fire(num);
            CombatAudio.Inst.Play(SoundType.Self, "m82a1s1_cool");
        }
    }
	protected override void Fire(int num){}

	protected override void GetOtherEffect()
	{
		base.GetOtherEffect();
		foreach (Elem item in elems)
		{
			if(item.root.name.Equals("eff_m82a1s1_1_f"))
			{
                fire1Effect= item.root.gameObject;
				break;
			}
		}
	}
}
