/*
 * Base for the qualifying left-panel tabs. Init stores the owning panel, OpenPanel activates the
 * object unless _open is already set, and ClosePanel hides it and clears _open.
 */
using UnityEngine;

public class QualifyingSubLeftPanelBase : MonoBehaviour
{

    public QualifyingLeftPanelTabType TabType;
    protected QualifyingLeftPanel _manager;
    protected bool _open = false;


    public virtual void Init(QualifyingLeftPanel manager)
    {
        _manager = manager;
    }

    public virtual void OpenPanel() {
        if (_open) return;
        this.gameObject.SetActive(true);
    }

    public virtual void ClosePanel()
    {
        this.gameObject.SetActive(false);
        _open = false;
    }
}
