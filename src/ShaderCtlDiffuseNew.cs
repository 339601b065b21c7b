/*
 * Animates the _Disso float of one material. SetMat picks the material, and StartDisso writes the
 * start value and records the start time. Update then lerps linearly toward the end value over the
 * duration.
 */
using UnityEngine;

public class ShaderCtlDiffuseNew : MonoBehaviour {

    private int propIDDisso;
    private int propIDDissoColor;

    Material curMat;
    float valFrom;
    float valTo;
    float durTime;
    float timeStartDisso;
    bool dissoFinished = true;

    void Awake()
    {
        propIDDisso = Shader.PropertyToID("_Disso");
        propIDDissoColor = Shader.PropertyToID("_ColorDis");
    }

    public void SetMat(Material mat)
    {
        curMat = mat;
    }

    void Update()
    {
        if (curMat == null)
        {
            return;
        }

        // After the duration ends, the end value is written once and updates stop.
        var curTime = Time.time - timeStartDisso;
        if (curTime <= durTime)
        {
            // For example, going from 0 to 1 over 2 seconds gives 0.25 at 0.5 seconds.
            curMat.SetFloat(propIDDisso, Mathf.Lerp(valFrom, valTo, curTime / durTime));
        }
        else if (!dissoFinished)
        {
            curMat.SetFloat(propIDDisso, valTo);
            dissoFinished = true;
        }
    }

    public void StartDisso(float valFrom, float valTo, float dur)
    {
        curMat.SetFloat(propIDDisso, valFrom);
        timeStartDisso = Time.time;
        dissoFinished = false;

        this.valFrom = valFrom;
        this.valTo = valTo;
        durTime = dur;
    }

    /// <summary>
    /// StartDisso and Reset need SetMat first. Reset sets 0, but a running dissolve overwrites it
    /// on the next Update.
    /// </summary>
    public void Reset()
    {
        curMat.SetFloat(propIDDisso, 0f);
    }
}
