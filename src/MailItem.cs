/*
 * Draws one row of a mail list: the title, an envelope icon, a claimable label and the days left.
 * Config stores the mail and draws it; when the toggle turns on, OnValueChange reports the mail as
 * read, shows the open icon and loads the mail into WinMail's detail panel.
 */
using UnityEngine;

public class MailItem : MonoBehaviour
{
    public UIToggle toggle;
    public UISprite Icon;
    public UILabel Title;
    public UILabel Canget;
    public UILabel Day;
    private DataMail _mail;
    bool isCanget = false;

    public void Config(DataMail mail)
    {
        _mail = mail;
        Refresh();
    }

    void Refresh()
    {
        //是否有附件
        if (_mail.Item0Id > 0 || _mail.Item1Id > 0)
        {
            isCanget = true;
        }

        //邮件Title
        Title.text = _mail.TitleStr;
        //打开和关闭状
        string icon = isCanget ? "comm_1_icon_mail_close_fj" : "comm_1_icon_mail_close";
        // The icon is closed or open depending on IsRead == 1, with the _fj variant when either
        // item id is positive; more than 5 days left shows [d3ecf8], otherwise [ff0005].
        if (_mail.IsRead == 1)
        {
            icon = isCanget ? "comm_1_icon_mail_open_fj" : "comm_1_icon_mail_open";
        }
        Icon.spriteName = icon;

        //是否可以领取
        Canget.text = isCanget ? "[ff9c00]" + LanguageManager.GetText(LanguageKey.WINMAIL_SYSTEM_CANGET) : string.Empty;

        //计时
        Day.text = string.Format(LanguageManager.GetText(LanguageKey.WINMAIL_SYSTEM_TIMEOUT), _mail.GetLeftDays() > 5 ? "[d3ecf8]" : "[ff0005]", _mail.GetLeftDays());
    }

    //获得具体数据类
    public DataMail GetData()
    {
        return _mail;
    }

    //选中
    public void Select()
    {
        toggle.value = true;
    }

    //选中事件响应
    public void OnValueChange()
    {
        // The null check covers toggle changes that happen before Config has run.
        if (toggle.value && _mail != null)
        {
            //发送邮件被读取协议
            new NetSendMailRead(_mail.MailId);

            //更新图标
            Icon.spriteName = isCanget ? "comm_1_icon_mail_open_fj" : "comm_1_icon_mail_open";

            //详细菜单，刷新详情数据
            WinMail.Instance.MailDetails.Init(_mail);
        }
    }

}
