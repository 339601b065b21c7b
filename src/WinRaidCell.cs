/*
 * Serves as a list cell in one of three modes, set by whichever Init method ran last: a type
 * header (InitType), a mode entry (InitMode) or an MPMark entry built from a RaidChapter
 * (InitModeForMP). The mode stored in _vType decides how selection is drawn and whether Update
 * refreshes the timer. Every mode reports its Type through the callback on click. MPMark cells
 * compare server time with the chapter's begin and end times, write the resulting state back to
 * the chapter and show one of three time panels.
 */
using UnityEngine;
using System;

public class WinRaidCell : WinCustomCell
{
	/// <summary>
	/// Id passed to the click callback: the mark or mode id, or the chapter id in MPMark mode. The
	/// manager matches cells by this value.
	/// </summary>
	public int Type;
	public UISprite modeicon;
	public UISprite modelable;

	//组队赛show
	public GameObject gGobjTimeActingMP;
	public GameObject gGobjTimeOpenMP;
	public GameObject gGobjTipGameOverMP;

	//组队赛文本
	public UILabel gTxtTipOpen; //开启时间文本
	public UILabel gTxtTipGameOver;//结束时间文本

	public UILabel gTxtTimeActing; //进行中倒计时文本
	public UILabel gTxtTimeOpen; //开启时间 时间文本

	public UILabel txtDiffMP;
	public UISprite txuDiffBgMP;
	public UISprite txuUnselectBG;
	
	/// <summary>
	/// Chapter shown in MPMark mode, set only by InitModeForMP. RefreshSelectForMP reads it, so
	/// that mode needs InitModeForMP to have run first.
	/// </summary>
	RaidChapter gItemRC;
	
	private Action<int> _typeCallBack;
	private WinRoomCell.RoomType _vType;

    public void InitType(int type, string name, string modeIcon, Action<int> callBack)
	{
		_vType = WinRoomCell.RoomType.Type;

		Type = type;
		_typeCallBack = callBack;
		cellName.text = name;
		if (modeicon != null)
		{
			modeicon.spriteName = modeIcon;
		}
	}

	/// <summary>
	/// Sets the labels and colours from the chapter's difficulty, then computes the time state at
	/// once so the panels are right before the first Update tick.
	/// </summary>
	public void InitModeForMP(RaidChapter item, Action<int> callBack)
	{
		_vType = WinRoomCell.RoomType.MPMark;
		Type = item.id;
		gItemRC = item;
		
		_typeCallBack = callBack;
		cellName.text = item.levelname;
		txtDiffMP.text = Diff2Desc(item.diffForMP);
		txuDiffBgMP.spriteName = Diff2BgName(item.diffForMP);
		cellName.color = Diff2TitleColor(item.diffForMP);
		
        RefreshTimeForMP();
        setModelable(item.modelable);
	}

	/// <summary>
	/// Unselected title colour for each difficulty; an unlisted value stays white.
	/// </summary>
	Color Diff2TitleColor(EDiffRaid diffForMP)
	{
		Color c2 = Color.white;
		switch(diffForMP)
		{
		case EDiffRaid.Normal:
			c2 = new Color32(59, 133, 59, 255);
			break;
		case EDiffRaid.Hard:
			c2 = new Color32(150, 102, 33, 255);
			break;
		case EDiffRaid.Hell:
			c2 = new Color32(141, 78, 78, 255);
			break;
		case EDiffRaid.Nightmare:
			c2 = new Color32(142, 63, 198, 255);
			break;
		default:
			break;
		}
		return c2;
	}
	
	string Diff2BgName(EDiffRaid diffForMP)
	{
		string c2 = string.Empty;
		switch(diffForMP)
		{
		case EDiffRaid.Normal:
            c2 = "comm_1_secondtab_normal";
			break;
		case EDiffRaid.Hard:
            c2 = "comm_1_secondtab_difficuty";
			break;
		case EDiffRaid.Hell:
            c2 = "comm_1_secondtab_nightmare";
			break;
        case EDiffRaid.Nightmare:
            c2 = "comm_1_secondtab_nightmare_new";
            break;
		default:
			break;
		}
		return c2;
	}
	
