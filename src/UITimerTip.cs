/*
 * Shows a countdown banner for pending kick entries held by DataKickManager, and leaves the battle
 * when the local player is kicked. Awake keeps the first instance as the static Instance, finds
 * the child widgets, subscribes to the manager's events and starts a one-second repeating tick
 * that forwards to the manager. Every frame, Update counts MaxTime down and redraws the label.
 * While no countdown runs, it pulls the next entry through ShowKick. When a countdown ends, it
 * runs onCallbackFinish and then OnCloseCallBack, which removes the entry and pulls the next one.
 * Clicking the banner opens the report view for the current entry. A self-kick signal makes Update
 * start RealExitGame, which tears down the session and loads the menu scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UITimerTip : MonoBehaviour 
{
    public delegate void OnCallbackFinish();
    public OnCallbackFinish onCallbackFinish;

    [NonSerialized]
    UISprite background;
    UILabel label;
    string initiateName = string.Empty, targetName = string.Empty, reason = string.Empty;
    string content;
    float time;
    float MaxTime;

    private DataKick _curData;
    private bool isRefresh;
    private bool counting;
    private static UITimerTip _instance;

    public static UITimerTip Instance
    {
        get
        {
            return _instance;
        }
    }


    // Use this for initialization
    public virtual void Awake()
    {
        // Only the first instance becomes Instance. Later ones keep running but cannot be reached
        // through it.
        if (_instance == null)
        {
            _instance = this;
        }
        background = transform.FindChild("Background").GetComponent<UISprite>();
        if (background != null)
        {
            background.alpha = 0.7f;
            label = background.parent.transform.FindChild("NumLabel").GetComponent<UILabel>();

            GameObject ClickObj = background.gameObject;
            UIEventListener.Get(ClickObj).onClick = ButtonClick;
        }

        DataKickManager.Inst()._onSeldBeKick += OnSeldBeKick;
        DataKickManager.Inst()._onGetKickData += OnGetKickData;

        // content is a format string whose {0} receives the red-tagged remaining seconds.
        content = "{0}";
        // The first tick comes after 1 second, then one every second. OnDestroy cancels it.
        InvokeRepeating("SwapTimeOnSecond", 1f, 1f);
    }

    void Start()
    {      
    }

    private void OnGetKickData()
    {
        isRefresh = true;
    }

     private void ButtonClick(GameObject button)
    {//点击举报
        ReportTip.Instance.ShowKickPrefab(_curData);
        OnCloseCallBack();
    }

     /// <summary>
     /// Returns early while an entry is shown, so at most one countdown runs at a time. MaxTime
     /// comes from the entry's time value.
     /// </summary>
     public void ShowKick()
     {
         if (_curData != null)
         {
             return;
         }

         DataKick nextData = DataKickManager.Inst().GetNextData();
         if (nextData == null)
         {
             return;
         }
         _curData = nextData;

         ShowBack(true);
         time = 0;
         content = "{0}";


         MaxTime = _curData.time;
         counting = true;


         initiateName = _curData.sendPlayerId.ToString();
         reason = _curData.errorId.ToString();
         targetName = _curData.sendPlayerId.ToString();
     }


    /// <param name="MaxTime">显示结束退出倒计时(单位秒)</param>
    /// <param name="vInitiateName">发起人名称</param>
    /// <param name="vReason">原因</param>
    /// <param name="vTargetName">目标名称</param>
    /// <param name="content">内容</param>
    public void Show(int MaxTime, string vInitiateName = "", string vReason = "", string vTargetName = "", string content = "{0}")
    {
        gameObject.SetActive(true);
        time = 0;
        this.content = content;
        this.MaxTime = MaxTime;
        counting = true;

        initiateName = vInitiateName;
        reason = vReason;
        targetName = vTargetName;
    }

    void UpdateTip(string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }
    
    /// <summary>
    /// Nothing shown here increments time, so it stays 0 and MaxTime acts as the remaining time.
    /// For example, with MaxTime 5 the label shows 4 (truncated) after about 0.3 s. Once MaxTime
    /// drops to 0 or below, it is pinned to 0, the equality test matches and the countdown
    /// finishes.
    /// </summary>
    void Update()
    {
        MaxTime -= Time.deltaTime;

        if (time >= MaxTime)
        {//定时器暂停
            MaxTime = time;
        }      

        UpdateTip(string.Format(content, "[FF0000]" + (int)MaxTime + "[-]"));

        // When the equality test matches while counting is false, the else branch runs instead.
        // That branch hides the banner and calls ShowKick every frame, so a newly queued entry
        // appears on the next frame.
        if (counting && time == MaxTime)
        {
            if (onCallbackFinish != null)
            {
                onCallbackFinish();
            }         
            OnCloseCallBack();
        }
        else if (counting)
        {
            ShowBack(true);
        }
        else
        {
            ShowBack(false);
            ShowKick();
        }

        // The self-kick event only sets a flag, and the coroutine is started here from Update.
        // Clearing the flag means each signal starts the exit once.
        if(isBeKick)
        {
            StartCoroutine(RealExitGame());
            isBeKick = false;
        }
    }
	
	/// <summary>
	/// Removes the finished entry from the manager by sendPlayerId and resets the countdown state.
	/// It then immediately tries the next entry.
	/// </summary>
	private void OnCloseCallBack()
	{
        if (_curData != null)
        {
            DataKickManager.Inst().RemoveData(_curData.sendPlayerId);
        }

        _curData = null;
        MaxTime = 0;
        counting = false;
        ShowBack(false);
        ShowKick();
	}

    /// <summary>
    /// 一秒
    /// </summary>
    private void SwapTimeOnSecond()
    {
        DataKickManager.Inst().SwapTimeOnSecond();
    }

    /// <summary>
    /// Removes both event handlers and clears the manager's queued entries before stopping the
    /// one-second tick.
    /// </summary>
    private void OnDestroy()
    {
        DataKickManager.Inst()._onSeldBeKick -= OnSeldBeKick;
        DataKickManager.Inst()._onGetKickData -= OnGetKickData;
        DataKickManager.Inst().Clear();

        CancelInvoke("SwapTimeOnSecond");
    }

    private bool isBeKick;
    private void OnSeldBeKick()
    {
        isBeKick = true; 
    }

    /// <summary>
    /// Uses background and label without null checks, so both must have been found in Awake. It
    /// also toggles a sibling named "Label" under the number label's parent.
    /// </summary>
    private void ShowBack(bool b)//是否显示倒计时
    {
        background.gameObject.SetActive(b);
        label.gameObject.SetActive(b);
        label.transform.parent.transform.FindChild("Label").gameObject.SetActive(b);
    }

    /// <summary>
    /// Waits 2 seconds, destroys the local player's network objects and picks which window the menu
    /// opens on: the room list if a room was selected, none otherwise. A guide or bot session ends
    /// the guide flow and notifies the server. Any other session leaves the room both on the
    /// network and through a server request.
    /// </summary>
    private IEnumerator RealExitGame()
    {
        yield return new WaitForSeconds(2);
        FightEventManager.Instance.DispatchEvent("58");

        PhotonNetwork.DestroyPlayerObjects(PhotonNetwork.player);

        Debug.Log("RealExitGame ----");
        if (GameProData.Inst().curSelectRoom == null)
        {
            GameStaticData.ReturnWinType = NormalReturnMainScenceOpenWin.ReturnWinType.WIN_NONE;
        }
        else
        {
            GameStaticData.ReturnWinType = NormalReturnMainScenceOpenWin.ReturnWinType.WIN_ROOMLIST;
        }

        if (GuideManager.Inst.guideData != null || BOTManager.Instance != null)
        {
            if (GuideManager.Inst.IsGuideRuning())
            {
                GuideManager.Inst.guideData = XmlsManager.Inst._guideXToData.GetGuideData(40064);
            }
            else
            {
                GuideManager.Inst.PassStepEnd(false);
            }
            CustomEventManager.SendToServer(110, null);
        }
        else
        {//退出房间 
            PhotonNetwork.LeaveRoom();
            new NetSendLeaveRoom();
        }

        StartCoroutine(LoadMap("BattleToMainMenu"));
    }

    /// <summary>  
    /// 加载地图
    /// </summary>  
    private IEnumerator LoadMap(string vScenceName)
    {
        yield return new WaitForSeconds(2);

        Application.backgroundLoadingPriority = ThreadPriority.High;
        AsyncOperation asyncLoadMap = GameRunningData.Instance.LoadLevelAsync(vScenceName);

        Debug.Log("加载完成 Loading complete");
        Destroy(gameObject);
        yield return asyncLoadMap;
    }

}
