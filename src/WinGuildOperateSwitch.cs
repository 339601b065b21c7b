/*
 * A tab button for choosing a team operation view: Init gives it a type, label and callback,
 * clicks report that type, and OnSelete switches between its selected and unselected looks.
 */
using System;
using UnityEngine;

public class WinGuildOperateSwitch : MonoBehaviour
{
    public TeamOperateType Type;
    public UILabel Name;
    public GameObject SeleteBg;
    public GameObject UnSeleteBg;
    public NotifityPoint RedPoint;
    Action<TeamOperateType> _swClickCallback;

    void Awake()
    {
        // Binds the click handler on this object itself, before Init can run.
        UIEventListener.Get(gameObject).onClick = OnClick;
    }

    public void Init(TeamOperateType type, Action<TeamOperateType> callback)
    {
        Type = type;
        // The notification point is shown only on the TeamManage tab.
        if (Type == TeamOperateType.TeamManage)
        {
            RedPoint.gameObject.SetActive(true);
        }
        else
        {
            RedPoint.gameObject.SetActive(false);
        }
        _swClickCallback = callback;

        // The label key uses the enum's number, as in "WINGUILD_TYPEBTN_" plus that number.
        string tStr = LanguageManager.GetText("WINGUILD_TYPEBTN_" + (int)type);

        Name.text = tStr;

        // Every tab starts unselected; the owner selects one afterwards.
        OnSelete(false);
    }

    void OnClick()
    {

    }

    void OnClick(GameObject clkObj)
    {
        if (_swClickCallback != null)
        {
            _swClickCallback(Type);
        }
    }

    public void OnSelete(bool se)
    {
        if (se)
        {
            Name.color = Color.white;
            SeleteBg.SetActive(true);
            UnSeleteBg.SetActive(false);
        }
        else
        {
            Name.color = new Color(0.67450980392156862745098039215686f,
            0.81176470588235294117647058823529f,
            1.0177777777777777777777777777778f);
            SeleteBg.SetActive(false);
            UnSeleteBg.SetActive(true);
        }
    }
}
