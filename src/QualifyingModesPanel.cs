/*
 * Shows the current qualifying mode's name and sets the window background texture that goes with
 * it. Init loads the mode list from configuration and draws once; while enabled, three broadcast
 * messages trigger UpdateUI again. UpdateUI resolves a mode id, finds the matching entry in _datas
 * and stores it as Data. The left and right buttons send a mode-change request for the
 * neighbouring entry in the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QualifyingModesPanel : MonoBehaviour
{
    /// <summary>
    /// 玩法名称文本
    /// </summary>
    public UILabel ModeNameLbl;
    /// <summary>
    /// 向左切换玩法按钮
    /// </summary>
    public GameObject LeftBtn;
    /// <summary>
    /// 向右切换玩法按钮
    /// </summary>
    public GameObject RightBtn;

    /// <summary>
    /// Owning season panel; its own _manager supplies the WinType that decides between single and
    /// team play.
    /// </summary>
    private QualifyingSeasonBasePanel _manager;

    private Modes _data;

    /// <summary>
    /// 玩法数据列表
    /// </summary>
    private List<Modes> _datas;
    private int _curMode = 0;

    /// <summary>
    /// Last mode matched by UpdateUI; it stays null until a match has been found.
    /// </summary>
    public Modes Data
    {
        get
        {
            return _data;
        }
    }

    public void Init(QualifyingSeasonBasePanel manager)
    {
        _manager = manager;
        _datas = XmlsManager.Inst.modes.QualifyingList;
        UpdateUI();

        //目前只有组队可以切换模式
        LeftBtn.SetActive(false);
        RightBtn.SetActive(false);
    }

    private void OnEnable()
    {
        SetBG();      
        // These listeners are released in OnDisable with the same keys and handler.
        Broadcast.BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.ChangeQualifyingMode.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.AddListener(WinQualifyingRoomMsg.UpdateQualifyingRoomState.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.AddListener(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString(), UpdateUI);
    }

    private void SetBG()
    {
      
        UpdateUI();
    }

    private void OnDisable()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.ChangeQualifyingMode.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(WinQualifyingRoomMsg.UpdateQualifyingRoomState.ToString(), UpdateUI);
        Broadcast.BroadcastMsg.Instance.ReleaseListener(SeasonTeamPanelMsg.TQCreateTeamSuccess.ToString(), UpdateUI);
    }

    public void UpdateUI()
    {
        // Nothing is drawn until both the mode list and the server's team qualifying data exist.
        if (_datas == null || _datas.Count == 0 || ProxyQualifying.Instance.MsgGetTeamQualifyingData == null)
        {
            return;
        }
        if (_manager._manager.WinType == GameQualifyingType.Single)
        {
            _curMode = ProxyQualifying.Instance.MsgGetTeamQualifyingData.ModeId;
        }
        else
        {
            //组队竞技，指定组队竞技模式，防止战术竞技组战队对战图标错误
            _curMode = 602;
        }
        foreach (Modes modes in _datas)
        {
            if (modes.id == _curMode)
            {
                _data = modes;
            }
        }

        if(_data == null)
            return;

        MsgAddMatchQualifyingData data = ProxyQualifying.Instance.FindQualifyTeamMemberData(GameProData.Inst().player.me.playerID);
        // Hides both buttons when the player is not master or when the owner is the team panel;
        // this method never shows them again.
        if (data.QualifyMemberData.Master == 0 || _manager is QualifyingSeasonTeamPanel)
        {
            LeftBtn.SetActive(false);
            RightBtn.SetActive(false);
        }

        ModeNameLbl.text = _data.modeMsg;

        string sprName = string.Empty;
        // A team-mode window with no team yet (PlayerTeamId of 0 or below) uses a fixed texture;
        // otherwise the path is built from the mode's modeStr.
        if (ProxyQualifyingTeam.Instance.PlayerTeamId <= 0 && _manager._manager.WinType == GameQualifyingType.Team)
        {
            sprName = "Txus/UITexs/modes_QuaTeam";
        }
        else
        {
            sprName = "Txus/UITexs/modes_" + _data.modeStr;
        }
        CSUI.Core.UIManager.GetInstance().SetUITxuBG(sprName);
        WinQualifyingRoot.Inst.windowData.TxbgName = sprName;
    }

    public void Invoke_LeftSwapMode()
    {
        new NetSendQualifyingChangeMode(GetSwapMode(true));
    }

    public void Invoke_RightSwapMode()
    {
        new NetSendQualifyingChangeMode(GetSwapMode(false));
    }

    /// <summary>
    /// Steps one entry from the current mode's index and wraps around at both ends. For example,
    /// with 3 modes, left from index 0 gives -1, which becomes 2; right from index 2 gives 3, which
    /// becomes 0.
    /// </summary>
    private int GetSwapMode(bool left)
    {
        int index = _datas.IndexOf(_data);
        if (left)
        {
            index--;
        }
        else
        {
            index++;
        }
        if (index < 0)
        {
            index = _datas.Count - 1;
        }
        else if(index > _datas.Count - 1)
        {
            index = 0;
        }
        return _datas[index].id;
    }
}
