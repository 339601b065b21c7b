/*
 * Scene component whose Awake publishes it as the static Instance, so it must have awoken before
 * HudManager opens a window. It shows a window by moving it under ShowHudRoot, resetting its local
 * transform and activating it, and hides a window by moving it under HideHudRoot.
 */
using Broadcast;
using UnityEngine;

public class HudRoot : MonoBehaviour
{
    public static HudRoot Instance;
    public GameObject ShowHudRoot;
    public GameObject HideHudRoot;

    private void Awake()
    {
        Instance = this;
    }

    public void OpenHud(HudBase hud)
    {
        hud.transform.parent = ShowHudRoot.transform;
        hud.transform.localPosition = Vector3.zero;
        hud.transform.localRotation = Quaternion.identity;
        hud.transform.localScale = Vector3.one;
        hud.gameObject.SetActive(true);
    }

    public void CloseHud(HudBase hud)
    {
        hud.transform.parent = HideHudRoot.transform;
    }

    public Vector2 WindowSize
    {
        get
        {
            UIPanel panel = transform.parent.GetComponent<UIPanel>();
            if (null != panel)
            {
                return panel.GetWindowSize();
            }

            panel = transform.parent.gameObject.AddComponent<UIPanel>();
            return panel.GetWindowSize();
        }
    }
}
