/*
 * On Start, closes every window through UIManager.
 */
using UnityEngine;

using CSUI.Core;

public class SceneProgressBar : MonoBehaviour
{
    void Start()
    {
        UIManager.GetInstance().ClearAllWindow();
    }
}
