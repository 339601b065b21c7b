/*
 * Base for the qualifying start button. Update runs the auto-ready countdown every frame and also
 * calls UpdateUI every frame while a punishment timer runs. UpdateBtn shows the no-team text when
 * the player has no team. Subclasses supply data lookup, labels and click handling through the
 * virtual members.
 */
using UnityEngine;

public class QualifyingStartFightBtnBase : MonoBehaviour
{
    protected WinQualifying _manager;
    public UILabel BtnLbl; //开始比赛按钮

    protected bool _punish = false;//是否被惩罚
    protected float _timing = 0;
    protected bool _bTriggerAutoReady = false;
    /// <summary>
    /// Auto-ready delay in seconds, copied into _timing by TriggerAutoReady.
    /// </summary>
    protected float _autoReadyTime = 5f;

    public virtual void Init(WinQualifying manager)
    {
        _manager = manager;
    }

    protected virtual void OnEnable()
    {

    }

    protected virtual void OnDisable()
    {}

    protected virtual void Update()
    {
        AutoReadyLogic();
        if (ProxyQualifying.Instance.PunishTiming > 0)
            UpdateUI();                               
    }

    public virtual void UpdateData()
    {}

    protected virtual void UpdateBtn()
    {
        // Needs a direct child named "bg", whose colour is set to white whether or not a team
        // exists.
        UISprite bg = base.gameObject.transform.FindChild("bg").GetComponent<UISprite>();

        if (bg != null)
        {
            if (ProxyQualifyingTeam.Instance.PlayerTeamId <= 0)
            {
                BtnLbl.text = LanguageManager.GetText("WINQUALIFYING_STARTFIGHT_8");
                bg.color = Color.white;
            }
            else
            {
                bg.color = Color.white;
            }
        }        
    }

    public virtual void UpdateUI()
    {

    }


    protected virtual void OnChangeMemberDataChanged(int playerId)
    {

    }


    protected void TriggerAutoReady()
    {
        _timing = _autoReadyTime;
        _bTriggerAutoReady = true;
    }

    protected virtual void AutoReadyLogic()
    {
        if (_bTriggerAutoReady)
        {
            _timing -= Time.deltaTime;
            if (_timing <= 0)
            {
                _bTriggerAutoReady = false;
                _timing = 0;
                NetSendReadyQualifyingTeam readyTeam = new NetSendReadyQualifyingTeam();

            }

            // Shows whole seconds rounded up: 4.3 left gives 5 and 0.2 gives 1, and the expiry
            // frame, with _timing reset to 0, also shows 1.
            BtnLbl.text = LanguageManager.GetText("ROOM_LABEL_READY") + ((int)_timing + 1);
        }
    }

    public virtual void Invoke_Click()
    {

    }
}
