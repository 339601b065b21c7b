/*
 * Opens the all-chat window through HudManager and then asks it to open a sub-window of the given
 * chat type for the player id it holds statically.
 */
using UnityEngine;


public class OpenChatWinManager : MonoBehaviour {

    public GameObject winAllChat;
    private GameObject curChatWin;
    public Transform vPerent;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {

	}

    void OpenChatWin(DatachatType.ChatMessageType vType)
    {
        HudManager.Instance.OpenHud(HudType.winAllChat, HudLoadType.Loader, true, false);

        // The window must be opened first so GetHud returns its instance.
        winAllChatManager manager = HudManager.Instance.GetHud(HudType.winAllChat).BaseWin as winAllChatManager;

        manager.OpenSubWin(vType, winAllChatManager.vPlayerId);
    }
}
