/*
 * A button in the member action menu: Init sets its action type, label text and callback, and a
 * click reports that type back to the panel.
 */
using System;
using UnityEngine;

public class WinGuildOperateItem : MonoBehaviour
{
    public UILabel OperateType;
    public UIButton BtnClick;

    Action<WinGuildOperatePanel.OperateType> _CallBack;
    WinGuildOperatePanel.OperateType currentType;

    void Start()
    {
        UIEventListener.Get(BtnClick.gameObject).onClick = OnClick;
    }

    public void Init(WinGuildOperatePanel.OperateType type, Action<WinGuildOperatePanel.OperateType> callback)
    {
        currentType = type;
        _CallBack = callback;

        // The key uses the enum's number: AppointJob (3) gives "WINGUILD_OPERATETYPE_3".
        string tStr = LanguageManager.GetText("WINGUILD_OPERATETYPE_" + (int)type);

        OperateType.text = tStr;
    }

    public void SetUseAble(bool able)
    {
        BtnClick.enabled = able;
        if (able)
        {
            BtnClick.GetComponent<UISprite>().color = Color.white;
        }
        else
        {
            BtnClick.GetComponent<UISprite>().color = Color.gray;
        }
    }

    void OnClick(GameObject obj)
    {
        if (_CallBack != null)
        {
            _CallBack(currentType);
        }
    }
}
