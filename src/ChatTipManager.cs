/*
 * Chat tip popup that holds a message and layout values. Its button handler hides the game object
 * instead of destroying it, so the popup can be shown again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChatTipManager : BaseWin {
    #region 成员变量
    public GameObject CloneButton;
    public UISprite bgSprite;

    private List<Transform> _list;
    private DataChatMessage _data;

    private int BottomY = 30;
    private int RowHeight = 50;
    #endregion

    #region mono方法
    void Start()
    {
        
    }

    void Update()
    {

    }

    public void SetShow(DatachatType.ChatMessageType vType, DataChatMessage vData)
    {
        
    }

    private void OnClickButton(GameObject go)
    {
        base.gameObject.SetActive(false);
    }
    #endregion
}
