/*
 * Sends and shows team chat in the qualifying room. Start binds the send button, found by name
 * under roomChatPanel, to OnClick and limits the input label to one line. A click sends the
 * filtered input unless the player is gagged, and always clears and deselects the input. Incoming
 * messages arrive through OnSendChatInfo and are appended to the text list as coloured name and
 * message lines.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class QualifyRoomChatPanel : MonoBehaviour 
{

    public UITextList textList;

    public UIInput input;

    public GameObject roomChatPanel;

    static Dictionary<string, int> qc = null;
	void Start () 
    {
        AddEventListener();
        
        input.label.maxLineCount = 1;
	}

    void AddEventListener()
    {
        GameObject send = null;
        // The child name btnSendChat is the same name that OnClick's switch matches, so renaming
        // it in the scene breaks both places.
        send = roomChatPanel.transform.FindChild("btnSendChat").gameObject;
        UIEventListener.Get(send).onClick = OnClick;
    }

    void OnDestroy()
    {
    }


    void OnClick(GameObject gameObj)
    {
        switch (gameObj.name)
        {
            //发送
            case "btnSendChat":
                // Only a value of 0 allows sending; any other value shows the gag notice instead.
                if (GameStaticData.playGag == 0)
                {
                    string notSpaceStr = input.value.Replace(" ", string.Empty);
                    int notSpaceLen = System.Text.Encoding.UTF8.GetBytes(notSpaceStr).Length;

                    string enterStr = input.value.Replace("\n", string.Empty);
                    int enterLen = System.Text.Encoding.UTF8.GetBytes(enterStr).Length;

                    // The text is sent only if it still has bytes after removing spaces and,
                    // separately, after removing newlines. For example, "   " gives notSpaceLen 0
                    // and is dropped, while " \n" leaves one byte in each check and is sent.
                    if (notSpaceLen != 0 && enterLen != 0)
                    {
                       // The dirty-word filter first replaces matches with "*", and then NGUI
                       // symbol stripping removes markup before the text goes out.
                       new NetSendChatQualifyingTeam(NGUIText.StripSymbols(NameManager.Instance.ShieldDirtyStr(input.value, "*")));
                    }

                }
                else
                {
                    InfoQueue.I.Enqueue(LanguageManager.GetText("WINQUALIFYING_TIP_CURRENTOFGAG"));
                }

                // The input is cleared whether or not the player is gagged, so a refused message
                // is discarded.
                input.value = string.Empty;
                input.isSelected = false;
                break;
            default:
                break;
        }
    }

	/// <summary>
	/// 接收战队聊天信息
	/// </summary>
	/// <param name="Data">信息Data.</param>
	public void OnSendChatInfo(MsgReceiveQualifyingChatTeam Data)
	{
		if(Data != null)
		{
			string name = GameStaticData.GetNormalName(Data.MemberData.PlayerName);
            // The name and the message are each wrapped in NGUI colour tags, and [-] closes each
            // colour.
            string str = "[00ffe4]" + name + "[-]:[ff8a00]" + Data.ChatMsg + "[-]";

			textList.Add(str);
		}
		else
		{}
	}

}
