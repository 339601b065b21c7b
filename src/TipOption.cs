/*
 * A draggable test window whose button sends a tip of the next type in a cycle.
 */
using UnityEngine;
using CSUI;

public class TipOption : MonoBehaviour
{
    int Qlv = 0;

    Rect rect = new Rect(10, 100, 200, 600);

    public TipOption()
    {
    }

    void Window(int id)
    {
        GUILayout.Label(QualitySettings.currentLevel.ToString());
        if (GUILayout.Button("AddTip", GUILayout.Height(50)))
        {
            // Counts 1, 3, 4 up to 8 and back to 1, never sending type 2 or 0.
            if (Qlv == 8)
            {
                Qlv = 0;
            }
            Qlv++;
            if (Qlv == 2)
            {
                Qlv++;
            }
            TipExpand.AddTipMsg(this, (TipType)Qlv, new System.Object[] { "<< " + Qlv + " >>" });
        }
        GUI.DragWindow();
    }
}
