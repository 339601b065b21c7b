/*
 * Places up to three NGUI widgets toward corners of a 1136 by 640 layout widened or narrowed to
 * the screen's aspect: target top right, targetRightBottom bottom right, targetLeftTop top left.
 * Start positions them once, then shows target only for Language.viVn.
 */
using UnityEngine;
public class NGUI18Logo : MonoBehaviour
{
    public Transform target;
    public Transform targetRightBottom;

    public Transform targetLeftTop;
	// Use this for initialization
	void Start () {
        Refresh();
	        if(LanguageManager.CurrentLanguage == Language.viVn)
	        {

	            target.gameObject.SetActive(true);
	        }
    }

    private void Refresh()
    {
        if (target == null)
        {
            target = transform;
        }
        if (target != null)
        {
            // Ratio of the screen's aspect to 1136:640; a 1024x768 screen gives 1024 / (1136 *
            // 1.2) ≈ 0.751.
            float tScreenScale = Screen.width / (1136f * (Screen.height / 640f));
            UIWidget widget = target.GetComponent<UIWidget>();
            // Half the gap between widget width and scaled layout width on x, half the gap to 640
            // on y; a 200x100 widget at scale 1 lands at (468, 270).
            target.localPosition = new Vector3(
                -(widget.width - 1136 * tScreenScale) * 0.5f,
                (640 - widget.height) * 0.5f,
                target.localPosition.z);
        }

        if (targetRightBottom != null)
        {
            float tScreenScale = Screen.width / (1136f * (Screen.height / 640f));
            UIWidget widget = targetRightBottom.GetComponent<UIWidget>();
            targetRightBottom.localPosition = new Vector3(
                -(widget.width - 1136 * tScreenScale) * 0.5f,
                -(640 - widget.height) * 0.5f,
                target.localPosition.z);
        }
        if (targetLeftTop != null)
        {
            float tScreenScale = Screen.width / (1136f * (Screen.height / 640f));
            UIWidget widget = targetLeftTop.GetComponent<UIWidget>();
            targetLeftTop.localPosition = new Vector3(
                (widget.width - 1136 * tScreenScale) * 0.5f,
                (640 - widget.height) * 0.5f,
                target.localPosition.z);
        }
    }
}
