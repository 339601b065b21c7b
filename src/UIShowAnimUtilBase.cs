/*
 * Base for show animations. Awake records the widget's alpha and local scale as the end values
 * that subclasses tween toward, and each OnEnable calls the overridden Play when auto is set, or
 * only on the first enable when onlyOnce is also set.
 */
using UnityEngine;

public class UIShowAnimUtilBase : MonoBehaviour
{
    [Tooltip("自动播放")]
    public bool auto = true;

    [Tooltip("仅自动播放一次")]
    public bool onlyOnce;

    private bool hasAutoPlay;

    protected UIWidget ui;

    protected float oriAlpha = 1;

    protected Vector3 oriScale = Vector3.one;

    private void Awake()
    {
        ui = GetComponent<UIWidget>();
        if (null != ui)
        {
            oriAlpha = ui.alpha;
            oriScale = transform.localScale;
        }
    }

    private void OnEnable()
    {
        if (auto)
        {
            if (onlyOnce && hasAutoPlay)
            {
                return;
            }

            Play();
            hasAutoPlay = true;
        }
    }

    public virtual void Play()
    {
    }
}
