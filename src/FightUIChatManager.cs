/*
 * Each frame forwards at most one pending chat string from DataFightUIChatManager to the text
 * popup, skipping when either is absent; destruction clears the store.
 */
using UnityEngine;

public class FightUIChatManager : MonoBehaviour
{

	void AWake () {
	}
	
	// Update is called once per frame
	void Update () {
        OnGetChatData();
	}

    void OnDestroy()
    {
        DataFightUIChatManager.Inst().Clear();
    }
    void OnGetChatData()
    {
        if (TextInfoPopupManager.instance == null)
        {
            return;
        }
        string str = DataFightUIChatManager.Inst().GetData();
        if (str == null)
        {
            return;
        }

        TextInfoPopupManager.instance.AddTextInfo(str);
    }

}
