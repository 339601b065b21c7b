/*
 * A diamond reward tip. It plays a sound, enables the particle scalers, shows the amount in
 * localized text, and restarts the effect animator, which is switched off 2 seconds later through
 * Invoke. Hide cancels a pending switch-off. Close also deactivates the window after the
 * callbacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class TipsDiamond : TipWinBase
{
    public GameObject CloseBtn;
    public GameObject Effect;
    public UILabel DiamondLbl;
    public List<ParticleScaler> List;

    public override void Show(object[] param, Callback oncallback)
    {
        audio.Play();
        foreach (ParticleScaler scaler in List)
        {
            scaler.enabled = true;
        }
        gameObject.SetActive(true);
        // param[0] fills the {0} slot in the localized text.
        DiamondLbl.text = string.Format(LanguageManager.GetText(LanguageKey.TIPDIAMOND_CONTENT_DIAMONDNUM), param[0]);
        Animator anim = Effect.GetComponent<Animator>();
        if (anim != null)
        {
            // Rebind resets the animator so each Show replays the effect from the start.
            anim.Rebind();
            anim.enabled = true;
        }
        // CloseAnim runs 2 seconds later unless Hide cancels it first.
        Invoke("CloseAnim", 2);
        UIEventListener.Get(CloseBtn).onClick = this.OnClick;

        base.Show(param, oncallback);

    }
    void CloseAnim()
    {
        Animator anim = Effect.GetComponent<Animator>();
        if (anim != null)
        {
            anim.enabled = false;
        }
    }


    public override void Show(object[] param)
    {
        base.Show(param);
    }

    public static object[] getPicId(int itemID)
    {
        TipsUibase itemDetailData = new TipsUibase();
        EquipTool.GetTipsUIBaseByID(itemID, ref itemDetailData);

        if (itemDetailData != null)
        {
            return new object[] { itemDetailData };
        }

        return null;
    }

    public static void GeneratedData(ref object[] data, int picId)
    {
        object[] idList = getPicId(picId);
        data[0] = idList[0];
    }

    public override void Show(object[] param, Callback onClose, Callback<object> oncallbakckOneParam, Callback<object> cancelCallbackOneParam = null)
    {
        // This overload only unbinds the button and stores callbacks; it neither fills nor
        // activates the window.
        UIEventListener.Get(CloseBtn).onClick -= this.OnClick;
        base.Show(param, onClose, oncallbakckOneParam, cancelCallbackOneParam);
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        base.Hide();
        CancelInvoke("CloseAnim");
    }

    protected override void OnClick(GameObject go)
    {
        // The handler was assigned with =, so removing it leaves none, and later clicks do nothing
        // until Show binds it again.
        UIEventListener.Get(CloseBtn).onClick -= this.OnClick;
        base.OnClick(go);
    }

    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
        // Deactivated after the close callbacks have run.
        gameObject.SetActive(false);
    }
}
