/*
 * Base for one slot in the qualifying invite list. It holds the widgets for the head icon,
 * country, rank, name, master and readiness flags, and the selection backgrounds. Subclasses
 * supply SetState, the head icon and the button handlers. The base display methods only hide
 * widgets, so overrides call them first and then enable what applies. Select and UnSelect swap the
 * two background objects.
 */
using UnityEngine;

public class QualifyingInviteBaseItem : MonoBehaviour
{
    /// <summary>
    /// Set by Init; subclasses may cast it to their concrete panel type.
    /// </summary>
    protected QualifyingInvitePanelBase _manager;
    public GameObject SelectBac;
    public GameObject UnSelectBac;
    public UISprite HeadIconSprite;
    public UISprite TxuCountry;
    public UISprite MilitaryRankSprite;
    public UILabel NameSprite;

    public GameObject MasterFlag;
    public GameObject InviteFriendBtn;
    public GameObject RemoveInviteFriendBtn;
    public GameObject HasReadyFlag;
    public GameObject UnReadyFlag;
    public GameObject FightingFlag;
    public UILabel InviteFriendLbl;
    public UILabel SystemAutoMatchLbl;

    /// <summary>
    /// Set by the panel through SetOnSystemFlag before Init, marking a slot that only ever shows
    /// automatic system matching.
    /// </summary>
    protected bool _onlySystem = false;
    protected PlayerMemberRoomState _roomState;
    /// <summary>
    /// Stays SystemMatchItem until a subclass's SetState classifies the slot.
    /// </summary>
    public QualifyingFriendItemStateType _stateType = QualifyingFriendItemStateType.SystemMatchItem;

    public virtual void Init(QualifyingInvitePanelBase manager)
    {
        _manager = manager;
    }

    public void SetOnSystemFlag(bool bSystem)
    {
        _onlySystem = bSystem;
    }

    protected virtual void SetState() { }

    protected virtual void UpdateHeadIconDisplay()
    { }

    protected virtual void UpdateStateDisplay()
    {
        // The head icon and country sprite are left alone here; subclasses set them.
        MasterFlag.gameObject.SetActive(false);
        InviteFriendBtn.SetActive(false);
        RemoveInviteFriendBtn.SetActive(false);
        MilitaryRankSprite.gameObject.SetActive(false);
        NameSprite.gameObject.SetActive(false);
        InviteFriendLbl.gameObject.SetActive(false);
        SystemAutoMatchLbl.gameObject.SetActive(false);
    }

    protected virtual void UpdatePrepareStateDisplay()
    {
        UnReadyFlag.gameObject.SetActive(false);
        HasReadyFlag.gameObject.SetActive(false);
        FightingFlag.gameObject.SetActive(false);
    }

    public virtual void Invoke_Select() 
    { }

    public virtual void Invoke_InviteFriend()
    { }

    public virtual void Invoke_RemoveFriend()
    { }

    public void Select()
    {
        SelectBac.SetActive(true);
        UnSelectBac.SetActive(false);
    }

    public void UnSelect()
    {
        SelectBac.SetActive(false);
        UnSelectBac.SetActive(true);
    }
}
