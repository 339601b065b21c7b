/*
 * Drives the PVE matching-success panel: a countdown with a progress bar, a grid of player slots,
 * and the handshake that lets the fight start. Awake registers for notification 61, which only
 * sets isEnterFightReady. Update turns that flag into message 62 once at least 11 seconds have
 * passed. At 30 seconds Update closes the panel, sends a leave-room request and leaves the Photon
 * room. OpenPanel and ClosePanel set or clear the shared raid and GvG waiting flags, and OnEnable
 * resets the timer and refreshes the slots.
 */
using UnityEngine;
using Broadcast;
public class MatchPveSuccessPanel : MonoBehaviour
{
    public UILabel SendPhotonLbl;//暂无使用
    public UILabel TimeLbl;

    WinMatchPve _manager;//管理层

    float _timing; //计时变量
    float _timeOut = 30f;  //设置匹配最大时长

    public UISlider mUISlider;//进度条
    public UILabel TipsLbl;//文字提示
    public UIGrid mGrid;//容器
    public MatchPvePlayerItem PlayerItem;//模板

    public TextureResourceLoad txuResLoader;//资源加载器

    public void Init(WinMatchPve manager)
    {
        _manager = manager;
        _timing = 0;
    }

    private void InitBG(string bgname)
    {
        if (!string.IsNullOrEmpty(bgname))
        {
            txuResLoader = GTool.GetComponentInChildByPath<TextureResourceLoad>(gameObject, "background/Texture");
            txuResLoader.LoadHotResource(bgname);
        }
    }

    void Awake()
    {
        _timing = 0;
        PlayerItem.gameObject.SetActive(false);
        //注册事件响应
        ReceiveNotify.Add(61, OnNotifyEnterFightReady);//接受服务器通知戒指房间匹配玩家准备完成

        // Raid types 1 and 2 each load their own background image; any other type loads none.
        if (WinRaidModelManager.curRaidType == 1)
        {
            InitBG("pic_match_pve_alone_1");
        }
        else if (WinRaidModelManager.curRaidType == 2)
        {
            InitBG("pic_match_pve_many_1");
        }
    }

    void OnDestroy()
    {
        //移除事件响应
        ReceiveNotify.Release((ushort)61, OnNotifyEnterFightReady);
    }

    void OnNotifyEnterFight(string str)
    {

    }

    /// <summary>
    /// Notification 61 sets this, and Update clears it when it sends message 62, so each
    /// notification produces one request.
    /// </summary>
    bool isEnterFightReady = false;

    /// <summary>
    /// 接受服务器通知戒指房间匹配玩家准备完成,可以允许进入地图
    /// </summary>
    void OnNotifyEnterFightReady()
    {
        CSDebug.Log("OnNotifyEnterFightReady//" + GameProData.Inst().enterFifhtByRoomData.gameModeId);
        isEnterFightReady = true;
    }

    void Update()
    {
        //设置默认状态提示语句
        if (TipsLbl != null && _timing == 0)
        {
            // _timing is exactly 0 only on the first frame after Init, OnEnable or ClosePanel
            // reset it, so a new tip is picked once per reset.
            TipsLbl.text = XmlsManager.Inst.tips.GetTip();
        }

        _timing += Time.deltaTime;
        if (mUISlider != null)
        {
            // The bar fills over the first 10 seconds, e.g. 4 s gives 0.4, and then stays full.
            if (_timing <= 10)
                mUISlider.value = _timing / 10;
            else
                mUISlider.value = 1;
        }

        // Elapsed time is truncated to whole seconds before subtracting, e.g. 12.7 s elapsed shows
        // 30 - 12 = 18.
        TimeLbl.text = string.Format(LanguageManager.GetText("WINMATCH_MATCHING_TIMEING"), _timeOut - (int)_timing);//显示匹配的时间

        if (_timing >= _timeOut)//等匹配时间过长，匹配失败。关闭此匹配界面。
        {
            InfoQueue.I.Enqueue(LanguageManager.GetText("WINMATCH_MATCHING_CONNECTIONTIMEDOUT"));
            ClosePanel();
            new NetSendLeaveRoom();
            PhotonNetwork.LeaveRoom();
        }
        // 接受服务器通知戒指房间匹配玩家准备完成,可以允许进入地图
        if (_timing >= 11 && isEnterFightReady)
        {
            // A notification received at 3 s waits until the first frame at or after 11 s; one
            // received later is answered on the next frame.
            isEnterFightReady = false;
            ReceiveNotify.AddMessage(62);//发给服务器请求进入战斗确认
        }
    }

    void OnEnable()
    {
        _timing = 0;
        UpdateUI();
    }

    void OnDisable()
    {
        GameProData.Inst().isRaidWaitPlayer = false;
        GameProData.Inst().isGvGWaitPlayer = false;
    }

    public void OpenPanel()
    {
        gameObject.SetActive(true);
        GameProData.Inst().isRaidWaitPlayer = true;
        GameProData.Inst().isGvGWaitPlayer = true;
        GameProData.Inst().IsMatching = false;
        GameProData.Inst().LockSwapMatchMode = false;

        ReceiveNotify.AddMessage(7010);//暂时解决匹配后缺少打开安全服数据
    }

    public void ClosePanel()
    {
        _timing = 0;
        GameProData.Inst().isRaidWaitPlayer = false;
        GameProData.Inst().isGvGWaitPlayer = false;

        CSUI.Core.UIManager.GetInstance().HideWindow(HudType.WinMatchPve, null);
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.winCreateRoomRaid);
    }

    /// <summary>
    /// 更新显示数据
    /// </summary>
    public void UpdateUI()
    {
        // Raid type 1 returns before the grid is touched, so its slots are never built or filled.
        if (WinRaidModelManager.curRaidType == 1)   // 单人灭世不显示
            return;

        if (mGrid != null)
        {
            var count = mGrid.transform.childCount;//获取当前容器所有子物体，之后继续补充
            if (count == 0)
            {
                // The first call builds exactly 10 slots from the hidden template, and later calls
                // reuse them.
                for (var i = 0; i < 10; i++)
                {
                    Transform go = GTool.CreateCloneItem(mGrid.transform, PlayerItem.transform);
                }
            }

            int currMaxPlayer = WinRaidModelManager.currMaxPlayer;

            count = mGrid.transform.childCount;
            int dataCount = GameProData.Inst().playerDataList.Count;
            // Example with 3 players and currMaxPlayer 5: slots 0-2 show players, slots 3-4 show
            // empty placeholders and slots 5-9 are hidden.
            for (var i = 0; i < 10; i++)
            {
                GameObject child = (mGrid.transform.GetChild(i) as Transform).gameObject;

                if (i < dataCount)
                {
                    child.SetActive(true);

                    //更新每个玩家的信息
                    var playerData = GameProData.Inst().playerDataList[i];
                    var item = child.GetComponent<MatchPvePlayerItem>();
                    item.UpdateUI(playerData);
                }
                else if (i < currMaxPlayer)
                {
                    child.SetActive(true);
                    var item = child.GetComponent<MatchPvePlayerItem>();
                    item.ClearUI();
                }
                else
                {
                    child.SetActive(false);
                }
            }

            mGrid.Reposition();
        }
    }

    void OnUpdateUI()
    {
        UpdateUI();
    }
}
