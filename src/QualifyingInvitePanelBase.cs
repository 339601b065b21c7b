/*
 * Base for panels that list invite rows under the left panel. Init forces MaxInviteNumber to 2
 * whatever the serialized value. OpenPanel refreshes the rows through OnUpdateAllMembers while
 * _open is unset and then sets it. Subclasses supply row creation and the member-update hooks.
 */
using UnityEngine;

public class QualifyingInvitePanelBase : QualifyingSubLeftPanelBase
{
    public QualifyingInviteBaseItem _itemPref;
    public UIScrollView ScrollView;
    public UIGrid Grid;
    public int MaxInviteNumber = 3;
    public int MaxGroupNumber = 5;

    protected virtual void Awake()
    {
        _itemPref.gameObject.SetActive(false);
    }

    protected virtual void OnEnable()
    { }

    protected virtual void OnDisable()
    { }

    public override void Init(QualifyingLeftPanel manager)
    {
        base.Init(manager);
        MaxInviteNumber = 2;
    }

    public void UpdateUI()
    {
        OnUpdateAllMembers();
    }

    public virtual void OnRemoveOneMember(int playerId)
    {}

    public virtual void OnUpdateOneMember(int playerId)
    {
    }

    public virtual void OnUpdateAllMembers()
    {
    }

    protected virtual void CreateItem()
    { }

    public override void OpenPanel()
    {
        base.OpenPanel();
        // Once _open is set, later opens skip the refresh.
        if (_open)
        {
            return;
        }

        UpdateUI();
        _open = true;
    }

}
