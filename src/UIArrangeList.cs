using UnityEngine;

/// <summary>
/// Lays its active children out in one row, cellWidth apart, centred on this object.
/// </summary>
public class UIArrangeList : MonoBehaviour
{
    public float cellWidth = 100f;

    public void Reposition()
    {
        Transform myTrans = transform;
        int count = 0;
        for (int i = 0; i < myTrans.childCount; i++)
        {
            if (myTrans.GetChild(i).gameObject.activeSelf)
            {
                count++;
            }
        }
        float x = -cellWidth * (count - 1) * 0.5f;
        for (int i = 0; i < myTrans.childCount; i++)
        {
            Transform t = myTrans.GetChild(i);
            if (!t.gameObject.activeSelf)
            {
                continue;
            }
            t.localPosition = new Vector3(x, 0f, t.localPosition.z);
            x += cellWidth;
        }
    }
}
