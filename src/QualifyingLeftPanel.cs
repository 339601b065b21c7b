/*
 * Stores the owning window and initializes its sub panel with itself as manager.
 */
using UnityEngine;

public class QualifyingLeftPanel : MonoBehaviour
{
    private WinQualifying _manager;
    public QualifyingSubLeftPanelBase friendItem;

    public void Init(WinQualifying manager)
    {
        _manager = manager;
        friendItem.Init(this);
    }
}
