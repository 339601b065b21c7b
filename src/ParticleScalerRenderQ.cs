/*
 * Sets the render queue of this object's own renderer material from the draw call of an assigned
 * UIWidget. It repeats on every frame until a widget is present and OnlyOnce stops it. The widget
 * is never searched for, so it must be set on the field. Without a renderer or a material, the
 * component disables itself on the first update.
 */
using UnityEngine;

/// <summary>
/// 特效用脚本,让特效适应UI层级关系
/// </summary>
public class ParticleScalerRenderQ : MonoBehaviour {
    public UIWidget widget;
    private float prevScale;
    public bool isReset;
    public bool isBack = false;
    public bool OnlyOnce;
    public ParticleType Type = ParticleType.Main;
    public float particleScale = 1.0f;
    public bool alsoScaleGameobject = true;
    public int renderQuene = 3000;
    private float scale = 1.0f;

	void Start () {
        prevScale = particleScale;
        float whRatio = (float)Screen.width / Screen.height;// 屏幕宽高比.  
        scale = 1.775f / whRatio;
	}
    void OnEnable()
    {
    }
	void Update () {
        ChangeRenderQunene();
	}

    private void ChangeScale() {
    }

	private void ChangeRenderQunene()
	{
        if (renderer != null && renderer.material != null)
		{
            if (widget != null && widget.drawCall != null)
			{
				// The value is later written to renderer.sharedMaterial. Because the check above
				// has already read renderer.material, the renderer uses its own instance, and that
				// write reaches the instance rather than the asset.
				if (!isBack)
				{
					renderQuene = widget.drawCall.renderQueue + 1;
				}
				else
				{
					renderQuene = widget.drawCall.renderQueue - 1;
				}

                // Type only applies when the effect is not drawn behind. Main and Diamond then sit
                // at the draw call's own queue, for example 3005 instead of 3006.
                if (!isBack)
                {
                    if (Type == ParticleType.Main)
                    {
                        renderQuene = widget.drawCall.renderQueue;
                    }
                    else if (Type == ParticleType.Task_Box)
                    {
                        renderQuene = widget.drawCall.renderQueue + 10;
                    }
                    else if (Type == ParticleType.Diamond)
                    {
                        renderQuene = widget.drawCall.renderQueue;
                    }
                    else if (Type == ParticleType.Main_Click)
                    {
                        renderQuene = widget.drawCall.renderQueue + 50;
                    }
                }
                //现在的做法是根据当前所在父物体UIpannel的小层级决定自己的 renderqueue
                renderer.sharedMaterial.renderQueue = renderQuene;
            }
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


}
