/*
 * Plays kill and round-end feedback. A kill-data change reads the current kill count and enqueues
 * it in the battle info queue under key 85, the same key Start registers ShowUIKillCountInfo for.
 * That handler sets the queue's isEventing flag, replaces any earlier popup with a fresh prefab
 * instance and plays a kill clip; a coroutine clears the flag 1.5 seconds later. Event 83 plays
 * the victory or defeat clip, and OnDestroy removes all three subscriptions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Fighting;
using ExitGames.Client.Photon;

public class GameFightAchieveShowManager : MonoBehaviour
{
    public GameObject GameFightAchievePrefab;

    private int killnumber;
    private GameObject showObj;
    public AudioSource audio;
    public AudioSource oundEndaudio;
    public AudioClip[] clips;/*0， 杀1，杀2，杀3，杀4，杀5*/
    public AudioClip[] roundEndClips;/*回合结束声音数组0代表胜利，1代表失败*/

    void Start()
    {
        DataFightingAchieveManager.Inst()._onKillDataChange += onKillDataChange;
        FightEventManager.Instance.AddListener("83", RoundEnd);
        FightEventManager.Instance.AddListener("85", ShowUIKillCountInfo);
    }

    void Update()
    {

    }

    void onKillDataChange(bool vIsRifleman, bool vIsFirstKill)
    {
        killnumber = DataFightingAchieveManager.Inst().GetPlayerKillNumber();

        UIBattleInfoQueueManager._Instance().EventEnqueue("85",
                    new object[] { vIsRifleman, vIsFirstKill, killnumber });
    }

    void ShowUIKillCountInfo(object[] parmas)
    {
        //鎖事件队列
        UIBattleInfoQueueManager._Instance().isEventing = true;

        // Parameters arrive in the order onKillDataChange packed them (rifleman flag, first-kill
        // flag, kill count); any other order fails these casts.
        bool vIsRifleman = (bool)parmas[0];
        bool vIsFirstKill = (bool)parmas[1];
        int killnumber = (int)parmas[2];

        // At most one popup exists at a time; a kill arriving while one is showing destroys it
        // first.
        if (showObj != null)
        {
            Destroy(showObj);
        }

        bool isRevengeName = false;
        int childCount = 0;
        if (DataFightingAchieveManager.Inst().GetRevengeName() != string.Empty)
        {
            isRevengeName = true;
        }

        showObj = (GameObject)Instantiate(GameFightAchievePrefab);
        showObj.transform.parent = transform;
        showObj.transform.localPosition = new Vector3(0, 150, 0);
        showObj.transform.localScale = Vector3.one;

        PlaySound(killnumber);

        StartCoroutine(CoDurTiming(1.5f));
    }

    IEnumerator CoDurTiming(float dur)
    {
        yield return new WaitForSeconds(dur);
        UIBattleInfoQueueManager._Instance().isEventing = false;
    }

    void PlaySound(int killNumber)
    {
        // Zero or negative counts play nothing.
        if (killNumber <= 0)
        {
            return;
        }

        // Count n plays clips[n - 1], and counts past the array reuse the last clip: with six
        // clips, 3 kills plays clips[2] and 9 kills plays clips[5].
        if (killNumber < clips.Length + 1)
        {
            audio.clip = clips[killNumber - 1];
            audio.Play();
        }
        else
        {
            audio.clip = clips[clips.Length - 1];
            audio.Play();
        }
    }

    void RoundEnd(object[] data)
    {
        bool bIsRedTeam = (bool)data[0];
        string winningTeamName = (string)data[1];

        int playSoundLogic = 0;//0代表胜利，1代表失败
        string gameMode = PhotonTool.lastRoomData.gameMode;

        // In these two modes a team-B win always selects clip 0; otherwise the player's InfType
        // property decides, -1 giving clip 0 and any other value clip 1. Other modes use only the
        // red-team flag.
        if (gameMode == "Inf" || gameMode == "Vinf")
        {
            int InfType = (int)PhotonNetwork.player.customProperties[NormalConstCustom.InfType];
            string str = null;
            if (winningTeamName == RoomMultiplayerMenuStrs.TeamBName)
            {
                playSoundLogic = 0;
            }
            else
            {
                if (InfType == -1)
                {
                    playSoundLogic = 0;
                }
                else
                {
                    playSoundLogic = 1;
                }
            }
        }
        else
        {
            if (bIsRedTeam)
                playSoundLogic = 0;
            else
                playSoundLogic = 1;
        }

        oundEndaudio.clip = roundEndClips[playSoundLogic];
        oundEndaudio.Play();
    }

    void OnDestroy()
    {
        DataFightingAchieveManager.Inst()._onKillDataChange -= onKillDataChange;
        FightEventManager.Instance.ReleaseListener("83", RoundEnd);
        FightEventManager.Instance.ReleaseListener("85", ShowUIKillCountInfo);
    }
}
