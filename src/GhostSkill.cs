/*
 * Gives skill effects the same ghost fade as Ghost, but as a plain class that its owner must
 * drive. SetMaterialAndParticels stores the given renderers' materials and their original shaders,
 * switches them to "Custom/Ghost" and marks the class initialised. The owner then calls Update
 * every frame. Finish puts back the saved shaders and sets particle alpha back to 1.
 */
using UnityEngine;

/// <summary>
/// 残影，用在技能外观ParticleEffectRoot对象上面GhostSkill
/// Mesh对象必须在所有ParticleSystem对象之下
/// </summary>
[ExecuteInEditMode]
public class GhostSkill
{
    private const float cdTimeMax = 1f;
    private const float alphaMax = 0.25f;
    private const float alphaMin = 0.1f;

    public Shader curShader;
    Material[] mats;
    ParticleSystem[] particles;
    /// <summary>
    /// Indexed in step with mats so that Finish can restore each material's own shader.
    /// </summary>
    Shader[] shaders;

    bool _init = false;

    float cdTime;
    float alpha;
    bool isFirstPerson = false;

    

    public void SetMaterialAndParticels(Renderer[] renders,ParticleSystem[] pts,bool isFirst)
    {
        curShader = Shader.Find("Custom/Ghost");

        particles = pts;
        mats = new Material[renders.Length];
        shaders = new Shader[renders.Length];
        for (int i = 0; i < renders.Length; i++)
        {
            Material pm = renders[i].material;
            mats[i] = pm;
            shaders[i] = pm.shader;
            // Unlike Ghost, "Energy Ball+100" materials get _Lighten set to 0 but are still kept
            // and switched to the ghost shader.
            if (pm.shader.name.Contains("Energy Ball+100"))
                pm.SetFloat("_Lighten", 0);
        }
        alpha = alphaMax;
        SetColorAlpha(alpha);
        _init = true;

        // Set after the first alpha is applied; this call is the only place that changes it.
        isFirstPerson = isFirst;
    }
    private void SetColorAlpha(float alpha)
    {
        // The null checks let Update run before SetMaterialAndParticels has been called.
        if (mats!=null)
        {
            for (int i=0;i<mats.Length;i++)
            {
                Material pm = mats[i];
                pm.shader = curShader;
                pm.SetColor("_Color", new Color(1, 1, 1, alpha));
            }
        }
        if (particles!=null)
        {
            for (int i = 0; i < particles.Length; i++)
            {
                ParticleSystem pt = particles[i];
                // Null entries, including Unity objects that have been destroyed, are skipped.
                if (pt != null)
                {
                    pt.startColor = new Color(pt.startColor.r, pt.startColor.g, pt.startColor.b, alpha);
                }
            }
        }
    }

    public void Update()
    {
        if (_init)
        {
            // Once initialised, _init never goes back to false, so cdTime only decreases. Example:
            // if Update ran before initialisation, cdTime is 1, so alpha holds at 0.25 for about 1
            // s and then fades; otherwise fading starts at once.
            cdTime -= Time.deltaTime;
            if (cdTime < 0)
            {
                if (isFirstPerson)
                {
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
            cdTime =  cdTimeMax;
            if (alpha < alphaMax)
                alpha += 0.5f * Time.deltaTime;
            else
                alpha = alphaMax;
        }
        SetColorAlpha(alpha);
    }

    public void Finish()
    {
        // Relies on SetMaterialAndParticels having filled mats and shaders. _Color keeps its last
        // faded alpha; only particle alpha goes back to 1.
        for (int i = 0; i < mats.Length; i++)
        {
            Material pm = mats[i];
            pm.shader = shaders[i];
        }
        for (int i = 0; i < particles.Length; i++)
        {
            ParticleSystem pt = particles[i];
            pt.startColor = new Color(pt.startColor.r, pt.startColor.g, pt.startColor.b, 1f);
        }
    }
}
