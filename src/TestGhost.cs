/*
 * Debug OnGUI panel with a scrollbar from 0 to 0.8 that writes the static hSbarValue1, shown to
 * two decimals, plus a label for the static name text.
 */
using UnityEngine;
/// <summary>
/// 残影，测试用类
/// </summary>
public class TestGhost : MonoBehaviour {

    public static float hSbarValue1 = 0.2F;
    public static float hSbarValue2;
    public static float hSbarValue3;
    public static string name = "";

    // Use this for initialization
    void Start()
    {

	}

    void OnGUI()
    {

        hSbarValue1 = GUI.HorizontalScrollbar(new Rect(55, 25, 200, 30), hSbarValue1, 0.1F, 0, 0.8F);
        GUI.Label(new Rect(25, 22, 100, 30), hSbarValue1.ToString("0.00"));
        GUI.Label(new Rect(25, 52, 100, 30), name);
    }
}
