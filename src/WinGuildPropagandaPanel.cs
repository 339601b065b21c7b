/*
 * Panel for posting a guild recruiting slogan. OpendPanel shows it with a default join message
 * holding the guild's name, the input is held to 30 characters, and Send checks that there are 20
 * diamonds and no banned words before making the slogan request.
 */
using UnityEngine;

public class WinGuildPropagandaPanel : MonoBehaviour
{
    public UILabel InputLabel;
    public UIInput put;
    public UIButton BtnSend;
    public UIButton BtnCancel;
    GuildData _data;

    string _value;

    void Start()
    {
        UIEventListener.Get(BtnSend.gameObject).onClick = OnClickSend;
        UIEventListener.Get(BtnCancel.gameObject).onClick = OnClickCancel;
    }

    public void OpendPanel(GuildData da)
    {
        _data = da;

        // Scale is reset because ClosePanel hides the panel by scaling it to zero rather than
        // deactivating it.
        this.gameObject.transform.localScale = Vector3.one;
        this.gameObject.SetActive(true);
        string str = string.Format(LanguageManager.GetText("WINGUILDPROPAGANDA_JOIN"), da.Name);
        InputLabel.text = str;
        put.value = str;
    }

    public void ClosePanel()
    {
        this.gameObject.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// 文本输入
    /// </summary>
    public void OnInputChange()
    {
        // Input over 30 characters reverts to the last accepted text.
        if (put.value.Length > 30)
        {
            put.value = _value;
        }
        else
        {
            _value = put.value;
        }
    }

    public void OnClickSend(GameObject obj)
    {
        if (GTool.JudgeDiamondEnough(20))
        {
            string slogan = put.value;
            // An empty slogan sends nothing but still closes the panel.
            if (slogan.Length > 0)
            {
                //非法单词
                if (NameManager.Instance.IsDirty(slogan))
                {
                    TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText("WINGUILDSETTING_TIPS") });
                    // Returns before closing, so the player can edit the text.
                    return;
                }
                NetSendGuildPropaganda req = new NetSendGuildPropaganda(_data.GuildId, slogan);
            }
        }
        else
        {
            GameProData.Inst().ShowDiamondInsufficient("");
        }
        // Reached after a send, an empty slogan or too few diamonds.
        OnClickCancel(null);
    }

    public void OnClickCancel(GameObject obj)
    {
        ClosePanel();
    }
}
