/*
 * Runs short, named guide parts. Each entry method turns a comma-separated list of step IDs into a
 * queue in _partStepList, records the PlayerPrefs key that names the part, and hands the first
 * step to RunStep. RunStep loads that step's GuideConfig. It then either performs the step at once
 * and advances, or opens a window or behaviour and waits for the GUIDE_PART_END broadcast, which
 * OnGuidePartGuideEnd answers by running the next queued step. When the queue empties, the part's
 * key is saved as 1 so RunStep skips the part later, unless the key is NoSaveValue. Only one queue
 * and key are held, so starting a part replaces any unfinished one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Broadcast;
using CSUI.Core;

public class GuidePartManager
{
    /// <summary>
    /// The entry methods use these by index, so order matters: index 6, NoSaveValue, marks parts
    /// never saved as done, and the others are PlayerPrefs keys that block their part once set to
    /// 1.
    /// </summary>
    public string[] GuidePartKey = {
                "SingleMissionGuide",
                "FirstMultiFightResultGuide",
                "ThreeMultiFightResultGuide",
                "SettingGuide",
                "ESportsGuide",
                "LuckRanageGuide",
                "NoSaveValue",
                "QuickOpenTask",
                "Warehouseehouse",
                "GuideUAV",
                "GuideRaid",         
    };

    /// <summary>
    /// Key of the part now running; RunStep checks it against PlayerPrefs and OnGuidePartGuideEnd
    /// ignores end messages while it is empty. Nothing resets it, so it keeps the last part's key
    /// after that part ends.
    /// </summary>
    private string _curGuidePartKey = string.Empty;

    /// <summary>
    /// Step lists are comma-separated step IDs parsed by OnSetStepList and run left to right;
    /// "9,10,12" queues 9, then 10, then 12.
    /// </summary>
    const string SingleMissionGuideID = "7";
    const string FirstFightPart1GuideID = "17";
    const string FirstFightPart2GuideID = "18";
    const string FirstFightPart3GuideID = "19";
    const string ThreeMultiFightResultGuideID = "";

    const string SettingGuideID = "13,15";

    const string ESportsGuideID = "9,10,12";

    const string LuckRangeGuideID = "14";

    const string QuickOpenTask = "16";

    const string WarehouseehouseGuideID = "20";

    //统帅光效
    const string UAVBtnGuideID = "24";
    //引导boss
    const string UAVGuideStepID = "29,21,25,22,26,30,10000,27";

    const string RaidGuideStepID = "31,32";

    //进阶流程引导
    const string AdvanceGuideStepID = "56,60,1319,1309,80,1210,90,61,47,10000,91,45,48,46,37,58,49,59,92,81,1209,1419,1304,1407,1410,1309,93,1210,38,39,50,62,64,1203,10000,65,94,82,1209,1425,1304,1408,1410,1309,95,1032,83,1209,1421,1304,1409,1410,1309,84,1210,71,10000,84";

    /// <summary>
    /// Steps still to run for the current part; UpdateStep takes them from the front.
    /// </summary>
    private List<int> _partStepList = new List<int>();

    private GuideConfig _partGuideData;
    private bool isSetValue = false;

    /// <summary>
    /// Level thresholds checked in OnRoleLevelChange; SettingGuideLv is also reused as a
    /// death-count threshold in OnMultiFightGuide.
    /// </summary>
    public const int SettingGuideLv = 10;
    public const int LuckyRangeGuideLv = 12;
    public const int UavGuideLv = 12;
    public bool isLevelChangeStepEnd = false;
    /// <summary>
    /// Set true just before a UAV part's first step runs; nothing here sets it back.
    /// </summary>
    public bool isShowUavItemEffect = false;
    public bool isPutOnWeaponEffetc = true;
    public GuidePartManager()
	{
        // Constructing the manager subscribes it to the guide broadcasts at once.
        Init();
	}

    /// <summary>
    /// Config of the step loaded by the last RunStep; null after a part's last step ends or after
    /// FotmatGuideData.
    /// </summary>
    public GuideConfig partGuideData
    {
        get
        {
            return _partGuideData;
        }
    }
    /// <summary>
    /// 引导步骤配置
    /// </summary>
    public void FotmatGuideData()
    {
        // Only drops the cached config; the step queue and current key are left as they are.
        _partGuideData = null;
    }

    private void Init()
    {
        AddListener();
    }

    private void OnDestroy()
    {
        // Removes the same three handlers, under the same message names, that AddListener
        // registered.
        ReleaseListener();
    }

    private void AddListener()
    {
        // Message names are the enum member names; GUIDE_PART_END advances steps,
        // GUIDE_LEVEL_CHANGE starts level-gated parts, and GUIDE_FIGHT_COUNT reaches an empty
        // handler.
        BroadcastMsg.Instance.AddListener(GUIDE_MSG.GUIDE_PART_END.ToString(), OnGuidePartGuideEnd);
        BroadcastMsg.Instance.AddListener(GUIDE_MSG.GUIDE_LEVEL_CHANGE.ToString(), OnRoleLevelChange);
        BroadcastMsg.Instance.AddListener(GUIDE_MSG.GUIDE_FIGHT_COUNT.ToString(), OnFightCount);
    }

    private void ReleaseListener()
    {
        BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_PART_END.ToString(), OnGuidePartGuideEnd);
        BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_LEVEL_CHANGE.ToString(), OnRoleLevelChange);
        BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_FIGHT_COUNT.ToString(), OnFightCount);
    }

    /// <summary>
    /// 单人任务引导
    /// </summary>
    public void OnSingleMissionGuide(MapItem curItem)
    {
        // Needs a map item with a non-zero id; otherwise no audio loads and no step runs.
        if (curItem == null || curItem.GetData().id == 0) return;
            AssetCache.Inst.LoadAsset(AssetType.AUDIO, "guide_singlemission");
        OnSetStepList(SingleMissionGuideID);
        int stepID = UpdateStep();

        // The key is set after UpdateStep but before RunStep, which reads it for the done check
        // and the error log.
        _curGuidePartKey = GuidePartKey[0];
        RunStep(stepID);
    }

    public void OnMultiFightGuide()
    {
        // Set before any early return, so it changes even when no guide follows.
        GameProData.Inst().isRunGuidePartByFightCount = -1;

        // Only the first fight qualifies, and only once per received fight count, because the flag
        // is cleared before the guide starts.
        if (GameProData.Inst().allFightCount != 1) return;

        if (!GameProData.Inst().isReceiveFightCount) return;

        GameProData.Inst().isReceiveFightCount = false;

        AssetCache.Inst.LoadAssetByGroup(AssetType.AUDIO, "guide_fightcount");
        // Zero counts become 1 so the ratio never divides by zero: 0 kills and 0 deaths give 1/1 =
        // 1.0.
        int killCount = GameProData.Inst().killCount == 0 ? 1 : GameProData.Inst().killCount;
        int deathCount = GameProData.Inst().deathCount == 0 ? 1 : GameProData.Inst().deathCount;
        float killDeathRate = (float)killCount / deathCount;
        string guideID = string.Empty;

        // Examples: 9 kills and 5 deaths give 1.8 with at most 6 deaths, so step 17; 2 kills and
        // 10 deaths give 0.2 with at least 10 deaths, so step 19; 4 kills and 4 deaths give 1.0,
        // so step 18. A high ratio with 7 or more deaths also falls to step 18.
        if (killDeathRate >= 1.8f && deathCount <= 6)
        {
            guideID = FirstFightPart1GuideID;
        }
        else if (killDeathRate <= 0.5f && deathCount >= SettingGuideLv)
        {
            guideID = FirstFightPart3GuideID;
        }
        else //基本持平引导
        {
            guideID = FirstFightPart2GuideID;
        }
        OnSetStepList(guideID);

        int stepID = UpdateStep();

        // Runs under the unsaved key, so PlayerPrefs never blocks it; the allFightCount check is
        // what limits it.
        _curGuidePartKey = GuidePartKey[6];
        RunStep(stepID);
    }

    /// <summary>
    /// 3人结算界面引导
    /// </summary>
    public void OnThreeFightCountGuide()
    {
        // Only preloads the audio group; no steps run.
        AssetCache.Inst.LoadAssetByGroup(AssetType.AUDIO, "guide_fightcount");
    }

    public void OnQuickTaskGetGuide()
    {
        OnSetStepList(QuickOpenTask);
        int stepID = UpdateStep();

        _curGuidePartKey = GuidePartKey[7];
        RunStep(stepID);
    }
    /// <summary>
    /// 电竞赛任务引导
    /// </summary>
    public void OnESportsGuide()
    {
        AssetCache.Inst.LoadAssetByGroup(AssetType.AUDIO, "guide_esports");
        OnSetStepList(ESportsGuideID);

        int stepID = UpdateStep();
        _curGuidePartKey = GuidePartKey[4];
        RunStep(stepID);
    }

    public void OnWarehouseGuide()
    {
        AssetCache.Inst.LoadAssetByGroup(AssetType.AUDIO, "guide_normal");
        OnSetStepList(WarehouseehouseGuideID);

        int stepID = UpdateStep();
        _curGuidePartKey = GuidePartKey[8];
        RunStep(stepID);
    }

    public void OnSettingGuide()
    {
        // The flag is written before the steps run, so this part is offered only once, even if it
        // is left unfinished.
        if (PlayerPrefs.HasKey(GuidePartKey[3])) return;

        PlayerPrefs.SetInt(GuidePartKey[3], 1);
        AssetCache.Inst.LoadAssetByGroup(AssetType.AUDIO, "guide_setting");
        OnSetStepList(SettingGuideID);

        int stepID = UpdateStep();

        // Runs under the unsaved key because the settings key is already 1 here, and under that
        // key RunStep would skip the step.
        _curGuidePartKey = GuidePartKey[6];

        RunStep(stepID);
    }

    /// <summary>
    /// 反悔界面功能开启引导
    /// </summary>
    private void OnLuckRanageGuide()
    {
        // Same one-shot pattern as OnSettingGuide: write the flag first, then run under the
        // unsaved key.
        if (PlayerPrefs.HasKey(GuidePartKey[5])) return;
        PlayerPrefs.SetInt(GuidePartKey[5], 1);
        OnSetStepList(LuckRangeGuideID);

        int stepID = UpdateStep();
        _curGuidePartKey = GuidePartKey[6];

        RunStep(stepID);
    }
    private void OUavEffectGuide()
    {
        // Gated only on uavStepValue below 2; nothing here raises it, so each qualifying level
        // change can start this part again.
        if (GameProData.Inst().gameStepData.uavStepValue < 2)
        {
            OnSetStepList(UAVBtnGuideID);

            int stepID = UpdateStep();
            _curGuidePartKey = GuidePartKey[6];

            // Set before RunStep, so it is already true while the first step runs.
            isShowUavItemEffect = true;
            RunStep(stepID);
        }
    }

    /// <summary>
    /// 统帅引导
    /// </summary>
    public void OnUAVGuide()
    {
        if (GameProData.Inst().gameStepData.uavStepValue < 2)
        {
            OnSetStepList(UAVGuideStepID);

            int stepID = UpdateStep();
            _curGuidePartKey = GuidePartKey[6];

            isShowUavItemEffect = true;
            RunStep(stepID);
        }
    }

    public void OnRaidGuide()
    {
        OnSetStepList(RaidGuideStepID);

        int stepID = UpdateStep();
        // Raid uses its own saved key, so once both steps finish, RunStep skips the raid part from
        // then on.
        _curGuidePartKey = GuidePartKey[10];
        RunStep(stepID);
    }

    public void OnAdvancedGuideStar()
    {
        // Cleared first so leftover steps from another part cannot run before this list; these
        // steps come from Guide.GuideStepList, not from a string.
        _partStepList.Clear();
        for (int i = 0; i < Guide.GuideStepList.AdvancedGuideStepList.Length; i++)
        {
            _partStepList.Add(Guide.GuideStepList.AdvancedGuideStepList[i]);
        }

        int stepID = UpdateStep();
        _curGuidePartKey = GuidePartKey[6];

        RunStep(stepID);
    }

    /// <summary>
    /// 根据stepID记录到stepList,一个part只会存一条记录
    /// </summary>
    /// <param name="stepList"></param>
    private void OnSetStepList(string stepList)
    {
        // Example: "13,15" becomes [13, 15]. An entry that is not an integer, such as the single
        // empty entry split from an empty string, makes int.Parse throw, leaving the queue cleared
        // or only partly filled.
        string[] strList = stepList.Split(',');

        // Clearing drops any unfinished steps of the previous part.
        _partStepList.Clear();

        for (int i = 0; i < strList.Length; i++)
        {
            _partStepList.Add(int.Parse(strList[i]));
        }
    }

    private void OnRoleLevelChange()
    {
        // 功能开启
        isLevelChangeStepEnd = false;//播放步骤结束按钮点击才算结束
        // Only the first pending guide whose level is reached starts on a level change; the
        // PlayerPrefs and UAV progress checks stop repeats.
        int lvl = GameProData.Inst().player.me.level;
        if (lvl >= LuckyRangeGuideLv && !PlayerPrefs.HasKey(GuidePartKey[5]))
        {
            OnLuckRanageGuide();
        }
        else if (lvl >= UavGuideLv && GameProData.Inst().gameStepData.uavStepValue < 2)
        {
            OUavEffectGuide();
        }
        else if (lvl >= SettingGuideLv)
        {
            OnSettingGuide();
        }
    }

    public void Refresh()
    {

    }

    private void OnFightCount()
    {

    }

    private int UpdateStep()
    {
        // Pops the front step: [9, 10, 12] returns 9 and leaves [10, 12]. An empty queue returns
        // -1, which RunStep logs as an error.
        int stepID = -1;
        if (_partStepList.Count > 0)
        {
            stepID = _partStepList[0];
            _partStepList.RemoveAt(0);
        }
        return stepID;
    }

    /// <summary>
    /// 根据stepID执行引导脚本
    /// </summary>
    /// <param name="stepID"></param>
    private void RunStep(int stepID)
    {
        if (stepID == -1)
        {
            Debug.LogError("this GuidePart index is error" + _curGuidePartKey);
            return;
        }

        // A part whose key was saved as 1 is skipped at every step, including its first.
        if (PlayerPrefs.HasKey(_curGuidePartKey) && PlayerPrefs.GetInt(_curGuidePartKey) == 1)
        {
            return;
        }

        // A null config ends the call without advancing; the remaining steps wait for an end
        // message.
        _partGuideData = XmlsManager.Inst._guideXToData.GetGuideData(stepID);
        if (_partGuideData != null)
        {
            GuideBehaviourBase mGuideBehaviour = null;
            bool isCloseBehaviourEnd = false;
            // Cases that set isCloseBehaviourEnd finish within this call and advance at once; the
            // rest leave the part waiting for a GUIDE_PART_END broadcast.
            switch (_partGuideData.behaviourType)
            {
                case GuideBehaviourType.GuideTalk:
                    // The talk reads its step when its view wakes, so each talk step shows it anew.
                    UIManager.GetInstance().ShowWindow(HudType.winGuideTalk, new ShowWindowData { forceResetWindow = true });
                    // Returning here skips the sound and the immediate end, so the talk step waits
                    // for an end message.
                    return;
                case GuideBehaviourType.OpenOtherBtnIsShow:
                    BroadcastMsg.Instance.Broadcast(_partGuideData.des, true);
                    isCloseBehaviourEnd = true;
                    break;
                case GuideBehaviourType.SetValue:
                    BroadcastMsg.Instance.Broadcast(_partGuideData.des, _partGuideData.isPointer.ToString());
                    isCloseBehaviourEnd = true;
                    break;
                case GuideBehaviourType.SaveServerValue:
                    // Sends a server update with the step's saveNode, then ends the step without
                    // waiting for a reply.
                    new NetSendUpdateServerValue(8, _partGuideData.saveNode);
                    isCloseBehaviourEnd = true;
                    break;
                case GuideBehaviourType.PersonMessage:
                    new NetSendUpdateServerValue(9, _partGuideData.saveNode);
                    isCloseBehaviourEnd = true;
                    break;
                case GuideBehaviourType.CostumeChange:
                case GuideBehaviourType.WeaponCoverStar:
                    // These return like GuideTalk: no sound plays and the step waits for an end
                    // message.
                    return;
                case GuideBehaviourType.EnterGuideScence:
                    // Enters the guide scene directly; no behaviour object is made and the step
                    // waits for an end message.
                    OnEnterScence();
                    break;
                case GuideBehaviourType.CreatePlayer:
                    mGuideBehaviour = new CreatePlayerBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.FightBtnChange:
                    mGuideBehaviour = new FightBtnChangeBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.LoadingSound:
                    // The behaviour object is run by OnBehaviour below.
                    mGuideBehaviour = new LoadingSoundBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.OpenTipWin:
                    mGuideBehaviour = new OpenTipWinBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.OpenOtherTipWin:
                    mGuideBehaviour = new OpenOtherTipWinBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.CloseLastWin:
                    mGuideBehaviour = new CloseLastWinBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.ChangeShoot:
                    mGuideBehaviour = new ChangeShootBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.CameraReset:
                    // Does nothing beyond playing the step's sound, then waits for an end message.
                    break;
                case GuideBehaviourType.OpenPlayerMove:
                    mGuideBehaviour = new OpenPlayerMoveBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.CameraChangeByPoint:
                    mGuideBehaviour = new CameraChangeByPointBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.OpenTriggerEffect:
                    mGuideBehaviour = new OpenTriggerPointBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.OpenTriggerUI:
                    mGuideBehaviour = new OpenTriggerPointBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.SettingPointByTask:
                    mGuideBehaviour = new SettingLinePointBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.OpenPlayerCanFire:
                    mGuideBehaviour = new OpenPlayerFireBehaviour(_partGuideData);
                   break;
                case GuideBehaviourType.GetToC4:
                    mGuideBehaviour = new GetC4Behaviour(_partGuideData);
                    break;
                case GuideBehaviourType.AdvancedBeginToEnd:
                    mGuideBehaviour = new AdvancedGuideOverBehaviour(_partGuideData);
                    break;
                case GuideBehaviourType.OpenLookAtPoint:
                    mGuideBehaviour = new OpenLookAtBehaviour(_partGuideData);
                    break;
                default:
                    // Any other type opens the window named in the config, and records it as
                    // GuideManager's last opened window; Enum.Parse throws if the name is not a
                    // HudType member.
                    HudType openWinType = (HudType)Enum.Parse(typeof(HudType), _partGuideData.window);
                    GuideManager.Inst.lastOpenWin = openWinType;
                    UIManager.GetInstance().ShowWindow(openWinType);
                    break;
            }
            if (mGuideBehaviour != null)
            {
                mGuideBehaviour.OnBehaviour();
            }
            
            // The sound plays for every case that reaches here, after the behaviour, broadcast or
            // window has run.
            if (_partGuideData != null && _partGuideData.soundPath != string.Empty)
            {
                GTool.PlaySoundByPath(_partGuideData.soundPath);
            }

            if (isCloseBehaviourEnd)
            {
                // Calls the end handler directly, so immediate-end steps chain within one call:
                // "13,15" made of two SetValue steps would broadcast both and finish the part
                // before returning.
                OnGuidePartGuideEnd();
            }
        }
    }

    /// <summary>
    /// 步骤结束
    /// </summary>
    private void OnGuidePartGuideEnd()
    {
        // An empty key means no part has started yet, so end messages are ignored.
        if (_curGuidePartKey != string.Empty)
        {
            if (_partStepList.Count == 0)
            {
                _partGuideData = null;

                // Finished parts are saved as 1 unless they ran under NoSaveValue, and RunStep
                // skips saved parts afterwards.
                if (_curGuidePartKey != GuidePartKey[6])
                {
                    PlayerPrefs.SetInt(_curGuidePartKey, 1);
                }
            }
            else
            {
                int stepID = UpdateStep();
                if (stepID == -1)
                {
                    Debug.LogError("this GuidePart index is error");
                    return;
                }
                RunStep(stepID);
            }
        }
    }

    private void OnEnterScence()
    {
        if (_partGuideData != null)
        {
            // Builds an offline, single-player, non-PvP room whose map is the step's des field,
            // and records that map as the fight and loaded level name before joining with the
            // player ID plus a fixed offset.
            QualifyingRoomData roomInfo = new QualifyingRoomData();
            roomInfo.roomID = 8999;
            roomInfo.roundDuration = 6000;
            roomInfo.isRoomMaster = 1;
            roomInfo.maxPlayers = 1;
            roomInfo.isPvp = false;
            roomInfo.mapName = _partGuideData.des;
            roomInfo.gameMode = "Guide";
            roomInfo.roomName = LanguageManager.GetText("GUIDE_MODELNAME");
            roomInfo.state = RoundState.Playing;
            roomInfo.matchmode = FightMatchMode.PersonMode;
            roomInfo.offline = true;
            int myPlayID = GameProData.Inst().player.me.playerID + 200000000;
            GameProData.Inst().fightMapName = _partGuideData.des;
            GuideManager.Inst.loadedLevelName = _partGuideData.des;
            PhotonTool.JoinOrCreateRoom(roomInfo, GameProData.Inst().player.me.playerID + 100000000);
        }
        else
        {
            Debug.LogError("EnterGuideScenceBehaviour data is null");
        }
    }
}
