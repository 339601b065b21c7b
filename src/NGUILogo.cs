/*
 * Once at Start, shifts target, or this transform when none is set, by half the gap between its
 * UIWidget size and the aspect-scaled 1136 by 640 layout, using the same rule as NGUI18Logo's
 * target.
 */
using UnityEngine;

public class NGUILogo : MonoBehaviour
{

    public Transform target;
	// Use this for initialization
	void Start () {
        Refresh();
	}

    private void Refresh()
    {
        if (target == null)
        {
            target = transform;
        }
        if (target != null)
        {
            float tScreenScale = Screen.width / (1136f * (Screen.height / 640f));
            UIWidget widget = target.GetComponent<UIWidget>();
            target.localPosition = new Vector3(
                -(widget.width - 1136* tScreenScale) * 0.5f,
                (640 - widget.height) * 0.5f,
                target.localPosition.z);
        }
    }
}
