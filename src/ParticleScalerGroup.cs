/*
 * Puts the listed particle systems in render order next to the nearest UIWidget that has a draw
 * call. It writes a queue derived from that draw call's queue into each system's shared material.
 * Update repeats this on every frame until a widget is found with OnlyOnce set, or until the list
 * proves empty; either way the component then disables itself. Start also stores a screen-shape
 * factor that only the delayed coroutine uses, to resize the particle start size.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 特效用脚本,让特效适应UI层级关系
/// </summary>
public class ParticleScalerGroup : MonoBehaviour {
    public bool AdapterScale = false; //是否需要适应宽屏变化

    private float prevScale;
    public bool isReset;
    public bool isBack = false;
    public bool isMaxHight = false;
    public ParticleSystem[] ParticleSystems;
    public ParticleType Type = ParticleType.Main;
    public float particleScale = 1.0f;
    public bool alsoScaleGameobject = true;
    public int renderQuene = 3000;
    public bool OnlyOnce = true;

    private float scale = 1.0f;//根据屏幕宽高比计算出来的比例
	void Start () {
        prevScale = particleScale;
        float whRatio = (float)Screen.width / Screen.height;// 屏幕宽高比.  
        // The factor is 1.775 divided by the width-to-height ratio. 1920x1080 gives about 0.998,
        // while the wider 2400x1080 gives about 0.80, which shrinks particles on wider screens.
        scale = 1.775f / whRatio;
	}
    void OnEnable()
    {
    }
	void Update () {
        ChangeRenderQunene();
	}

    /// <summary>
    /// 适应宽屏比例
    /// </summary>
    private void ChangeScale() {
    }

	private void ChangeRenderQunene()
	{
        if (ParticleSystems != null && ParticleSystems.Length > 0)
		{
			UIWidget widget = FindInParentChild(this.gameObject);
			
			if (widget != null && widget.drawCall != null)
			{
				if (!isBack)
				{
					renderQuene = widget.drawCall.renderQueue + 1;
				}
				else
				{
					renderQuene = widget.drawCall.renderQueue - 1;
				}

				// These Type cases override the plus or minus one above, even when isBack is set.
				// For example, a draw call at 3005 gives 3006 for Main, 3015 for Task_Box, 3005
				// for Diamond, 3055 for Main_Click, and a fixed 3200 for Guide_Effect.
				if (Type == ParticleType.Task_Box)
				{
					renderQuene = widget.drawCall.renderQueue + 10;
				}
				else if(Type == ParticleType.Diamond)
				{
					renderQuene =  widget.drawCall.renderQueue;
				}
				else if(Type == ParticleType.Main_Click)
				{
					renderQuene =  widget.drawCall.renderQueue + 50;
				}
                else if (Type == ParticleType.Guide_Effect)
                {
                    renderQuene = 3200;
                }
                //现在的做法是根据当前所在父物体UIpannel的小层级决定自己的 renderqueue
                foreach (ParticleSystem item in ParticleSystems)
                {
                    // The shared material is changed, so every renderer using the same material
                    // gets this queue as well.
                    item.renderer.sharedMaterial.renderQueue = renderQuene;
                }
            }
            // Disabling depends only on finding a widget, not on its drawCall. With OnlyOnce set,
            // a widget that has no drawCall yet ends the updates with no queue assigned.
            if (widget != null)
            {
                if (OnlyOnce)
                {
                    enabled = false;
                }
            }
        }
        else
        {
			enabled = false;
        }
	}

    private IEnumerator LaterChangeQuene()
    {
        yield return new WaitForFixedUpdate();
        ChangeRenderQunene();
        if (AdapterScale)
        {
            ParticleSystem particle = GetComponent<ParticleSystem>();
            // The start size is multiplied on each run, so runs compound: two runs at 0.8 give
            // 0.64.
            particle.startSize *= scale;
        }

    }

	public UIWidget FindInParentChild(GameObject go)
	{
		if (go == null) return null;
		UIWidget tw = go.GetComponent<UIWidget>();
		if (tw == null)
		{
			for (Transform parent = go.transform.parent; parent != null && tw == null; parent = parent.parent)
			{
				// Any UIWidget on an ancestor is accepted here, not only a UISprite.
				UIWidget sprite = parent.gameObject.GetComponent<UIWidget>();
				if(null != sprite && null != sprite.drawCall)
				{
					tw = sprite;
					break;
				}
				UIWidget[] widgets = parent.gameObject.GetComponentsInChildren<UIWidget>();

				foreach (UIWidget w in widgets)
				{
					if (w.drawCall != null)
					{
						tw = w;
						break;
					}
				}
			}
		}
		return tw;
	}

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
	
	void ScaleTrailRenderers(float scaleFactor)
	{
		TrailRenderer[] trailRenderers = GetComponentsInChildren<TrailRenderer>();
		foreach(TrailRenderer trail in trailRenderers)
		{
			trail.startWidth *= scaleFactor;
			trail.endWidth *= scaleFactor;
		}
	}
}
