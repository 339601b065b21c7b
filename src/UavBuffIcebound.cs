/*
 * Freeze buff that switches the target character's body and head materials to an ice shader with a
 * fixed tint and stops its Animator. The original intensity and main texture are saved in FxInit
 * and put back, with the diffuse shader, in FxOver.
 */
using UnityEngine;
using Combat;
using Combat.Controller;
using Combat.SkinMgr.Model;

/// <summary>
/// 无人机冰冻buff
/// </summary>
public class UavBuffIcebound : UavBuffBase
{
    public float Intensity;
    public Texture Texture;
    public CombatSkinPersonThird Person;
    public UavBuffIcebound()
        : base()
    {

    }
    /// <summary>
    /// Same takeover as the base, but it also carries over the saved material values, so the first
    /// freeze's original texture and intensity are the ones restored. A missing container finishes
    /// the buff, as in the base.
    /// </summary>
    protected override void SetContainer(int targetId)
    {
        UavBuffBase buff = ((Combat.Game.CombatModeAth)CombatManager.Inst.mode).BuffManager.GetBuffByType(targetId, (int)_type);
        Container = BasicController.Get(targetId);
        if (Container == null)
        {
            Finish();
            return;
        }
        if (buff != null)
        {
            BuffFxs = buff.BuffFxs;
            // The cast assumes that the buff found for this type is a UavBuffIcebound, which is
            // what UavBuffHelper creates for it.
            Person = (buff as UavBuffIcebound).Person;
            // Copying keeps the pre-freeze values. If the first freeze saved an intensity of 0.8
            // and set it to 1, a second freeze inherits 0.8, so the final restore returns 0.8
            // rather than 1.
            Texture = (buff as UavBuffIcebound).Texture;
            Intensity = (buff as UavBuffIcebound).Intensity;
            ((Combat.Game.CombatModeAth)CombatManager.Inst.mode).BuffManager.RemoveBuff(buff.ServerId);
        }
        else
        {
            FxInit();
        }
    }

    /// <summary>
    /// 播放特效
    /// </summary>
    public override void FxInit()
    {
        base.FxInit();

        Person = Container.notify.broadcastFun<MonoBehaviour>(21) as CombatSkinPersonThird;
        // The values are read before the shader changes; the head is later restored with the
        // body's saved values.
        Intensity = Person.sm.material.GetFloat("_Intensity");
        Texture = Person.sm.material.GetTexture("_MainTex");
        Person.sm.material.shader = ShaderManager.Inst.GetShaderByPath("SyroZa/BinFeng01");
        Person.sm.material.SetColor("_Color", new Color(0.2705882f,0.5686275f,0.7215686f));
        Person.sm.material.SetFloat("_Intensity",1);
        if (Person.headSm != null)
        {
            Person.headSm.material.shader = ShaderManager.Inst.GetShaderByPath("SyroZa/BinFeng01");
            Person.headSm.material.SetColor("_Color", new Color(0.2705882f, 0.5686275f, 0.7215686f));
            Person.headSm.material.SetFloat("_Intensity", 1);
        }
        // Disabling the Animator holds the character in its current pose while frozen.
        Person.GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// 停止特效
    /// </summary>
    public override void FxOver()
    {
        base.FxOver();
        // The guards cover the case where the target was missing and FxInit never ran, which
        // leaves Person null.
        if (Person != null && Person.sm != null && Person.sm.material != null)
        {
            Person.sm.material.shader = ShaderManager.Inst.GetShaderByPath("Welvera/Diffuse");
            Person.sm.material.SetFloat("_Intensity", Intensity);
            Person.sm.material.SetTexture("_MainTex", Texture);
            if (Person.headSm != null)
            {
                Person.headSm.material.shader = ShaderManager.Inst.GetShaderByPath("Welvera/Diffuse");
                Person.headSm.material.SetFloat("_Intensity", Intensity);
                Person.headSm.material.SetTexture("_MainTex", Texture);
            }
            Person.GetComponent<Animator>().enabled = true;
        }
    }
}
