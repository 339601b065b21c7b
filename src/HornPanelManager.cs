/*
 * Opens the horn (broadcast) chat input window when the horn button is clicked, but only for
 * players whose level reaches LevelLimit; otherwise it queues a localized level-limit notice. The
 * click handler looks up how many horn items the player holds. It creates the input window from
 * the HornInput prefab on first use, then reuses it, and passes it that count.
 */
using UnityEngine;
using DataChat = DatachatType;

public class HornPanelManager : BaseWin {

    public GameObject HornButton;
    HornInputWinManager HornInputWin;
    public GameObject HornInput;
    public int LevelLimit = 10;

    // Use this for initialization
    void Start() {
        UIEventListener.Get(HornButton).onClick = OnClickButton;
    }

    // Update is called once per frame
    void Update() {

    }

    void OnClickButton(GameObject go) {
        switch (go.name) {
            case "HornButton":
                // The check passes at exactly LevelLimit. With the default of 10, a level-10
                // player may open the window.
                if (GameProData.Inst().player.me.level >= LevelLimit) {
                    CsItemData vItemData = ServerItemData.Inst().GetPropItemData(AllChatStatic.HornItemId);
                    // Stays 0 when the player has no horn item data, so the window still opens and
                    // is told the player has none.
                    int vItemNum = 0;
                    if (vItemData != null) {
                        vItemNum = vItemData.Num;
                    }
                    if (HornInputWin == null) {
                        HornInputWin = ((GameObject)Instantiate(HornInput)).GetComponent<HornInputWinManager>();
                    }

                    // Reparented on every click, not only on creation, so the window always sits
                    // under m_selfTransform with a reset position and scale before OpenSelf runs.
                    HornInputWin.transform.parent = m_selfTransform;
                    HornInputWin.transform.localPosition = Vector3.zero;
                    HornInputWin.transform.localScale = Vector3.one;
            
                    HornInputWin.OpenSelf(vItemNum);
                } else {
                    InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINNEWCHAT_HORNCHAT_LEVELLIMIT));
                }
                break;
        }
    }
}
