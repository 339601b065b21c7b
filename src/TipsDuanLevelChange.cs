/*
 * A rank-change tip. Show needs param[0] (old level) and param[1] (new level) as boxed ints and
 * hands them to DuanLevelChangeCtrl after Init(this). A null param returns without showing the
 * window or storing onClose.
 */
using UnityEngine;

public class TipsDuanLevelChange : TipWinBase
{
    public DuanLevelChangeCtrl DuanLevelChangeCtrl;

    public override void Show(object[] param, Callback oncallback)
    {
        if (param == null) { return; }

        DuanLevelChangeCtrl.Init(this);
        gameObject.SetActive(true);

        base.Show(param, oncallback);

        int oldLevel = (int)param[0];
        int nowLevel = (int)param[1];

        DuanLevelChangeCtrl.OpenPanel(oldLevel, nowLevel);
    }

    public override void Show(object[] param)
    {
        if (param == null) { return; }
        base.Show(param);
    }

    public override void Hide()
    {
        base.Hide();
        gameObject.SetActive(false);
    }

    protected override void OnClick(GameObject go)
    {
        Hide();
        Close(false);
    }

    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
        // Close runs the callbacks and then hides. OnClick hides first as well, and a second Hide
        // only deactivates again.
        Hide();
    }
}
