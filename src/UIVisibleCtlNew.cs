/*
 * Toggles visibility by moving the transform 10000 units along x or back to oriPos.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIVisibleCtlNew : MonoBehaviour
{
    public Vector3 oriPos;

    public void SetVisible(bool visible)
    {
        if (visible)
        {
            transform.localPosition = oriPos;
        }
        else
        {
            transform.localPosition = Vector3.right * 10000;
        }
    }

    public void Update()
    {
        // In edit mode the current position is copied into oriPos each update, so the shown spot
        // is wherever the object was left in the editor.
        if (!Application.isPlaying)
        {
            oriPos = transform.localPosition;
        }
    }
}