	/// <summary>
	/// The state is NoStart before timeBegin, Acting from timeBegin through timeEnd inclusive, and
	/// Ended after timeEnd. For example, at server time 20:30 with a 20:00 to 21:00 window, ts2Diff
	/// is +30 min and ts3Diff is -30 min, so the cell shows Acting with 00:30:00.
	/// </summary>
	void RefreshTimeForMP()
	{
		if(gItemRC != null)
		{
			TimeSpan ts2Diff = GameProData.Inst().raidDataManager.timeServer - gItemRC.timeBegin;
			TimeSpan ts3Diff = GameProData.Inst().raidDataManager.timeServer - gItemRC.timeEnd;
			//未开始
			if(ts2Diff.TotalSeconds < 0)
			{
				// The state is written to the chapter as well as to the panels.
				gItemRC.timeStateToRaid = ETimeStateToRaid.NoStart;
				SetTimeState(ETimeStateToRaid.NoStart);
				gTxtTipOpen.text =  LanguageManager.GetText("WIN_RAID_TIPS_OPENTIME");
				gTxtTimeOpen.text = gItemRC.timeBegin.ToString("HH:mm");
			}
			else if(ts2Diff.TotalSeconds >= 0 && ts3Diff.TotalSeconds <= 0)//进行中
			{
				gItemRC.timeStateToRaid = ETimeStateToRaid.Acting;
				SetTimeState(ETimeStateToRaid.Acting);
				TimeSpan ts = gItemRC.timeEnd - GameProData.Inst().raidDataManager.timeServer;
				// Remaining time to timeEnd, shown as hours, minutes and seconds with two digits
				// each.
				gTxtTimeActing.text =  ts.Hours.ToString("00")+":"+ts.Minutes.ToString("00")+":"+ts.Seconds.ToString("00");
			}
			else if(ts3Diff.TotalSeconds > 0)//结束
			{
				gItemRC.timeStateToRaid = ETimeStateToRaid.Ended;
				SetTimeState(ETimeStateToRaid.Ended);
				gTxtTipGameOver.text =  LanguageManager.GetText("WIN_RAID_TIPS_GAMEOVER");
			}
		}
	}
	
	/// <summary>
	/// For each known state exactly one of the three panels is active.
	/// </summary>
	void SetTimeState(ETimeStateToRaid state)
	{
		gGobjTimeOpenMP.SetActive(state == ETimeStateToRaid.NoStart);
		gGobjTimeActingMP.SetActive(state == ETimeStateToRaid.Acting);
		gGobjTipGameOverMP.SetActive(state == ETimeStateToRaid.Ended);
	}
	
	public string Diff2Desc(EDiffRaid eDiff)
	{
		string str = string.Empty;
		switch(eDiff)
		{
		case EDiffRaid.Normal:
			str =  LanguageManager.GetText("RAIDDIFFNORMAL");
			break;
		case EDiffRaid.Hard:
			str =  LanguageManager.GetText("RAIDDIFFEM");
			break;
		case EDiffRaid.Hell:
			str =  LanguageManager.GetText("RAIDDIFFDY");
			break;
		case EDiffRaid.Nightmare:
			str =  LanguageManager.GetText("NIGHTMARE");
			break;
		default:
			break;
		}

		return str;
	}
	
	/// <summary>
	/// Only MPMark cells tick. They recompute the time state on every 30th frame, so the countdown
	/// updates in steps rather than every frame.
	/// </summary>
	void Update()
	{
		if(_vType == WinRoomCell.RoomType.MPMark)
		{
			if (Time.frameCount%30 == 0)
			{
				RefreshTimeForMP();
			}
		}
	}
	
