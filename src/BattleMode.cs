/*
 * Singleton MonoBehaviour for the battle scene. Awake records the instance, creates the fight UI
 * from Resources and turns Photon message dispatch back on. Initialize then binds a new
 * FightTriggerEvent to the room's own player object and shows the fight-start UI for the human
 * team.
 */
using UnityEngine;
using Fighting;

/// <summary>
/// Battle mode.
/// </summary>
/// <remarks>
/// ***读取战斗中需要的一些组件
/// 退出的时候，Clear方法，清除掉初始化的数据
/// </remarks>
public class BattleMode : MonoBehaviour, Interface.IInit
{

    public static BattleMode Inst
    {
        get
        {
            return mInst;
        }
    }
    static BattleMode mInst;


    //---------------------------------------
    /// 战斗游戏对象
    public GameObject player;

    /// 战斗控制器
    public  Fighting.BaseController controller;

    /// FPS控制器
    public  Interface.Fight.IFPSBehaviour behaviour;

    /// FPS UI控制器
    public Fighting.FightTriggerEvent uiModeControler;
    //--------------------------------------------

    void Awake()
    {
        mInst = this;

        UnityEngine.Object ui = Instantiate(Resources.Load("Room/GameFightUIManager"));
        URL.ClearCloneTag(ui);
        // Photon holds incoming messages in its queue while this flag is false and dispatches them
        // again once it is set.
        PhotonNetwork.isMessageQueueRunning = true;
    }

    /// <remarks>
    /// gameObject == GameFightingUiMgr
    /// </remarks>
    public void Initialize(params object[] data)
    {
        uiModeControler = new Fighting.FightTriggerEvent();
        uiModeControler.SetPlayer(GetComponent<NewRoom.RoomManager>().selfObje);
        // The UI is found by object name, so Awake must already have created it.
        GameFightUiManager ui = GameObject.Find("GameFightUIManager").GetComponent<GameFightUiManager>();
        ui._uiInvokForOutside.SetUiViewShow(GameFightUiEmnu.PlayerFightStat.Stat_Fight_Start, GameFightUiEmnu.PlayerTeamEnum.Player_Human);
    }

    public void Reborn()
    {
    }
}
