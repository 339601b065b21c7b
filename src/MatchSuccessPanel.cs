/*
 * Runs the PVP match-found panel: a 35-second countdown and the team panels that list matched
 * players and robots. Start subscribes UpdateUI to notifications 9 and 71, and the enter-fight
 * broadcast to the status label; OnDestroy removes all three. UpdateUI reinitialises each
 * MatchVsTeamPanel and places players by troops. Robots go alternately to teams 1 and 2, and
 * unassigned players go into the first panel with room. It then redraws the panels and the title.
 */
using UnityEngine;
using System.Collections.Generic;
using Broadcast;
public class MatchSuccessPanel : MonoBehaviour
{
    public UILabel SendPhotonLbl; //请求匹配提示信息Lable
    public UILabel TimeLbl;  //匹配时间显示Lable

    WinMatch _manager;//管理层

    public List<MatchVsTeamPanel> MachVsTeamPanelList;//两个匹配方集合

    float _timing; //计时变量
    float _timeOut = 35f;  //设置匹配最大时长

    // Lable 重新赋值  接受服务器变化
    public UILabel title;
    public UILabel tipsLable;

    public void Init(WinMatch manager)
    {
        _manager = manager;
        _timing = 0;
    }


    void Start()
    {
        //注册事件响应
        BroadcastMsg.Instance.AddListener<string>(MATCHING_MSG.NOTIFY_REQ_ENTER_FIGHT.ToString(), OnNotifyEnterFight);
        ReceiveNotify.Add(9, OnUpdateUI);
        ReceiveNotify.Add(71, OnUpdateUI);
    }

    void OnDestroy()
    {
        //移除事件响应
        BroadcastMsg.Instance.ReleaseListener<string>(MATCHING_MSG.NOTIFY_REQ_ENTER_FIGHT.ToString(), OnNotifyEnterFight);
        ReceiveNotify.Release((ushort)9, OnUpdateUI);
        ReceiveNotify.Release((ushort)71, OnUpdateUI);
    }

    void OnNotifyEnterFight(string str)
    {
        if (SendPhotonLbl != null)
        {
            // The broadcast string is appended to the localized request text.
            SendPhotonLbl.text = LanguageManager.GetText("WINMATCH_MATCHING_REQUESTTOPHOTON") + str;
        }
    }


    void Update()
    {
        _timing += Time.deltaTime;
        // Elapsed time is truncated before subtracting, e.g. 20.4 s elapsed shows 35 - 20 = 15.
        TimeLbl.text = string.Format(LanguageManager.GetText("WINMATCH_MATCHING_TIMEING"), _timeOut - (int)_timing);//显示匹配的时间
        // At 35 s the panel closes and both a leave-room request and a Photon leave are issued.
        // ClosePanel deactivates this object, so Update stops running.
        if (_timing >= _timeOut)//等匹配时间过长，匹配失败。关闭此匹配界面。
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINMATCH_MATCHING_CONNECTIONTIMEDOUT"));
            ClosePanel();
            new NetSendLeaveRoom();
            PhotonNetwork.LeaveRoom();
        }
    }

    void OnEnable()
    {
        _timing = 0;
        UpdateUI();
    }

    public void OpenPanel()
    {
        _timing = 0;
        gameObject.SetActive(true);
        GameProData.Inst().IsMatching = false;
        GameProData.Inst().LockSwapMatchMode = false;
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新显示数据
    /// </summary>
    public void UpdateUI()
    {
        foreach (var panel in MachVsTeamPanelList)
        {
            panel.Init(this);//MatchVsTeamPanel对象map传入
        }
        // A player is added to every panel whose TeamId equals its troops.
        foreach (var item in GameProData.Inst().playerDataList)//玩家匹配到的房间队伍号码（非0 1 2）
        {
            foreach (var panel in MachVsTeamPanelList)
            {
                if (panel.TeamId == item.troops)//队伍数据 存贮于数据集合节点
                {
                    panel.AddData(item);
                }
            }
        }
        for (int i = 0; i < GameProData.Inst().robotDataList.Count; i++)//机器人匹配到的房间队伍号码
        {
            // Robots get alternating troops written into the shared list: indexes 0, 2 and 4 get
            // 1, indexes 1 and 3 get 2, so 5 robots split 3 and 2.
            if (i % 2 == 0)
            {
                GameProData.Inst().robotDataList[i].troops = 1;
            }
            else
            {
                GameProData.Inst().robotDataList[i].troops = 2;
            }
            foreach (var panel in MachVsTeamPanelList)
            {
                if (panel.TeamId == GameProData.Inst().robotDataList[i].troops)//队伍数据 存贮于数据集合节点
                {
                    panel.AddData(GameProData.Inst().robotDataList[i]);
                }
            }
        }
        foreach (var item in GameProData.Inst().playerDataList)
        {
            // Players with troops 0 go to the first panel with a free slot; when every panel is
            // full they are left out.
            if (item.troops == 0)
            {
                Debug.Log(string.Format("{0},{1},{2}", item.troops, item.id, item.name));
                MatchVsTeamPanel panel = FindLeastItemVsPanel();
                if (panel != null)
                {
                    panel.AddData(item);
                }
            }
        }

        foreach (var panel in MachVsTeamPanelList)
        {
            panel.UpdateUI();
        }
        //更新显示
        if(GameProData.Inst().curSelectRoom != null)
        {
            XmlMap tempXmlMap = XmlsManager.Inst.xmlMap.getDataByScenceId(GameProData.Inst().curSelectRoom.mapId);
            // The title and tip are set only when a room is selected and the last room's mode is
            // not Pve. The map is found by the selected room's mapId.
            if (PhotonTool.lastRoomData.gameMode != "Pve")	/// pve 匹配的变化
            {
                title.text = tempXmlMap.msg;
                tipsLable.text = string.Format("[c1d1de]{0}[-]", XmlsManager.Inst.tips.GetTip());
            }
        }
    }

    /// <summary>
    /// 获取第一个未满的队伍面板
    /// </summary>
    /// <returns></returns>
    public MatchVsTeamPanel FindLeastItemVsPanel()
    {
        MatchVsTeamPanel panel = null;
        foreach (var item in MachVsTeamPanelList)
        {
            // Returns the first panel, in list order, whose data count is below its slot count, or
            // null when all are full.
            if (item.Datas.Count < item.GetItemsCount())
            {
                panel = item;
                break;
            }
        }

        return panel;
    }


    void OnUpdateUI()
    {
        UpdateUI();
    }
}
