using System.Collections.Generic;
using CSUI.Core;
using UnityEngine;

/// <summary>
/// Handles the system menu: buttons for closing the window and opening the guide, plus a
/// code-exchange field. Start routes both buttons to ButtonClick and subscribes to reply 7452. Each
/// reply either turns the exchange items into reward tips for a popup or shows a localized error
/// chosen by ErrorId.
/// </summary>
public class WinSystemManager : BaseWin
{
    public UIButton mCloseBtn;

    public UIButton changeLocal;
    public UIButton exitGame;

    //课程介绍按钮
    public UIButton OperatingButton;

    public UIInput putCode;


    static Dictionary<string, int> qb;


	
	void Start ()
    {
        // Both buttons share one handler, which tells them apart by GameObject name.
        UIEventListener.Get(mCloseBtn.gameObject).onClick = ButtonClick;
        UIEventListener.Get(OperatingButton.gameObject).onClick = ButtonClick;
        // Registered in Start and released in OnDestroy, so exchange replies are handled for as
        // long as the object exists.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(7452.ToString(), UpdateUIItemTips);
	}

    void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(7452.ToString(), UpdateUIItemTips);
    }

    void ButtonClick(GameObject button)
    {
        // The cases match the scene object names "CloseButton" and "OperatingButton", so renaming
        // either object silently disables its action.
        switch (button.name)
        {
            case "CloseButton":
                onClose();
                break;
            case "OperatingButton":
                HudManager.Instance.OpenHud(HudType.winGuideHelp, HudLoadType.Loader, true, false);
                break;

            default:
                break;
        }
    }
	public void onClose()
	{
		Close();
	}
    public void exitCSGameonCallback()
    {
        PhonePlatformEvent.PlatformExitGame();
	}
    //课堂介绍
    public void OperatingButtonCallback()
    {
    }

    



    public void ChanglocalCallback()
    {

    }

   


    #region 兑换码
    public void CheckLimitLengthOnSubmit()
    {
        int len = 0;
        // The exchange code is cut to 20 characters, and the text colour is reset afterwards.
        putCode.value = GameStaticData.checkStrLengthLimit(putCode.value, 20, out len);
        putCode.activeTextColor = UnityEngine.Color.white;
    }

    public void CodeCallback()
    {
        new NetSendExchangeGet( putCode.value);
    }

    /// <summary>
    /// CS-2311:兑换码
    /// </summary>
    /// <param name="msg"></param>
    void UpdateUIItemTips(MsgBase msg)
    {
        MsgExchangeGet Data = msg as MsgExchangeGet;
        // ErrorId 0 shows the rewards. Values 1 to 3 have their own tips, and every other value
        // falls back to the fourth error tip.
        if (Data.ErrorId == 0)
        {
            ShowResult(Data.List);
        }
        else if (Data.ErrorId == 1)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_1));
        }
        else if (Data.ErrorId == 2)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_2));
        }
        else if (Data.ErrorId == 3)
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_3));
        }
        else
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINSETTING_TIP_EXCHANGE_ERROR_4));
        }
    }
    /// <summary>
    /// 兑换结果
    /// </summary>
    /// <param name="ranageDataList"></param>
    void ShowResult(List<ExchangeGetData> ranageDataList)
    {
        List<object> _lst = new List<object>();
        ExchangeGetData _data = null;
        // Gathers one tip object per usable entry. Entries that are null, or whose ItemId is 0,
        // add nothing.
        for (int i = 0; i < ranageDataList.Count; i++)
        {
            _data = ranageDataList[i];
            GetReward(ref _lst, _data);
        }

        // If no entry gave a tip, no popup opens. The popup receives an array that holds 0
        // followed by the tip objects.
        if (_lst.Count > 0)
        {
            TipPropSubWin.ShowPropReward(new object[]{ 0,_lst.ToArray()});
        }
    }

    private void GetReward(ref List<object> lst, ExchangeGetData elem)
    {
        if (elem == null)
        {
            return;
        }
        TipsUibase _tempTipUiBase = null;
        if (elem.ItemId != 0)
        {
            _tempTipUiBase = GetRewardElem(elem.ItemId, elem.Nums);
            if (_tempTipUiBase != null)
                lst.Add(_tempTipUiBase);
        }
    }

    /// <summary>
    /// Builds a display entry for an item and sets its count. For example, id 1001 with count 3
    /// gives a tip with num 3. An id of 0, or a lookup that leaves the reference null, returns
    /// null.
    /// </summary>
    private TipsUibase GetRewardElem(int id, int count)
    {
        if (id != 0)
        {
            TipsUibase _tempTipUiBase = new TipsUibase();

            EquipTool.GetTipsUIBaseByID(id, ref _tempTipUiBase);

            if (_tempTipUiBase != null)
            {
                _tempTipUiBase.num = count;
            }
            else
            {
                return null;
            }
            return _tempTipUiBase;
        }
        return null;
    }


    #endregion
}
