/*
 * Fades a ghost look on a character. InitColor gathers the materials of child renderers and the
 * particle systems, then switches every gathered material to the "Custom/Ghost" shader. Each frame
 * one shared alpha is written to material _Color and to particle start colours. While idle and
 * once cdTime has run out, alpha falls at 0.5 per second to 0, or to alphaMin in first person.
 * When not idle, cdTime reloads to 1 second and alpha climbs back to alphaMax.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 残影，用在角色上面
/// 英雄，枪，附加物，技能
/// </summary>
[ExecuteInEditMode]
public class Ghost : MonoBehaviour
{
    private const float cdTimeMax = 1f;
    private const float alphaMax = 0.25f;
    private const float alphaMin = 0.1f;

    /// <summary>
    /// Reading renderer.material gives each renderer its own material instance, so the shader swaps
    /// below affect only this object.
    /// </summary>
    List<Material> mats = new List<Material>();
    List<ParticleSystem> particles = new List<ParticleSystem>();
    public Shader curShader;

    bool isIdle = true;//是否放置

    bool isFirstPerson = false;
    float cdTime;
    float alpha;

    // Use this for initialization
    void Start()
    {
        InitColor();
    }
    public void InitColor()
    {
        mats.Clear();
        particles.Clear();

        curShader = Shader.Find("Custom/Ghost");
        // 所有英雄外观身体材质
        SkinnedMeshRenderer[] listskinnedMeshRenders = base.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (Renderer render in listskinnedMeshRenders)
        {
            Material m = render.material;
            mats.Add(m);
        }
        MeshRenderer[] listMeshRenders = base.gameObject.GetComponentsInChildren<MeshRenderer>();
        foreach (Renderer render in listMeshRenders)
        {
            // Materials whose shader name contains "Energy Ball+100" are not gathered, so they
            // keep their shader and never fade; only their _Lighten is set to 0.
            if (render.material.shader.name.Contains("Energy Ball+100"))
                render.material.SetFloat("_Lighten", 0);
            else
            {
                Material m = render.material;
                mats.Add(m);
            }
        }
        MeshRenderer []componentMeshRenders = base.gameObject.GetComponents<MeshRenderer>();
        foreach(Renderer comp in componentMeshRenders)
        {
            Material m = comp.material;
            mats.Add(m);
        }
        // 所有特效材质
        ParticleSystem[] pts = base.gameObject.GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem pt in pts)
        {
            particles.Add(pt);
        }

        isIdle = true;
        // Starting at alphaMax makes the ghost fully visible until Update begins fading it.
        alpha = alphaMax;
        SetColorAlpha(alpha);

    }
    private void SetColorAlpha(float alpha)
    {
        foreach (Material pm in mats)
        {
            pm.shader = curShader;
            // _Color is replaced with white at the given alpha, so any earlier tint on these
            // materials is lost.
            pm.SetColor("_Color", new Color(1, 1, 1, alpha));
        }
        foreach (ParticleSystem pt in particles)
        {
            // Only the alpha of each particle start colour changes; its RGB is kept.
            pt.startColor = new Color(pt.startColor.r, pt.startColor.g, pt.startColor.b, alpha);
        }
    }

    public static Ghost Get(GameObject go)
    {
        Ghost ghost = go.GetComponent<Ghost>();
        if (ghost == null)
        {
            ghost = go.AddComponent<Ghost>();
        }

        return ghost;
    }
    /// <summary>
    /// 放置或者收起
    /// </summary>
    /// <param name="state"></param>
    /// <param name="isfirst">false:第3人称摄像机非解锁模式下时隐时出；
    /// true:第3人称摄像机解锁模式下+第1人称摄像机时不会消失，只会变透明90%*/</param>
    public void SetIdleState(bool state,bool isfirst)
    {
        // true lets the countdown and fade run, false keeps the ghost at alphaMax; isfirst picks
        // alphaMin instead of 0 as the lowest alpha.
        isIdle = state;
        isFirstPerson = isfirst;
    }

    // Update is called once per frame
    void Update()
    {
        if (isIdle)
        {
            // cdTime starts at 0, so an idle ghost that has never been set non-idle begins fading
            // on its first frame.
            cdTime -= Time.deltaTime;
            if (cdTime < 0)
            {
                if (isFirstPerson)
                {
                    // Example: at 60 fps alpha drops about 0.0083 per frame, so going from 0.25 to
                    // 0.1 takes about 0.3 s and reaching 0 takes about 0.5 s.
                    if (alpha > alphaMin)
                        alpha -= 0.5f * Time.deltaTime;
                    else
                        alpha = alphaMin;
                }
                else
                {
                    if (alpha > 0)
                        alpha -= 0.5f * Time.deltaTime;
                    else
                        alpha = 0;
                }
            }
            // After a non-idle period reloads cdTime, an idle ghost stays at or rises toward
            // alphaMax for up to 1 second before fading again.
            if (cdTime > 0)
            {
                if (alpha < alphaMax)
                    alpha += 0.5f * Time.deltaTime;
                else
                    alpha = alphaMax;
            }
        }
        else
        {
            cdTime = cdTimeMax;
            if (alpha < alphaMax)
                alpha += 0.5f * Time.deltaTime;
            else
                alpha = alphaMax;
        }
        // Applied every frame even when alpha is unchanged, which also reassigns the shader each
        // time.
        SetColorAlpha(alpha);
    }
}
