/*
 * Forwards a clicked GameObject to ctrl as an OnClickButton message; a missing receiver is
 * ignored.
 */
using UnityEngine;

/// <summary>
/// 这个类只能挂到编辑器里的放置工程.prefab下
/// </summary>
public class StandaloneInput : MonoBehaviour
{

    public GameFightUiCommonCtrl ctrl;

    GameFightUiManager uiManager;

    private void SendMessageToCtrl(GameObject go)
    {
        ctrl.gameObject.SendMessage("OnClickButton", go, SendMessageOptions.DontRequireReceiver);
    }
}
