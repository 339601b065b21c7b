/*
 * Shared season panel that shows the player's rank. A subclass picks a score and calls
 * SetDuanData, which looks up the current and next rank. UpdateUI then draws the rank texture, the
 * next rank's small icon with its arrow, and the weekly honor value. Init wires the modes panel
 * and the rewards button and runs a first UpdateUI, and the Invoke handlers open the honor shop
 * and the rules popup.
 */
using UnityEngine;
using CSUI.Core;

public class QualifyingSeasonBasePanel : MonoBehaviour
{
    public QualifyingModesPanel QualifyingModesPanel;
    public WinQualifying _manager;
    public UILabel SeasonEndDataLbl; //赛季结束时间	
    public UILabel SeasonMorningGoingTimes;
    public UILabel SeasonAfternoonGoingTimes;

    #region 新段位信息
    public UILabel CurDuanNameLbl;//大段位的名称
    public UILabel CurDuanScoreLbl;//当前战绩
    public UILabel NextDuanScoreLbl;//下一个大段位的所需要的金牌数量；
    public UILabel NextDuanNameLbl;//下一个段位的名称
    public UILabel HonorValueLbl;//荣誉值
    public DuanTextureLoader CurDuanBigSpriteLoader;
    public GameObject ArrowSprite;
    public UISprite NextDuanSmallSprite;
    public GameObject RestSprite;

    protected Dan _duanData;
    protected Dan _nextDuanData;

    public UILabel DesLab;

    public UIButton btnRewards;
    public UIQualifyingRewards uiRewards;
    #endregion

    public virtual void Init(WinQualifying manager)
    {
        _manager = manager;
        this.QualifyingModesPanel.Init(this);
        RestSprite.gameObject.SetActive(false);

        UpdateUI();

        // The rewards popup starts hidden and is only initialised when the button opens it.
        btnRewards.onClick.Add(new EventDelegate(OnClickShowRewards));
        uiRewards.visibleCtl.SetVisible(false);
    }

    void OnClickShowRewards()
    {
        uiRewards.visibleCtl.SetVisible(true);
        uiRewards.Init();
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    public virtual void UpdateUI()
    {
        // _duanData stays null until a subclass has called SetDuanData successfully.
        CurDuanBigSpriteLoader.Open(_duanData, null, string.Empty);

        if (_nextDuanData != null)
        {
            // The atlas and sprite share the name danpic plus "_small"; without an atlas, the
            // sprite keeps its old look.
            UIAtlas ladderAtals = UITools.UpdateAtlas(_nextDuanData.danpic + "_small");

            if (ladderAtals != null)
            {
                NextDuanSmallSprite.atlas = ladderAtals;
                NextDuanSmallSprite.spriteName = _nextDuanData.danpic + "_small";
                NextDuanSmallSprite.MakePixelPerfect();
            }

            ArrowSprite.gameObject.SetActive(true);
            NextDuanSmallSprite.gameObject.SetActive(true);
        }
        else
        {
            ArrowSprite.gameObject.SetActive(false);
            NextDuanSmallSprite.gameObject.SetActive(false);
        }

        UpdateHonorUI();
    }

    protected void UpdateHonorUI()
    {
        MsgReceiveQualifyingWeekHonorData weekHonorData = ProxyQualifying.Instance.MsgQualifyingWeekHonorData;
        // NGUI colour tags: CurHonor 30 and MaxHonor 100 show a white 30 followed by a blue /100.
        if (weekHonorData != null)
            HonorValueLbl.text = "[ffffff]" + weekHonorData.CurHonor + "[-]" + "[00aeff]/" + weekHonorData.MaxHonor + "[-]";
    }

    protected bool SetDuanData(int score)
    {
        _duanData = XmlsManager.Inst.dan.GetDataByScore(score);
        // The next rank is the entry whose level is one higher; when no such entry exists, it is
        // null.
        _nextDuanData = _duanData != null ? XmlsManager.Inst.dan.GetDataById(_duanData.level + 1) : null;
        CurDuanScoreLbl.text = score.ToString();

        // The score label and the cleared description are written even when the lookup fails; a
        // false return tells the caller to stop.
        DesLab.text = string.Empty;

        if (_duanData == null)
            return false;

        CurDuanNameLbl.text = _duanData.danname;

        if (_nextDuanData != null)
        {
            NextDuanScoreLbl.text = _nextDuanData.needscoremin.ToString();
        }
        else
        {
            // "--" marks that there is no higher rank to reach.
            NextDuanScoreLbl.text = "--";
        }
        return true;
    }

    void OnDestroy()
    {
        // Ends the texture loader that UpdateUI opened.
        CurDuanBigSpriteLoader.End();
    }

    public void Invoke_OpenHonorShopPanel()
    {
        UIManager.GetInstance().ShowWindow(HudType.WinShopHonor, HudType.WinQulifyingRoot, null);
    }

    public virtual void Invoke_OpenQuestionPanel()
    {
        UIManager.GetInstance().ShowWindow(HudType.WinRulesPanel, null);
    }
}
