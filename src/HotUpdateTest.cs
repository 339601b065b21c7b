/*
 * Keeps itself across scene loads and draws an IMGUI button. Each click builds and initialises a
 * new winHotCustomUI.
 */
using UnityEngine;

public class HotUpdateTest : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(100.0f, 100.0f, 100.0f, 50.0f), "winCustom"))
        {
            winHotCustomUI test = new winHotCustomUI();
            test.Init();
        }
    }
}
