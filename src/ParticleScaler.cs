/*
 * Sets this particle renderer's material render queue relative to the draw call of the nearest
 * UIWidget, so the effect draws in front of or behind that UI. The queue is updated each Update
 * until a widget is found. FindInParentChild supplies the widget, and isBack or the particle Type
 * picks the offset. The coroutine repeats the update after a fixed step and can multiply the
 * particle start size by the aspect factor from Start.
 */
using UnityEngine;
using System.Collections;

public class ParticleScaler : MonoBehaviour
{
    /// <summary>
    /// 特效的缩放尺寸
    /// </summary>
    public float particleScale = 1f;
    public bool alsoScaleGameobject = true;

    private float prevScale;
    public bool isReset = false;
    public bool isBack = false;
    public bool isMaxHight = false;

    public int renderQuene = 3000;
    public ParticleType Type;
    public bool OnlyOnce = true;
    private float scale = 1;
    public bool AdapterScale = false;
    private void Start()
    {
       
        prevScale = particleScale;
        float tempScale = Screen.width / (float)Screen.height;
        // For example, 1920x1080 gives an aspect of 1.778 and a scale of about 0.998; 1024x768
        // gives 1.333 and a scale of about 1.33.
        scale = 1.775f / tempScale;   
    }
    private void OnEnable()
    { }

    private void Update()
    {
        ChangeRenderQunene();
    }
      
    private void ChangeScale()
    {
    }

    private void ChangeRenderQunene()
    {

        // Without a renderer or material, the component disables itself and does not retry.
        if (renderer != null && renderer.material != null)
        {

            UIWidget wid = FindInParentChild(this.gameObject);
            if (wid != null && wid.drawCall != null)
            {
                // isBack puts the effect one queue slot behind the widget, otherwise one ahead: a
                // widget queue of 3000 gives 2999 or 3001.
                if (isBack == false)
                {
                    renderQuene = wid.drawCall.renderQueue + 1;
                }
                else 
                {
                    renderQuene = wid.drawCall.renderQueue - 1;
                }

                // Type overrides the isBack choice: Task_Box adds 10, Diamond uses the widget's
                // own queue, and Main_Click adds 50.
                if (Type == ParticleType.Task_Box) 
                {
                    renderQuene = wid.drawCall.renderQueue + 10;
                }
                else if (Type == ParticleType.Diamond) 
                {
                    renderQuene = wid.drawCall.renderQueue;
                }
                else if (Type == ParticleType.Main_Click) 
                {
                    renderQuene = wid.drawCall.renderQueue + 50;
                }
                renderer.sharedMaterial.renderQueue = renderQuene;
            }
            // With OnlyOnce, the component stops after the first frame that finds a widget,
            // whether or not that widget had a draw call.
            if (wid != null && OnlyOnce)
            {
                this.enabled = false;
            }
        }
        else
        {
            this.enabled = false;
        }
        
    }

    IEnumerator LaterChangeQuene()
    {

        yield return new WaitForFixedUpdate();
        ChangeRenderQunene();

        if (AdapterScale)
        {
            ParticleSystem particle = GetComponent<ParticleSystem>();
            particle.startSize *= scale;
        }

    }

    /// <summary>
    /// A widget on the object itself is returned even without a draw call. Otherwise it walks up
    /// the parents, taking the first parent with a draw call, or else the first widget with a draw
    /// call below that parent.
    /// </summary>
    public UIWidget FindInParentChild(GameObject go)
    {
        if (go == null)
        {
            return null;
        }
        UIWidget wid = go.GetComponent<UIWidget>();

        if (wid == null)
        {
            Transform t = go.transform.parent;

            for (; t != null && wid == null; t = t.parent)
            {
                UIWidget temp = t.gameObject.GetComponent<UIWidget>();

                if (temp != null && temp.drawCall != null)
                {
                    wid = temp;
                    break;
                }

                UIWidget[] wis = t.gameObject.GetComponentsInChildren<UIWidget>();

                foreach (UIWidget uw in wis)
                {
                    if (uw.drawCall != null)
                    {
                        wid = uw;
                        break;
                    }
                }
            }
        }
        return wid;
    }


    /// <summary>
    /// Stores the scale and sets isReset; it rescales nothing itself.
    /// </summary>
    public void SetScale(float Scale)
    {
        particleScale = Scale;
        isReset = true;
    }

    void ScaleShurikenSystems(float scaleFactor)
    {
    }

    void ScaleLegacySystems(float scaleFactor)
    {

    }

    /// <summary>
    /// Widths are multiplied, so calls compound: two calls with 2 give four times the width.
    /// </summary>
    void ScaleTrailRenderers(float scaleFactor)
    {
        TrailRenderer[] trails = GetComponentsInChildren<TrailRenderer>();
        foreach (TrailRenderer trail in trails)
        {
            trail.startWidth *= scaleFactor;
            trail.endWidth *= scaleFactor;
        }
    }
}
