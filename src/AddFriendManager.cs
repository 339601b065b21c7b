/*
 * Binds the add button of a friend-request panel. On click it reads the typed text and sends an
 * apply-add-friend request. Text that parses as an int is sent as the id with an empty name; any
 * other text is sent as the name with id "-1". OpenPanel and ClosePanel switch the panel's
 * GameObject on and off, and OpenPanel does nothing while _open is set.
 */
using UnityEngine;

public class AddFriendManager : MonoBehaviour
{
    public GameObject AddButton;
    public UIInput IdInput;

    protected bool _open = false;

	// Use this for initialization
    void Start()
    {
        initObject();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void initObject()
    {
        // Start runs this once, so each instance binds the click handler a single time.
        UIEventListener.Get(AddButton).onClick = OnClickAddFriendChildButton;
    }

    private void OnClickAddFriendChildButton(GameObject go)
    {
        switch (go.name)
        {
            case "AddButton":
                {
                    if (IdInput.value != string.Empty)
                    {
                        string vName = string.Empty;
                        int vOutId = 0;
                        // For example, "1024" parses and goes out as the id with an empty name,
                        // while "abc" fails to parse and goes out as the name with id "-1".
                        if (int.TryParse(IdInput.value, out vOutId))
                        {
                            new NeSendApplyAddFriendOther(IdInput.value, string.Empty, NameManager.Instance.ShieldDirtyStr(vName, "*"), true);
                        }
                        else
                        {
                            new NeSendApplyAddFriendOther("-1", IdInput.value, NameManager.Instance.ShieldDirtyStr(vName, "*"), true);
                        }
                    }
                }
                break;
            default:
                break;
        }
    }

    public void OpenPanel()
    {
        if (_open) return;
        gameObject.SetActive(true);
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
        _open = false;
    }

    public void CheckMsgMaxChatNum()
    {
        int vUseNum = 0;
        int vMaxNum = 30;
        Common.updateLabelShow(this.transform, "MsgLengthLabel", string.Format("{0}{1}{2}", LanguageManager.GetText(LanguageKey.ADDFRIENDMANAGER_0), vUseNum, "/15"));
    }
}
