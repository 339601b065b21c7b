/*
 * Renders one feedback mail row. Config fills the title, the dates and the player's text, plus the
 * reply text when a service reply exists. It also resizes the background and its collider to fit.
 * A click flips the arrow icon, and for a replied mail in state 1 it asks the server to mark the
 * mail read. MailService then calls SetState on the response to redraw the title.
 */
using UnityEngine;

public class MailServiceItem : MonoBehaviour
{
    public UILabel Title;
    public UILabel Time;
    public GameObject Icon;
    public GameObject Content;
    public UISprite Background;
    public BoxCollider BackgroundBox;

    //玩家内容
    public UILabel PlayerName;
    public UILabel PlayerDescribe;

    //客服回复
    public GameObject NoReply;
    public GameObject IsReply;
    public UILabel ServiceName;
    public UILabel ServiceDescribe;

    private MailServiceInfo _mail;
    private bool isShow = false;
    public void Config(MailServiceInfo mail)
    {
        _mail = mail;
        // The title combines the type label, the mail title and a reply-state label; both helpers
        // read _mail, so it must be assigned first.
        Title.text = string.Format("{0}  {1} {2}", GetType(), mail.Title, GetState());
        Time.text = LanguageManager.GetText("WINMAIL_SERVICE_TIME") + mail.ServiceReplyTime.ToString("yyyy-MM-dd");
        PlayerName.text = string.Format("[00ffde][{0}]:[-][c9c9c9]{1}",mail.PlayerName,mail.CreateTime.ToString("yyyy-MM-dd"));
        PlayerDescribe.text = "        " + mail.PlayerDesc;
        if (mail.ServiceId > 0)
        {
            NoReply.SetActive(false);
            IsReply.SetActive(true);
            // Rows with a reply are 200 high and rows without one are 150. The collider matches
            // that size and is centred below its top-left corner; width 600 and height 200 give a
            // centre of (300, -100, 1).
            Background.height = 200;
            BackgroundBox.size = new Vector3(Background.width,Background.height,1);
            BackgroundBox.center = new Vector3(Background.width / 2, -(Background.height / 2), 1);
            ServiceDescribe.text = "        " + mail.ServiceDesc;
        }
        else
        {
            NoReply.SetActive(true);
            IsReply.SetActive(false);
            Background.height = 150;
            BackgroundBox.size = new Vector3(Background.width, Background.height, 1);
            BackgroundBox.center = new Vector3(Background.width / 2, -(Background.height / 2), 1);
        }
    }

    public void SetState(int state = 0)
    {
        // Rebuilds the title from the stored _mail, so a State change made on that object appears
        // here.
        Title.text = string.Format("{0}  {1} {2}", GetType(), _mail.Title, GetState());
    }

    string GetType()
    {
        // Type values outside 0 to 3 fall back to the bug label.
        string text = LanguageManager.GetText(LanguageKey.WINMAIL_SERVICE_BUG);
        switch (_mail.Type)
        {
            case 0: text = LanguageManager.GetText(LanguageKey.WINMAIL_SERVICE_BUG); break;
            case 1: text = LanguageManager.GetText(LanguageKey.WINMAIL_SERVICE_COMPLAINT); break;
            case 2: text = LanguageManager.GetText(LanguageKey.WINMAIL_SERVICE_PROPOSAL); break;
            case 3: text = LanguageManager.GetText(LanguageKey.WINMAIL_SERVICE_OTHER); break;
        }
        return text;
    }

    string GetState()
    {
        // Without a reply the state label is empty; with one, State 0 shows the read text and any
        // other value shows the new-message text.
        string text = string.Empty;
        if (_mail.ServiceId > 0)
        {
            text = LanguageManager.GetText(LanguageKey.WINMAIL_SERVICE_NEWMSG);
            if (_mail.State == 0)
            {
                text = LanguageManager.GetText(LanguageKey.WINMAIL_SERVICE_ISREAD);
            }
        }
        return text;
    }

    void OnClick()
    {
        isShow = !isShow;
        if (isShow)
        {
            Icon.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
        }
        else
        {
            Icon.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        }
        // Only replied mails in state 1 send a read request, and one is sent on each click while
        // State stays 1.
        if (_mail.ServiceId > 0 && _mail.State == 1)
        {
            new NetSendMailServiceRead(_mail.MailId);
        }
    }
}
