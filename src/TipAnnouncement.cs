/*
 * Shows an announcement tip with an optional title and content inside Root. Awake puts the window
 * panel at depth 300 and its scroll view at 301, so the content draws above the frame. The
 * four-argument Show stores the one-parameter callback and delegates to the two-argument Show, and
 * Close runs that callback with null before the base close.
 */
using UnityEngine;

public class TipAnnouncement : TipWinBase
{
    public GameObject btn;
    public UILabel TitleLbl;
    public UILabel ContentLbl;
    public GameObject Root;

    private void Awake()
    {
        UIPanel depth = GetComponent<UIPanel>();
        depth.renderQueue = UIPanel.RenderQueue.Automatic;
        depth.depth = 300;
        depth.sortingOrder = 5;
        UIPanel panle = transform.FindChild("Root/Scroll View").GetComponent<UIPanel>();
        panle.renderQueue = UIPanel.RenderQueue.Automatic;
        panle.depth = 301;
        panle.sortingOrder = 5;
    }

    public override void Show(object[] param, Callback oncallback)
    {
        base.Show(param, oncallback);
        this.Root.SetActive(true);
        // Two or more entries fill the title from param[0] and the content from param[1]; a single
        // non-null entry fills only the content. param needs at least one entry.
        if (param.Length > 1)
        {
            TitleLbl.text = string.Format("[58c7eb]{0}[-]", param[0]);
            ContentLbl.text = string.Format("[d0e2e6]{0}[-]", param[1]);
        }
        else if (param[0] != null)
            ContentLbl.text = string.Format("[d0e2e6]{0}[-]", param[0]);
        UIEventListener.Get(btn).onClick = OnClick;
    }

    public override void Show(object[] param, Callback onClose, Callback<object> oncallbakckOneParam, Callback<object> cancelCallbackOneParam = null)
    {
        this.oncallbakckOneParam = oncallbakckOneParam;
        Show(param, onClose);
    }

    public override void Hide()
    {
        this.Root.SetActive(false);
        base.Hide();
    }

    protected override void OnClick(GameObject go)
    {
        base.OnClick(go);
    }

    public override void Close(bool cancle = false)
    {
        if (this.oncallbakckOneParam != null)
        {
            this.oncallbakckOneParam.Invoke(null);
            // Clearing it means the callback runs at most once per stored assignment.
            this.oncallbakckOneParam = null;
        }
        base.Close(cancle);
    }

    private void OnApplicationQuit()
    {
    }

    private void init()
    {
    }
}
