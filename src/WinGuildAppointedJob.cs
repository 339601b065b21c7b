/*
 * Popup for appointing a member's job. It shows how many vice-captain and elite slots are used
 * against the guild level's limits, lets the player pick one job button, and sends an appoint
 * request for the chosen member. On save, buttons 0, 1 and 2 map to job ids 800, 600 and 0.
 * OpenPanel must run before any job click, because the click handler reads the counts and level
 * data that OpenPanel stores.
 */
using System;
using Broadcast;
using Object = UnityEngine.Object;
using UnityEngine;

public class WinGuildAppointedJob : MonoBehaviour
{
    public UIButton[] BtnJobSwitch;
    public UIButton BtnClose;
    public UIButton BtnCancel;
    public UIButton BtnEdit;
    public UILabel vicecaptainCount;
    public UILabel EliteManCount;
    public UILabel JobValue;
    public UISprite SprArrow;

    /// <summary>
    /// Index into BtnJobSwitch of the selected job; it is kept between openings, so a new opening
    /// starts from the previous choice.
    /// </summary>
    private int _seleteIndex;
    private int _MemberId;
    private Corpsinfo _LevelInfo;
    private int _ViceCount;
    private int _EliteCount;

    void Start()
    {
        for (int i = 0; i < BtnJobSwitch.Length; i++)
        {
            UIEventListener.Get(BtnJobSwitch[i].gameObject).onClick = OnClickChangeJob;
        }
        UIEventListener.Get(BtnClose.gameObject).onClick = OnClickClose;
        UIEventListener.Get(BtnCancel.gameObject).onClick = OnClickClose;
        UIEventListener.Get(BtnEdit.gameObject).onClick = OnClickSaveJob;
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    public void OpenPanel(GuildData data, int memberId, TeamJobType memberJob)
    {
        _MemberId = memberId;
        gameObject.SetActive(true);

        _LevelInfo = XmlsManager.Inst.corpsinfo.GetGuildLevelData(data.Level);
        _ViceCount = ProxyGuild.Instance.GetMyTeamJobCount(TeamJobType.Vice_Captain);
        // Under the limit, only the used count is tinted [00c6ff]. At or over the limit, the whole
        // count turns [ffc000] and selection moves off that job. Example: 2 of a limit of 2 shows
        // a fully tinted 2/2 and selects button 1.
        string _str = "[00c6ff]" + _ViceCount.ToString() + "[-]/" + _LevelInfo.vicecaptain.ToString();
        if (_ViceCount >= _LevelInfo.vicecaptain)
        {
            _str = "[ffc000]" + _ViceCount.ToString() + "/" + _LevelInfo.vicecaptain.ToString() + "[-]";
            OnClickChangeJob(BtnJobSwitch[1].gameObject);
        }
        vicecaptainCount.text = _str;

        _EliteCount = ProxyGuild.Instance.GetMyTeamJobCount(TeamJobType.Elite_Man);
        _str = "[00c6ff]" + _EliteCount.ToString() + "[-]/" + _LevelInfo.elite.ToString();
        if (_EliteCount >= _LevelInfo.elite)
        {
            _str = "[ffc000]" + _EliteCount.ToString() + "/" + _LevelInfo.elite.ToString() + "[-]";
            // When both jobs are full, this second call wins and leaves button 2 selected; if only
            // elite is full, button 2 replaces the earlier selection.
            OnClickChangeJob(BtnJobSwitch[2].gameObject);
        }
        EliteManCount.text = _str;
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    private void OnClickChangeJob(GameObject obj)
    {
        // Falls back to 2 when no button name matches the clicked object.
        int _index = 2;
        for (int i = 0; i < BtnJobSwitch.Length; i++)
        {
            if (BtnJobSwitch[i].name.Equals(obj.name))
            {
                _index = i;
                break;
            }
        }

        // Choosing a job whose slots are full is ignored and keeps the previous selection.
        if ((_index == 0 && _ViceCount >= _LevelInfo.vicecaptain)
            || (_index == 1 && _EliteCount >= _LevelInfo.elite))
        {
            return;
        }

        // Every button's first child is shown, then hidden on the selected button alone, so that
        // child is visible on all unselected buttons.
        for (int j = 0; j < BtnJobSwitch.Length; j++)
        {
            BtnJobSwitch[j].transform.GetChild(0).gameObject.SetActive(true);
        }

        _seleteIndex = _index;
        BtnJobSwitch[_seleteIndex].transform.GetChild(0).gameObject.SetActive(false);
        if (_seleteIndex == 0)
        {
            JobValue.text = LanguageManager.GetText(LanguageKey.WINGUILD_VICEJOB);
        }
        else if (_seleteIndex == 1)
        {
            JobValue.text = LanguageManager.GetText(LanguageKey.WINGUILD_ELITEJOB);
        }
        else
        {
            JobValue.text = string.Empty;
        }
        // The arrow moves to the selected button's height and keeps its own x and z.
        SprArrow.transform.localPosition = new Vector3(SprArrow.transform.localPosition.x, BtnJobSwitch[_seleteIndex].transform.localPosition.y, SprArrow.transform.localPosition.z);
    }

    private void OnClickClose(GameObject obj)
    {
        ClosePanel();
    }

    private void OnClickSaveJob(GameObject obj)
    {
        // Any index outside 0 to 2 also sends job id 0.
        int _jobId = 0;
        if (_seleteIndex == 0)
        {
            _jobId = 800;
        }
        else if (_seleteIndex == 1)
        {
            _jobId = 600;
        }
        else if (_seleteIndex == 2)
        {
            _jobId = 0;
        }
        // UserId is the local player making the appointment and MemberId the member being
        // appointed; the panel closes right after the request is built.
        var sendAction = new NetSendAppointMember(new ReqTeamAppointMember
        {
            UserId = GameProData.Inst().player.me.playerID,
            JobId = _jobId,
            MemberId = _MemberId
        }
        );
        ClosePanel();
    }
}
