/*
 * Displays one chat line: the message text, an honor-level icon and, when a name label exists, a
 * clickable "name: " prefix. Start fills the labels from _data, so _data must be assigned before
 * the first frame. It then sizes the background sprite and asks ancestor list components to re-run
 * layout. Clicking the name stores the message and a screen position on winAllChatManager, then
 * notifies ancestors.
 */
using UnityEngine;

public class MiniChatItemManager : BaseWin {

    public DataChatMessage _data;

    public UISprite m_selfSprite;
    public UILabel MessageLabel;
    public UISprite levelSprite;
    public UILabel NameLabel;
    public bool isCanClickName = true;

    // Use this for initialization
    void Start() {
        // Dereferences _data directly, so a row created without data fails here.
        string vName = GameStaticData.GetNormalName(_data.chatPlayerName);

        MessageLabel.text = _data.message;

        Levelup vLevelData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.level);
        if (vLevelData != null) {
            levelSprite.spriteName = vLevelData.icon;
        }

        if (NameLabel != null) {
            NameLabel.text = vName + ": ";
            // The collider is resized to the name text just set, so the clickable area matches the
            // displayed name.
            NameLabel.GetComponent<BoxCollider>().size = new Vector3(NameLabel.width, NameLabel.height, 1);
            NameLabel.GetComponent<BoxCollider>().center = new Vector3(NameLabel.width / 2, 0, 0);
            // The message label loses the name's width and moves right by it, keeping the line's
            // total width unchanged.
            MessageLabel.width -= NameLabel.width;
            MessageLabel.transform.localPosition += new Vector3(NameLabel.width, 0, 0);
            if (isCanClickName) {
                UIEventListener.Get(NameLabel.gameObject).onClick = OnClickItemPlayerName;
            }
        }
        // selfHeight reads this sprite, so the list layout spaces rows by the message height plus
        // 6.
        m_selfSprite.height = MessageLabel.height + 6;
        // Sent after sizing, so the parent list's ReSetPlace sees the final height; each row does
        // this once in its Start.
        gameObject.SendMessageUpwards("ReSetPlace", SendMessageOptions.DontRequireReceiver);
    }

    // Update is called once per frame
    void Update() {

    }

    void OnClickItemPlayerName(GameObject go) {
        winAllChatManager.ClickData = _data;
        // The click position is lifted 30 units above the name label.
        winAllChatManager.ClickPos = go.transform.position + new Vector3(0, 30, 0);

        gameObject.SendMessageUpwards("OnClickPlayerName", SendMessageOptions.DontRequireReceiver);
    }

    public int selfHeight {
        get {
            return m_selfSprite.height;
        }
    }
}
