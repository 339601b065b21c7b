/*
 * Lazily created singleton that counts main-role kills and head shots from broadcast messages and
 * accumulates mission time. The constructor subscribes to the target-dead and head-shot messages.
 * Reset zeroes all three values, and Update must be called each frame to advance the run time by
 * the frame delta. The star conditions read these counters.
 */
using Broadcast;

public class StatisticsManager
{
    static StatisticsManager _instance;
    int _killNum;
    int _headShotNum;
    float _missionRunTime;
    public StatisticsManager()
    {
        BroadcastMsg.Instance.AddListener<int,int,bool>(SkillMsg.TargetDead.ToString(), AddKillNum);
        BroadcastMsg.Instance.AddListener(SkillMsg.HeadShot.ToString(), AddHeadShot);
    }

    public static StatisticsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new StatisticsManager();
            }
            return _instance;
        }
    }

    public int KillNum
    {
        get { return _killNum; }
    }
    public int HeadShotNum
    {
        get { return _headShotNum; }
    }
    public float MissionRunTime
    {
        get { return _missionRunTime; }
    }
    /// <summary>
    /// The listeners are released only when the finalizer runs.
    /// </summary>
    ~StatisticsManager()
    {
        BroadcastMsg.Instance.ReleaseListener<int, int, bool>(SkillMsg.TargetDead.ToString(), AddKillNum);
        BroadcastMsg.Instance.ReleaseListener(SkillMsg.HeadShot.ToString(), AddHeadShot);
    }

    public void Reset()
    {
        _killNum = 0;
        _headShotNum = 0;
        _missionRunTime = 0;
    }

    public void Update()
    {
        _missionRunTime += UnityEngine.Time.deltaTime;
    }

    void AddKillNum(int atkId, int targetId, bool isTrigger)
    {
        // Only kills whose attacker id is a main role are counted, while every head-shot message
        // counts.
        if (PveAIManager.Instance.IsMainRole(atkId))
        {
            _killNum++;
        }
    }

    void AddHeadShot()
    {
        _headShotNum++;
    }
}
