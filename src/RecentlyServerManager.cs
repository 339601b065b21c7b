/*
 * Shows the currently selected server and its change button. Clicking the button asks a parent to
 * open the full server list.
 */
using UnityEngine;

public class RecentlyServerManager : BaseWin {

    public GameObject ChangeServerButton;
    public GameObject StatGameObject;
    public UILabel ServerNameLabel;


    void Start()
    {
            UIEventListener.Get(ChangeServerButton).onClick = OnClickButton;
    }

    /// <summary>
    /// An unknown id leaves the display unchanged. A known id updates the label and records the
    /// name as the last server joined. The state label and sprite are then set to empty strings.
    /// </summary>
    public void SetSelectedServer(int vId)
    {
        ServerData vData = GameProData.Inst().ServerList.findServerByID(vId);
        if (vData == null)
        {
            return;
        }
        ServerNameLabel.text = vData.GameServerName;
        GameRunningData.Instance.LastLandGameServerName = vData.GameServerName;

        string stateLabel = string.Empty;
        string stateImage = string.Empty;
        updateLabelShow(StatGameObject.transform, "Label", stateLabel);
        updateSpriteImage(StatGameObject.transform, "Sprite", stateImage, false);

    }

    void OnClickButton(GameObject go)
    {
        // The message goes to this object and its ancestors; nothing happens if none of them has
        // ShowServerList.
        gameObject.SendMessageUpwards("ShowServerList",SendMessageOptions.DontRequireReceiver);
    }
}