	public void InitMode(int type, string name, int modelable, Action<int> callBack)
    {
		_vType = WinRoomCell.RoomType.Mode;

        Type = type;
        _typeCallBack = callBack;
        cellName.text = name;
        setModelable(modelable);

    }

    /// <summary>
    /// Cells without a modelable sprite skip this. Otherwise the mult atlas is loaded first, tags 1
    /// to 3 choose a sprite, and any other value clears it.
    /// </summary>
    private void setModelable(int type)
    {
        if (modelable == null)
        {
            return;
        }
        
        modelable.atlas = UITools.UpdateAtlas("mult");
        switch (type)
        {
            case 1:
                modelable.spriteName = "mult_mode_new2";
                break;
            case 2:
                modelable.spriteName = "mult_mode_hot2";
                break;
            case 3:
                modelable.spriteName = "mult_mode_classic2";
                break;
            default:
                modelable.spriteName = "";
                break;
        }

    }
	
	/// <summary>
	/// MPMark cells draw selection only through their own colours; the other modes use the base
	/// selection and then the label colour.
	/// </summary>
	public override void RefreshSelete(bool selete)
	{
		if(_vType == WinRoomCell.RoomType.MPMark)
		{
			RefreshSelectForMP(selete);
		}
		else
		{
			base.RefreshSelete(selete);
            ChangeLabelColor(selete);
		}
	}

	/// <summary>
	/// Selected means a white title on a background coloured by difficulty; unselected means the
	/// difficulty title colour on a fixed dark background.
	/// </summary>
	void RefreshSelectForMP(bool selete)
	{
		if(selete)
		{
			cellName.color = Color.white;
			switch(gItemRC.diffForMP)
			{
			case EDiffRaid.Normal:
				txuUnselectBG.color =  new Color32(52, 154, 7, 255);
				break;
			case EDiffRaid.Hard:
				txuUnselectBG.color = new Color32(198, 140, 0, 255);
				break;
			case EDiffRaid.Hell:
				txuUnselectBG.color = new Color32(142, 63, 198, 255);
				break;
			case EDiffRaid.Nightmare:
				txuUnselectBG.color = new Color32(142, 63, 198, 255);
				break;
			default:
				break;
			}

		}
		else
		{
			cellName.color = Diff2TitleColor(gItemRC.diffForMP);
			txuUnselectBG.color = new Color32(26, 38, 51, 255);
		}
	}

	public override void RefreshSeleteType(bool selete)
	{
		base.RefreshSeleteType(selete);
        ChangeLabelColor(selete);
	}

    /// <summary>
    /// Uses the base class field _seleted rather than its argument; both callers run the base
    /// method just before this one. MPMark cells are left unchanged.
    /// </summary>
    private void ChangeLabelColor(bool selete)
    {
        if (_vType == global::WinRoomCell.RoomType.Type)
        {
            if (_seleted)
            {
                cellName.color = Color.white;
            }
            else
            {
                cellName.color = new Color(133 / 255.0f, 173 / 255.0f, 186 / 255.0f);
            }
        }
        else if (_vType == global::WinRoomCell.RoomType.Mode)
        {
            if (_seleted)
            {
                cellName.color = Color.white;
            }
            else
            {
                cellName.color = new Color(133 / 255.0f, 173 / 255.0f, 186 / 255.0f);
            }
        }
    }

    /// <summary>
    /// All three modes report Type through the same callback; a null callback is skipped.
    /// </summary>
    public override void OnCellClick(GameObject clickObj)
    {
        switch (_vType)
        {
            case global::WinRoomCell.RoomType.Type:
                if (_typeCallBack != null)
                {
                    _typeCallBack(Type);
                }
                break;
            case global::WinRoomCell.RoomType.Mode:
                if (_typeCallBack != null)
                {
                    _typeCallBack(Type);
                }
                break;
			case global::WinRoomCell.RoomType.MPMark:
                if (_typeCallBack != null)
                {
                    _typeCallBack(Type);
                }
                break;
            default:
                break;
        }
        return;
    }

}
