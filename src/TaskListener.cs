/*
 * Turns local-player combat events into task progress requests for the whole session. The object
 * survives scene loads. It subscribes once in Start to the main-role death and game-over
 * broadcasts, and OnDestroy releases both only if it subscribed. A death builds a dead-count
 * request with the game mode string the event passes; a game over builds a win-in-mode request
 * with the last room's game mode.
 */
using UnityEngine;
using Broadcast;
using CSUI;


public class TaskListener : MonoBehaviour
{

    BroadcastMsg _eventMgr;
    /// <summary>
    /// Guards against subscribing twice and against releasing handlers that were never added.
    /// </summary>
    private bool bInit = false;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        _eventMgr = BroadcastMsg.Instance;
    }
    void Start()
    {
        if (!bInit)
        {
            _eventMgr.AddListener<string>(PLAYER_DAMAGE_MSG.MAIN_ROLE_DIE.ToString(), OnMainRoleDie);
            _eventMgr.AddListener(PLAYER_DAMAGE_MSG.MAIN_ROLE_GAMEOVER.ToString(), OnMainRoleGameover);
            bInit = true;
        }
    }
    void OnDestroy()
    {
        if (bInit && _eventMgr != null)
        {
            _eventMgr.ReleaseListener<string>(PLAYER_DAMAGE_MSG.MAIN_ROLE_DIE.ToString(), OnMainRoleDie);
            _eventMgr.ReleaseListener(PLAYER_DAMAGE_MSG.MAIN_ROLE_GAMEOVER.ToString(), OnMainRoleGameover);
        }
    }

    void OnEnemyDie(object[] param)
    {
        int playerID = (int)param[0];
        int characterId = (int)param[1];
        bool isHeadshot = (bool)param[2];
        if (isHeadshot)
        {
            if (playerID == GameProData.Inst().player.me.playerID)
            {
                NetSendTaskHeadShotMonsterCount netSend = new NetSendTaskHeadShotMonsterCount(0, characterId);
            }
        }
        else
        {
            if (playerID == GameProData.Inst().player.me.playerID)
            {
                NetSendTaskKillMonsterCount netSend = new NetSendTaskKillMonsterCount(0, characterId, PhotonTool.lastRoomData.gameMode);
            }
        }
    }

    void OnMainRoleDie(string vGameMode)
    {
        NetSendTaskDeadCount netSend = new NetSendTaskDeadCount(vGameMode);
    }
    void OnMainRoleGameover()
    {
        NetSendTaskWinInMode netSend = new NetSendTaskWinInMode(PhotonTool.lastRoomData.gameMode);
    }
}
