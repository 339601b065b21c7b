/*
 * A level-up tip. It shows icons for the previous and current level from the levelup table, plays
 * the animation and sound, and shows the level name and level text. Update counts time since Show,
 * and clicks are ignored until more than 2 seconds have passed. Close hides the animation,
 * broadcasts LevelUpEnd, and clears evaluation data if that window is open.
 */
using UnityEngine;

public class TipsLevelup : TipWinBase
{
    public GameObject CloseBtn;
    public GameObject LevelUpEffect;
    public UILabel LevelLbl;
    public UILabel LevelName;
    public UISprite PreIcon;
    public UISprite NextIcon;
    public Animator Anim;
    private Levelup preLevel;
    private Levelup curLevel;
    private float _curTime;

    public override void Show(object[] param, Callback oncallback)
    {
        // Reset so the 2-second click guard counts from this Show.
        _curTime = 0;
        gameObject.SetActive(true);
        ShowPreIcon();
        ShowEffect();
        base.Show(param, oncallback);
    }

    private void Update()
    {
        // Runs only while the window is active.
        _curTime += Time.deltaTime;
    }

    void ShowEffect()
    {
        Anim.gameObject.SetActive(true);
        audio.Play();
        if (Anim != null)
        {
            Anim.enabled = false;
            Anim.enabled = true;
        }
        ShowLabel();
        UIEventListener.Get(CloseBtn).onClick = this.OnClick;
    }

    void ShowPreIcon()
    {
        preLevel = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.PreData.level);
        if (preLevel != null)
        {
            PreIcon.atlas = UITools.UpdateAtlas(preLevel.icon);
            PreIcon.spriteName = preLevel.icon;
        }
    }

    public void ShowLabel()
    {
        curLevel = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level);
        if (curLevel != null)
        {
            NextIcon.atlas = UITools.UpdateAtlas(curLevel.icon);
            NextIcon.spriteName = curLevel.icon;
        }
        ChangeName();
    }

    public void ChangeName()
    {
        // Uses the curLevel that ShowLabel just loaded, so ShowLabel must run first.
        LevelName.text = curLevel.name;
        LevelLbl.text = UITools.GetLevelStr(curLevel.level);
    }

    public override void Show(object[] param)
    {
        base.Show(param);
    }

    public static object[] getPicId(int itemID)
    {
        Uibase itemDetailData = new Uibase();
        EquipTool.GetUIBaseByID(itemID, ref itemDetailData);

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
        UIEventListener.Get(CloseBtn).onClick -= this.OnClick;
        base.Show(param, onClose, oncallbakckOneParam, cancelCallbackOneParam);
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        base.Hide();
    }

    protected override void OnClick(GameObject go)
    {
        // For example, a click at 1.5 seconds is ignored and one at 2.1 seconds proceeds. Removing
        // the handler first means only one close happens.
        if (_curTime > 2)
        {
            UIEventListener.Get(CloseBtn).onClick -= this.OnClick;
            base.OnClick(go);
        }
    }

    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
        Anim.gameObject.SetActive(false);
        gameObject.SetActive(false);
        // Broadcast after the window is deactivated.
        Broadcast.BroadcastMsg.Instance.Broadcast(PlayerMsg.LevelUpEnd.ToString());
        if (DataManagerEvaluation.Inst._isOpenWin)
        {
            DataManagerEvaluation.Inst.Clear();
        }
    }
}
