/*
 * Lets the user choose a team job for one member and request that appointment. OpenPanel stores
 * the member id and shows the panel. Each AppointJobSelect broadcast goes to OnAppoinJobSelect,
 * which highlights the matching item and shows that job's tip text. Appoint then builds a request
 * from the stored job and member and hides the panel, so OpenPanel must run first for the member
 * id to be set.
 */
using System.Collections.Generic;
using UnityEngine;
using Broadcast;

public class AppointPanel : MonoBehaviour
{
    public List<SelectTeamJobItem> SelectJobItems;
    private TeamJobType _curTeamJobType;
    public UILabel _rightLbl;
    private int _curMemberId;


    void Start()
    {
        BroadcastMsg.Instance.AddListener<TeamJobType>(AppointPanelMsg.AppointJobSelect.ToString(), OnAppoinJobSelect);

        // SelectJobItems must hold at least one item, or this index throws.
        SelectJobItems[0].Select();
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<TeamJobType>(AppointPanelMsg.AppointJobSelect.ToString(), OnAppoinJobSelect);
    }

    /// <summary>
    /// 打开面板
    /// </summary>
    public void OpenPanel(int id)
    {
        gameObject.SetActive(true);

        _curMemberId = id;
    }

    private void OnAppoinJobSelect(TeamJobType job)
    {
        _curTeamJobType = job;

        foreach (var item in SelectJobItems)
        {
            if (_curTeamJobType == item.JobType)
            {
                item.ShowSelect(true);  
            }
            else 
            {
                item.ShowSelect(false);   
            }
        }

        // A job type outside these four leaves the label's previous text in place.
        if (_curTeamJobType == TeamJobType.Vice_Captain)
        {
            _rightLbl.text = LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS16);
        }
        else if(_curTeamJobType == TeamJobType.Horner_Man)
        {
            _rightLbl.text = LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS17);
        }
        else if (_curTeamJobType == TeamJobType.Elite_Man)
        {
            _rightLbl.text = LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS18);
        }
        else if (_curTeamJobType == TeamJobType.NormalMan)
        {
            _rightLbl.text = LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS19);
        }
    }

    /// <summary>
    /// 任命
    /// </summary>
    public void Appoint()
    {
        // If no selection has arrived yet, JobId is 0, the enum field's default value.
        NetSendAppointMember appoimentSender = new NetSendAppointMember(new ReqTeamAppointMember()
        {
            JobId = (int)_curTeamJobType,
            MemberId = _curMemberId
        });

        gameObject.SetActive(false);
    }

    /// <summary>
    /// 取消
    /// </summary>
    public void Cancle()
    {
        gameObject.SetActive(false);
    }
}
