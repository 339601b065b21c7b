/*
 * Edits the team notice. Each time the panel is enabled, the input is cleared and the hint text is
 * reset. Change sends the input for the guild id with dirty words masked by "*", then closes the
 * panel.
 */
using UnityEngine;

public class ChangeTeamNoticePanel : MonoBehaviour {

    public UIInput Input;
    public UILabel Label;

    void Start()
    {
    }

    void OnEnable() 
    {
        Input.value = string.Empty;
        Label.text = LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS14);
    }

	// Update is called once per frame
	void Update () {
	
	}

    public void Change() 
    {
        NetSendTeamUpdateNotice noticeSender = new NetSendTeamUpdateNotice(new ReqTeamUpdateNotice()
        {
            TeamId = ProxyGuild.Instance.MyGuildData.GuildId,
            Notice = NameManager.Instance.ShieldDirtyStr(Input.value, "*")
        }
        );

        Cancel();
    }

    public void OpenPanel()
    {
        gameObject.SetActive(true);
    }

    public void Cancel() 
    {
        gameObject.SetActive(false);
    }
}
