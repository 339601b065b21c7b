/*
 * Runs the on-screen marquee. AddToList records each message in MarqueeList and in one of three
 * queues by type, and Update moves a state machine through Closed, Openning, Opened and Closing.
 * MarqueeList.Count picks the step each frame: open when anything waits, scroll on when more than
 * the shown item waits, and close when only that item remains. The queues pick which message
 * shows, with system and ES announcements before chat and chat before tips. A clock started after
 * each item finishes scrolling holds every advance for three seconds. While nothing is queued, a
 * random server filler line is added every _interval seconds, and SendSystemNotice repeats system
 * notices per id.
 */
using Broadcast;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MarqueeManager : MonoBehaviour
{
    /// <summary>
    ///  置低跑马灯CD时间
    /// </summary>
    public static int normalCDTime = 60;
    /// <summary>
    ///  置高跑马灯CD时间
    /// </summary>
    public static int battleCDTime = 60;

    /// <summary>
    /// Set in Awake, so the last MarqueeManager to wake is the one reachable through it.
    /// </summary>
    public static MarqueeManager Instance;

    public UIScrollView ScrollView;
    public UIGrid Grid;
    public MarqueeScene mMarqueeType;
    public UIPanel Panel;
    public MarqueeItem MItem;

    /// <summary>
    /// _runTime counts seconds only while _startClock is true; CanNextStep needs 3 and then resets
    /// both, so each shown item stays at least three seconds after its scroll ends.
    /// </summary>
    private float _runTime;
    private bool _startClock;

    /// <summary>
    /// Holds every message not yet retired, including the one on screen. Play removes the head only
    /// after the next item's slide finishes, so a count of 1 means just the shown item is left.
    /// </summary>
    public List<MarqueeData> MarqueeList;

    private MarqueeItem _curItem;
    private MarqueeState _state;

    /// <summary>
    /// Open and close both run at (_maxWidth - _minWidth) / _openSecond = 622 / 0.5 = 1244 width
    /// units per second, so a full sweep takes about half a second.
    /// </summary>
    private float _openSecond = 0.5f;

    private int _maxWidth = 642;
    private int _minWidth = 20;

    /// <summary>
    /// Accumulates idle seconds toward _interval, after which one filler line is added.
    /// </summary>
    private float _waitTime;
    private float _interval = 60;

    // Queues
    // ==========================
    private Queue<MarqueeData> SystemList;
    /// <summary>
    /// Per-type queues filled by AddData and drained by GetCurItem. A type outside the four handled
    /// ones lands in MarqueeList but in none of these queues.
    /// </summary>
    private Queue<MarqueeData> ChatList;
    private Queue<MarqueeData> TipList;


    /// <summary>
    ///     ----------系统公告-------------
    /// </summary>
    private Dictionary<int, int> systemTimeDic = new Dictionary<int, int>();
    /// <summary>
    /// Seconds gathered toward the next one-second tick of SendSystemNotice; systemTimeDic keeps
    /// each notice id's remaining ticks.
    /// </summary>
    private float time = 0.0f;

    // Methods
    // ============================

    #region Marquee Methods

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        InitMarqueeCDTime();
        MarqueeList = new List<MarqueeData>();

        SystemList = new Queue<MarqueeData>();
        ChatList = new Queue<MarqueeData>();
        TipList = new Queue<MarqueeData>();

        Init();

        // Each listener here is released in OnDestroy with the same key string and handler, so
        // adding one means adding its release there too.
        BroadcastMsg.Instance.AddListener<int, int, string>(MarqueeMsg.Add.ToString(), AddToList);
        // Network message keys are the numeric message id cast to ushort and turned into a string.
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MSGID.MSGID_S2C_ESANNOUNCEMENT).ToString(),OnReceiveESAnnouncement);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MSGID.MSGID_S2C_MARQUEE_ANNOUNCEMENT).ToString(), OnReceiveMarqueeAnnouncement);
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)RaidMSGDefine.Echo_RaidTcRadio).ToString(), OnReceiveMarqueeTc);

        //跑马灯采集服务器发来的信息
        BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)MSGID.MSGID_S2C_MARQUEE).ToString(), OnReceiveMarqueeServer);
    }

    /// <summary>
    /// Picks the idle-filler interval from the static CD for the scene type, falls back to 60
    /// seconds when that CD is 0, and restarts the idle wait. Example: a battleCDTime of 0 in a
    /// Battle scene gives an _interval of 60.
    /// </summary>
    private void InitMarqueeCDTime()
    {
        _waitTime = 0f;
        // Scene values other than None and Battle keep normalCDTime.
        _interval = normalCDTime;
        if (mMarqueeType == MarqueeScene.None)
        {
           _interval = normalCDTime;
        }
        else if (mMarqueeType == MarqueeScene.Battle)
        {
           _interval = battleCDTime;
        }

        if (_interval == 0)
        {
            _interval = 60;
        }
    }
    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<int, int, string>(MarqueeMsg.Add.ToString(), AddToList);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MSGID.MSGID_S2C_ESANNOUNCEMENT).ToString(), OnReceiveESAnnouncement);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MSGID.MSGID_S2C_MARQUEE_ANNOUNCEMENT).ToString(), OnReceiveMarqueeAnnouncement);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)RaidMSGDefine.Echo_RaidTcRadio).ToString(), OnReceiveMarqueeTc);
        BroadcastMsg.Instance.ReleaseListener<MsgBase>(((ushort)MSGID.MSGID_S2C_MARQUEE).ToString(), OnReceiveMarqueeServer);
    }

    /// <summary>
    /// Builds a reward announcement. The localized template gets the user name, game name and a
    /// reward list as format arguments 0, 1 and 2, and the line is queued under the user's id as an
    /// ES announcement.
    /// </summary>
    private void OnReceiveESAnnouncement(MsgBase arg1)
    {
        var msg = arg1 as NetReceiveESAnnouncement.MsgESAnnouncement;
        string stmg = LanguageManager.GetText(LanguageKey.MARQUEEMANAGER_0);
        
        string username = msg.username;
        string gamename = msg.gamename;
        string rewardname = "";
       
        // Example: rewards item A x5 and item B x2 give "A X5,B X2". Nimbus counts go through
        // GTool.FormatCount instead of plain digits, and ids not found in the item table add no
        // name.
        for (int i = 0, iMax = msg.rewards.Length; i < iMax; i++)
        {
            int id = msg.rewards[i].id;
            int cn = msg.rewards[i].count;
            var item = XmlsManager.Inst.item.getDataById(id);

            if (item != null)
            {
                if (id == (int)RewardType.Nimbus)
                    rewardname += item.name + " X" + GTool.FormatCount(cn);
                else
                    rewardname += item.name + " X" + cn;
                if(i < iMax-1)
                    rewardname += ",";
            }
        }
        string content = string.Format(stmg, username, gamename, rewardname);
        AddToList(msg.userid, (int)MarqueeType.ESSysAnnouncement, content);
    }
    /// <summary>
    /// 接收公告广播
    /// </summary>
    /// <param name="arg1"></param>
    private void OnReceiveMarqueeAnnouncement(MsgBase arg1)
    {
        var msg = arg1 as NetReceiveMarqueeAnnouncement.MsgMarqueeAnnouncement;
        int type = msg.type;
        string content = msg.content;
        // Server announcements carry no user, so id 0 is used; the type comes straight from the
        // message and chooses the queue in AddData.
        AddToList(0, type, content);
    }

    /// <summary>
    /// 跑马灯接收的服务器消息
    /// </summary>
    /// <param name="msg"></param>
    private void OnReceiveMarqueeServer(MsgBase msg)
    {
        // Recomputes the interval and fills the idle wait, so the next idle frame of Update adds a
        // filler line at once instead of waiting the full interval.
        InitMarqueeCDTime();
        _waitTime = _interval;
    }

    /// <summary>
    /// Builds a line from the localized template with the user name, the check name with its
    /// difficulty text appended, and the reward name coloured by quality, then queues it as an ES
    /// announcement under the user's id.
    /// </summary>
    private void OnReceiveMarqueeTc(MsgBase msg)
    {
        MsgRaidTcRadio Data = msg as MsgRaidTcRadio;

        string stmg = LanguageManager.GetText(LanguageKey.MARQUEEMANAGER_4);
        string userName = Data.UserName;
        string checkName = Data.CheckName;
        string checkDiff = string.Empty;
        // Difficulty values 1 to 3 map to texts 1 to 3; any other value appends nothing.
        if (Data.CheckDiff == 1)
        {
            checkDiff = LanguageManager.GetText(LanguageKey.MARQUEEMANAGER_1);
        }
        else if (Data.CheckDiff == 2)
        {
            checkDiff = LanguageManager.GetText(LanguageKey.MARQUEEMANAGER_2);
        }
        else if (Data.CheckDiff == 3)
        {
            checkDiff = LanguageManager.GetText(LanguageKey.MARQUEEMANAGER_3);
        }
        checkName = string.Format("{0}{1}", checkName, checkDiff);
        Uibase tb0_uib=new Uibase();
        // Fills tb0_uib with the reward's base data; its quality and name give the coloured text.
        EquipTool.GetUIBaseByID(Data.RewardId, ref tb0_uib);
       
        int tb0_count=Data.RewardNum;
        string tb0_format_count = UITools.ParseDataToTimes(Data.RewardNum, tb0_uib.type);
        tb0_format_count = UIHandle.GetWeaponQualityColor(tb0_uib.quality, tb0_uib.name);
        string content = string.Format(stmg, userName, checkName, tb0_format_count);
        AddToList(Data.UserID, (int)MarqueeType.ESSysAnnouncement, content);
    }
    
    void Update()
    {
        if (MarqueeList == null)
        {
            MarqueeList = new List<MarqueeData>();
        }
        if (ChatList == null)
        {
            ChatList = new Queue<MarqueeData>();
        }

        //引导场景中不显示跑马灯
        if (GuideManager.Inst.IsGuideScene())
            return;

        //高级引导场景中不显示跑马灯
        if (GuideManager.Inst.IsAdvancedGuideScene())
            return;
        //如果marqulit的数量大于0 并且 当前的跑马灯的状态 为关闭 则打开跑马灯
        if (MarqueeList.Count > 0 && _state == MarqueeState.Closed)
        {
            // Guide and advanced guide scenes return above, so the whole marquee, including its
            // timers and system notices, pauses there. Only one of these three steps runs per
            // frame.
            OpenMQ();
        }
        else if (MarqueeList.Count > 1 && _state == MarqueeState.Opened)
        {
            // More than one entry means a next message waits behind the shown one; Play itself
            // still waits for CanNextStep.
            Play();
        }
        else if (MarqueeList.Count == 1 && _state == MarqueeState.Opened)
        {
            // Only the shown message is left, so the marquee closes once its three seconds are up;
            // CloseMQ also checks CanNextStep.
            CloseMQ();
        }
        /// <summary>
        ///     ---------- 解决单次战斗结算时同时播放多条跑马灯的问题 -------------
        ///     ---------- 发送跑马灯消息的条件应该是当前没有正在播放跑马灯 -------------
        ///     ---------- 否则不要发送消息。                               -------------
        /// </summary>
        if (MarqueeList.Count == 0  && ChatList.Count == 0 )
        {
            // Idle time counts only while nothing is listed and no chat waits. It is not reset
            // when messages arrive, so it keeps what it had already gathered.
            _waitTime += Time.deltaTime;
            if (_waitTime >= _interval)//到达跑马灯发送的时间
            {
                if (mMarqueeType == MarqueeScene.None)
                {
                    //非战斗环境跑马灯
                    if (GameProData.Inst().mMarqueeServerList != null)
                    {
                        string marquee = string.Empty;
                        if (GameProData.Inst().mMarqueeServerList != null && GameProData.Inst().mMarqueeServerList.Count > 0)
                        {
                            // Random.Range with int bounds excludes the upper bound, so n is a
                            // valid index; with 5 lines, n is 0 to 4.
                            int n = UnityEngine.Random.Range(0, GameProData.Inst().mMarqueeServerList.Count);
                            marquee = GameProData.Inst().mMarqueeServerList[n].desc;
                        }
                        // An empty desc adds nothing, but the wait is still reset below.
                        if (marquee.Length > 0)
                        {
                            AddToList(0, (int) MarqueeType.SysAnnouncement, marquee);
                        }
                    }
                }
                else if (mMarqueeType == MarqueeScene.Battle && GameProData.Inst().mMarqueeBattleList != null)
                {
                    //战斗环境跑马灯
                    var marquee = string.Empty;
                    if (GameProData.Inst().mMarqueeBattleList != null && GameProData.Inst().mMarqueeBattleList.Count > 0)
                    {
                        int n = UnityEngine.Random.Range(0, GameProData.Inst().mMarqueeBattleList.Count);
                        marquee = GameProData.Inst().mMarqueeBattleList[n].desc;
                    }
                    if (marquee.Length > 0)
                    {
                        // Battle filler is queued as an ES announcement, the only type GetCurItem
                        // lets through in Battle scenes.
                        AddToList(0, (int) MarqueeType.ESSysAnnouncement, marquee);              
                    }
                }
                // Resets even when no line was added, so an empty or missing list is retried only
                // after another full interval.
                _waitTime = 0f;
            }
        }
        //如果当前的计时开工则计时器开始运行
        if (_startClock)
        {
            // The clock is turned on only by callbacks after an item finishes scrolling or is
            // skipped.
            _runTime += Time.deltaTime;
        }

        //跑马灯--系统消息
        SendSystemNotice();
    }
    /// <summary>
    ///     每秒递减系统公告的CD，到时发送跑马灯和系统聊天消息
    /// </summary>
    private void SendSystemNotice()
    {
        // With no list or an empty one, the tick is skipped and the one-second accumulator does
        // not advance.
        if (GameProData.Inst().mMarqueeSystemList == null) return;
        if (GameProData.Inst().mMarqueeSystemList.Count <= 0) return;

        time += Time.deltaTime;

        // Ticks at most once per frame and resets to 0 rather than subtracting, so any excess over
        // one second is dropped.
        if (time < 1) return;

        time = 0;

        List<MarqueeServer> list = GameProData.Inst().mMarqueeSystemList;

        foreach (MarqueeServer temp in list)
        {
            // A new id starts at its cdtime and is decremented in the same tick. Example: a cdtime
            // of 300 fires on the 300th tick, then restarts at 300; a cdtime of 0 or less starts
            // below zero and never reaches 0.
            if (!systemTimeDic.ContainsKey(temp.id)) systemTimeDic.Add(temp.id, temp.cdtime);

            systemTimeDic[temp.id]--;
            if (systemTimeDic[temp.id] == 0)
            {
                systemTimeDic[temp.id] = temp.cdtime;

                string content = temp.desc;
                AddToList(temp.id, (int)MarqueeType.SysAnnouncement, content);
                
                // The same text also goes to chat as a system record with player id -1 through the
                // SYSTEM_NOTICE broadcast.
                NewChat.part.ChatData newRecord = new NewChat.part.ChatData();
                newRecord.playerID = -1;
                newRecord.type = (int)ChatChannelType.ChatTypeSystem;
                newRecord.message = temp.desc;
                newRecord.DateTime = DateTime.Now;
                BroadcastMsg.Instance.Broadcast(MSG_HUD.SYSTEM_NOTICE.ToString(), newRecord);
            }
        }
    }
    #endregion

    /// <summary>
    /// Puts the marquee back to its closed layout: state Closed, scroll clip offset and position at
    /// zero, and the grid at x -230. Called from Start and from Close_Finish.
    /// </summary>
    public void Init()
    {
        _state = MarqueeState.Closed;
        ScrollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        ScrollView.transform.localPosition = Vector3.zero;
        Grid.transform.localPosition = new Vector3(-230, 0, 0);
    }

    /// <summary>
    /// 打开跑马灯
    /// </summary>
    public void OpenMQ()
    {
        if (_state != MarqueeState.Closed)
        {
            return;
        }
        // GetCurItem dequeues before it filters, so a filtered message is consumed either way.
        var item = GetCurItem();
        // GetCurItem returns null in filtered scenes. The panel is then hidden and the dropped
        // item's entry leaves the list, as Play does.
        if (item != null)
        {
            Panel.gameObject.SetActive(true);
            StartCoroutine(Open_Animation(item));
        }
        else
        {
            MarqueeList.RemoveAt(0);
            Panel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 打开跑马灯的协程
    /// </summary>
    /// <param name="marquee"></param>
    /// <returns></returns>
    public IEnumerator Open_Animation(MarqueeData marquee)
    {
        // Setting Openning at once keeps Update from calling OpenMQ again while the panel widens.
        _state = MarqueeState.Openning;
        // Widens each fixed step until the width passes _maxWidth, so the final width can
        // overshoot 642 by up to one step; at a fixed step of 0.02 s that is about 24.9.
        while (Panel.GetViewSize().x <= _maxWidth)
        {
            Panel.SetRect(0, 0, (Panel.GetViewSize().x + (_maxWidth - _minWidth) / _openSecond * Time.fixedDeltaTime), Panel.GetViewSize().y);
            yield return new WaitForFixedUpdate();
        }
        Open_Finish(marquee);
    }

    /// <summary>
    /// 打开跑马灯结束的动画
    /// </summary>
    /// <param name="marquee"></param>
    public void Open_Finish(MarqueeData marquee)
    {
        _state = MarqueeState.Opened;
        if (marquee != null)
        {
            CreateItem(marquee);
            if (MarqueeList.Count > 0)
            {
                // The clock starts only when this item's PlayItem callback runs, which is after
                // its scroll ends, or at once if the text fits.
                _curItem.PlayItem(() =>
                {
                    _startClock = true;/*如果当前有跑马灯则会把开始计数器打开*/
                });
            }
        }
        else
        {
            _startClock = true;/*如果当前没有跑马灯则会把开始计数器打开*/
        }
    }

    /// <summary>
    /// 关闭跑马灯
    /// </summary>
    public void CloseMQ()
    {
        // Only an Opened marquee closes, and CanNextStep makes it wait until the shown item has
        // had its three seconds.
        if (_state != MarqueeState.Opened)
        {
            return;
        }
        if (CanNextStep())
        {
            StartCoroutine(Close_Animation());
        }
    }

    /// <summary>
    /// 关闭跑马灯的协程
    /// </summary>
    public IEnumerator Close_Animation()
    {
        _state = MarqueeState.Closing;
        // All lists and queues are emptied before the shrink starts. Messages that arrive while
        // Closing stay listed and reopen the marquee once it is Closed.
        MarqueeList.Clear();
        //清空打开的跑马灯锁的队列
        SystemList.Clear();
        ChatList.Clear();
        TipList.Clear();
        
        // Shrinks at the same rate as opening until the width drops below _minWidth.
        while ((Panel.GetViewSize().x) >= _minWidth)
        {
            Panel.SetRect(0, 0, (Panel.GetViewSize().x - (_maxWidth - _minWidth) / _openSecond * Time.fixedDeltaTime), Panel.GetViewSize().y);
            yield return new WaitForFixedUpdate();
        }
        Close_Finish();
    }

    /// <summary>
    /// 关闭跑马灯的完成动画
    /// </summary>
    private void Close_Finish()
    {
        // Destroy takes effect at the end of the frame, so indexing by childCount still visits
        // every item.
        for (int i = 0; i < Grid.transform.childCount; i++)
        {
            Transform child = Grid.transform.GetChild(i);
            Destroy(child.gameObject);
        }

        Init();
        _state = MarqueeState.Closed;
        // Init already sets Closed; the panel is hidden only after the layout reset.
        Panel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 检查跑马灯是否能移动到下一个items
    /// </summary>
    /// <returns></returns>
    private bool CanNextStep()
    {
        //运行时间如果大于等于3秒 则设置运行时间为0 开始计时器的值 设置为假
        if (_runTime >= 3)
        {
            _runTime = 0;
            _startClock = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 把获取到的数据转化为跑马灯数据类型添加到跑马灯list
    /// </summary>
    /// <param name="type"></param>
    /// <param name="content"></param>
    public void AddToList(int id, int type, string content)
    {
        // Every message goes both into its type queue and into MarqueeList. The list count drives
        // Update, while the queue order decides what is shown next, so the two are consumed
        // separately.
        var item = new MarqueeData();
        item.Init(id, type, content);
        AddData(item);
        MarqueeList.Add(item);
    }

    /// <summary>
    /// 跑马灯移动
    /// </summary>
    private void Play()
    {
        if (CanNextStep())
        {
            var item = GetCurItem();
            if (item != null)
            {
                CreateItem(item);
                _curItem.Update();
                // The grid slides up 47 units in 0.5 s to bring the newly added item into view.
                // While the slide runs the clock is off, so Play does not start another step.
                TweenPosition tw = Grid.gameObject.AddComponent<TweenPosition>();
                tw.duration = 0.5f;
                tw.enabled = true;
                tw.from = Grid.transform.localPosition;
                tw.to = tw.from + new Vector3(0, 47, 0);
                tw.PlayForward();
                
                EventDelegate.Add(tw.onFinished, () =>
                {
                    // Only now is the previous message retired from the list head.
                    MarqueeList.RemoveAt(0);
                    _curItem.PlayItem(() =>
                    {
                        _startClock = true;
                        // The tween component is removed once the item's own scroll is done, so
                        // each step adds and removes exactly one.
                        Destroy(tw);
                    });
                });
            }
            else
            {
                // Setting 3 lets the very next CanNextStep pass, so a filtered message is skipped
                // without the usual wait.
                _runTime = 3;
                if (MarqueeList.Count > 0)
                {
                    MarqueeList.RemoveAt(0);
                }
                _startClock = true;
            }

        }
    }

    /// <summary>
    /// 创建显示跑马灯的prefab
    /// </summary>
    /// <param name="itemData"></param>
    private void CreateItem(MarqueeData itemData)
    {
        // Each message gets a fresh copy of the MItem prefab under the Grid. The scale is reset
        // after parenting, and _curItem becomes the copy that Play and Open_Finish start
        // scrolling.
        MarqueeItem go = (Instantiate(MItem.gameObject) as GameObject).GetComponent<MarqueeItem>();
        go.Data = itemData;
        Grid.AddChild(go.transform);
        go.transform.localScale = Vector3.one;
        _curItem = go;
    }

    #region MarqueeDataQueueMethod
    /// <summary>
    /// 添加不同种类的跑马灯到队列中
    /// </summary>
    /// <param name="data"></param>
    private void AddData(MarqueeData data)
    {
        // SysAnnouncement and ESSysAnnouncement share SystemList, so both come out ahead of chat
        // and tips, in arrival order.
        if (data.Type == MarqueeType.SysAnnouncement)//System----系统广播
        {
            SystemList.Enqueue(data);
        }else if (data.Type == MarqueeType.ESSysAnnouncement)//Game----世界公告
        {
            SystemList.Enqueue(data);
        }
        else if (data.Type == MarqueeType.Chat) //chat-----聊天广播
        {
            ChatList.Enqueue(data);
        }
        else if (data.Type == MarqueeType.Tips)//tips------提示信息广播
        {
            TipList.Enqueue(data);
        }
    }

    /// <summary>
    ///  获取跑马灯队列中的第一个数据
    /// </summary>
    /// <returns></returns>
    private MarqueeData GetCurItem()
    {
        MarqueeData data = null;
         // Priority order: the first non-empty queue among system, chat and tips is dequeued.
         if (SystemList.Count > 0)
        {
            data = SystemList.Dequeue();
        }
        else if (ChatList.Count > 0)
        {
            data = ChatList.Dequeue();
        }
        else if (TipList.Count > 0)
        {
            data = TipList.Dequeue();
        }
        ///<summary>
        /// 1.战斗界面只显示世界公告类跑马灯
        /// 2.非战斗界面显示全部类型的跑马灯
        ///</summary>
         
         if(WinFightUIManager.Inst != null && PhotonTool.pvp != null && mMarqueeType == MarqueeScene.None) // 处于pvp战斗中 但 mMarqueeType 为非战斗类型 则不显示
         {
             // In a PvP fight with a None scene type nothing is shown, and the message dequeued
             // above is dropped.
             return null;
         }
        
         // Battle scenes drop every type except ES announcements.
         if (mMarqueeType == MarqueeScene.Battle && (data != null && data.Type != MarqueeType.ESSysAnnouncement)) // 说明场景是战斗场景 并且 当前获取到的数据不是世界公告数据 则跳过
         {
             return null;
         }
        return data;
    }
    #endregion
}
