/*
 * Runs one vote popup for a kick request. Start finds its child widgets by name and copies the
 * countdown, requester, reason id and target out of _data. Update counts down, shows the remaining
 * whole seconds in red, fills the name labels once and declines automatically when time runs out.
 * Either answer sends the vote for the requester's id and destroys the popup.
 */
using System.Collections.Generic;
using UnityEngine;
public class KickPrefabManager : BaseWin {

    UIButton mAgree;
    UIButton mUnagree;

    UILabel mTimeLab;
    UILabel mPlayerLab;
    UILabel mTragetLab;
    UILabel mLabel;

    float MaxTime;
    bool isRefresh = true;
    public DataKick _data;

    private float time = 0;
    private string mTiemStr;
    private string mPlayerStr;
    private string mReasonStr;
    private string mTragetStr;


    static Dictionary< string, int> tl;
    private void Start()
    {
        mAgree = m_selfTransform.FindChild("agree").GetComponent<UIButton>();
        mUnagree = m_selfTransform.FindChild("unagree").GetComponent<UIButton>();
        mTimeLab = m_selfTransform.FindChild("timelab").GetComponent<UILabel>();
        mPlayerLab = m_selfTransform.FindChild("playLab").GetComponent<UILabel>();
        mTragetLab = m_selfTransform.FindChild("tragetLab").GetComponent<UILabel>();
        mLabel = m_selfTransform.FindChild("Label").GetComponent<UILabel>();

        GameObject ac = mAgree.gameObject;
        UIEventListener.Get(ac).onClick = ButtonClick;
        ac = mUnagree.gameObject;
        UIEventListener.Get(ac).onClick = ButtonClick;
        time = 0;

        // _data must already be assigned here; ReportTip.ShowKickPrefab sets it right after
        // instantiating.
        MaxTime = _data.time;
        mTiemStr = "{0}";
        mPlayerStr = _data.sendPlayerName;
        mReasonStr = _data.errorId.ToString();
        mTragetStr = _data.kickPlayerName;
    }

    private void Update()
    {
        // Once the countdown reaches time (0) it is clamped there, which makes the equality test
        // below true and declines automatically: 0.02 seconds left minus a 0.03 frame gives -0.01,
        // clamped to 0.
        MaxTime -= Time.deltaTime;

        if (time >= MaxTime)
        {
            MaxTime = time;
        }

        if (mTiemStr != null)
        {
            // The cast truncates, so 2.7 seconds remaining shows as 2.
            UpdateTip(string.Format(mTiemStr, "[FF0000]" + (int)MaxTime + "[-]"));
        }

        if (time == MaxTime)
        {
            ButtonClick(mUnagree.gameObject);
        }

        // isRefresh starts true, so the labels are filled on the first Update only.
        if (isRefresh)
        {
            mPlayerLab.text = string.Format(LanguageManager.GetText(LanguageKey.GAME_TIP_SOMEONESTARTKICKSOMEONE), mPlayerStr);
            mTragetLab.text = string.Format(LanguageManager.GetText(LanguageKey.GAME_TIP_KICKPLAYERNAME), mTragetStr);
            mLabel.text = mReasonStr;

               
            isRefresh = false;
        }

    }

    private void ButtonClick(GameObject button)
    {
        // The choice comes from the clicked object's name, so the child names found in Start must
        // match these cases; any other name does nothing.
        switch (button.name)
        {
            case "unagree":
                new NetSendParticipateKickSomeone(_data.sendPlayerId,false);
                Destroy(gameObject);
                break;
            case "agree":
                new NetSendParticipateKickSomeone(_data.sendPlayerId, true);
                Destroy(gameObject);
                break;
            default:
                break;
        }
    }

    private void UpdateTip(string text)
    {
        if (mTimeLab != null)
        {
            mTimeLab.text = text;
        }
    }

}
