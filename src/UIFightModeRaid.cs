/*
 * Runs the in-battle HUD for raid fights. Init subscribes to many EventNotify events, and each
 * handler updates one piece of the HUD: boss and core health bars, tower icons, the team list, the
 * level panel, countdowns or warnings. Warning texts from many handlers go into one queue, and
 * Update shows them one at a time, each at least 0.4 seconds after the previous tip's timer ended.
 * Every 30 frames Update ranks TeamA by raid damage and shows at most a five-rank window of the
 * team grid around the local player. OnSelfDie opens the reborn panel and starts a real-time
 * countdown that Update polls, and RefreshReborn closes that panel again.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System;
public class UIFightModeRaid : UIFightModeBase
{
    /// <summary>
    /// Game-over report, created on the first OpenFightGameOver call and reused on later calls.
    /// </summary>
    protected UIFightBatllePveReport result;
    public UILabel txtRaidName;
    public UILabel txtRaidNameForMoba;
    protected Transform root;
    public GameObject gobjBossInfo;
    public UISprite bossIcon;
    public UILabel bossName;
    public UISlider bossHp;
    public UISlider alienCoreHP;
    public GameObject rootReborn;
    public UIGrid gridTeamInfo;
    public GameObject BuffManagerPrefab;
    /// <summary>
    /// Boss data stored by OnBossInit; RefreshBossHP divides by its maxHp, so it must be set before
    /// any BossHpChanged event arrives.
    /// </summary>
    RaidMonData gMonData;
    /// <summary>
    /// Core data stored by OnAlienCoreInit and read the same way by RefreshAlienCoreHP.
    /// </summary>
    RaidMonData gAlienCore;

    public GameObject prefabPlayerItem;
    public GameObject rootTeamInfo;
    public UILabel txtRebornTip;
    public GameObject rootBattleInfo;
    public GameObject rootBattleInfoForMoba;
    public UIVisibleCtl ctrlTips;
    /// <summary>
    /// Pending warning tips, filled by ShowWarningTip and drained one per showing by Update.
    /// </summary>
    Queue<UITipsNode> queueTips = new Queue<UITipsNode>();
    /// <summary>
    /// Time.time at which the last tip was hidden; Update waits 0.4 seconds after it before showing
    /// the next one.
    /// </summary>
    float lastShowTipsTime;
    public GameObject gobjLevelInfo;
    /// <summary>
    /// Diamond price shown on the reborn button when the player holds no reborn item. Init reads it
    /// from parameter 116 only when item 8010324 exists in the item table; otherwise it stays 0.
    /// </summary>
    int diamondToReborn = 0;
    public UISprite txuWarn;
    /// <summary>
    /// Blink controller on txuWarn. Init configures it once, and OnInDangerAreaChange only starts
    /// or stops it.
    /// </summary>
    ShankUIGobj gShankWarn;
    public GameObject gGobjRootCaveTip;
    public GameObject gGobjRootBossCD;
    /// <summary>
    /// Countdown label found by InitUIByMode. Until then it is null, and RefreshForBossOutTime
    /// skips its updates.
    /// </summary>
    UILabel gTxtBossOutCD;
    /// <summary>
    /// Pool of hit effects used by ShowBossHitedHPEff; an item whose used flag is set is passed
    /// over.
    /// </summary>
    public HitHPEffItem[] mHitEffs;
    public static UIFightModeRaid Inst;
    public UIButton btnUstItem;
    public UIVisibleCtlNew mEffHPRecover;
    /// <summary>
    /// Gate for reborn requests. OnSelfDie sets it and RefreshReborn clears it; BtnA,
    /// OnBtn_RebotnWithCoin and UpdateRebornCD do nothing while it is false.
    /// </summary>
    bool enableReborn = true;
    public UIFight.Part.PartPlayerAtt playerAtt = new UIFight.Part.PartPlayerAtt();
    /// <summary>
    /// Reborn item count shown on the button when the player holds at least one such item.
    /// </summary>
    int rebornCoinCost = 1;

    public override void Init(GameObject ctrlRoot)
    {
        Inst = this;
        root = transform.parent;
        playerAtt.Init();
        // The team list starts at y 90, the raised position that OnChangeRootTeamInfoPos tweens to
        // for map type 1.
        rootTeamInfo.transform.localPosition = new Vector3(rootTeamInfo.transform.localPosition.x, 90f);
        uictrl = UIFightController.Load(ctrlRoot).GetComponent<UIFightController>();
        uictrl.Init();
        base.Init(ctrlRoot);
        // Each event ID subscribed here has a matching Release call in OnDestroy, so add and
        // remove subscriptions in pairs.
        EventNotify.Add<int>(EventID.RaidChangeInfoPos, OnChangeRootTeamInfoPos);
        EventNotify.Add<int>(EventID.AddRaidTeammate, OnSetATeammate);
        EventNotify.Add<int>(EventID.OnPlayerLevelup, OnPlayerLevel);
        EventNotify.Add<RaidMonData>(EventID.BossIniting, OnBossInit);
        EventNotify.Add<RaidMonData>(EventID.BossInit, OnAlienCoreInit);
        EventNotify.Add<int>(EventID.BossHpChanged, RefreshBossHP);
        EventNotify.Add<ERaidMonGrade, FightTeam>(EventID.TowerDestroyed, RefreshDestroyAlienTower);
        EventNotify.Add<int>(EventID.HomeCoreBlood, RefreshAlienCoreHP);
        EventNotify.Add<int, int>(EventID.AttackHomeCore, RefreshHumanCoreHP);
        EventNotify.Add(EventID.UpdateBossStats, RefreshReborn);
        EventNotify.Add(EventID.SeverReport, OpenWinRaidTC);
        EventNotify.Add(EventID.RaidFailed, ShowFailUI);
        EventNotify.Add<RaidMonData>(EventID.EvQMechineInit, OnFirstIntoTower);
        EventNotify.Add<RaidMonData>(EventID.CaveReive, OnCaveReive);
        EventNotify.Add<RaidMonData, string>(EventID.CaveDie, OnCaveDie);
        EventNotify.Add<RaidMonData>(EventID.EvAttackOurTower, OnOurTowerUnderAtk);
        EventNotify.Add<bool>(EventID.InDangerAreaChanged, OnInDangerAreaChange);
        EventNotify.Add<int, int>(EventID.EvPlayerLevelChanged, RefreshPlayerLevel);
        EventNotify.Add<FightModeType>(EventID.EvFightModeType, InitUIByMode);
        EventNotify.Add<int>(EventID.EvCaveCount, RefreshCaveCountTip);
        EventNotify.Add<int>(EventID.EvBossOut, RefreshForBossOutTime);
        EventNotify.Add<string>(EventID.EvWarning, RefreshShowSimpleTip);
        EventNotify.Add<int>(EventID.EvItemCount, RefreshItemCount);
        EventNotify.Add<bool>(EventID.EvHPRecover, RefreshOnHPRecover);
        // The grid orders team rows by raidDamageRank through ComparTeamInfo.
        gridTeamInfo.onCustomSort = ComparTeamInfo;
        Item item = XmlsManager.Inst.item.getDataById(8010324);
        if (item != null)
        {
            this.diamondToReborn = (int)Combat.VirtualData.Inst.parameter.GetDataByID(116).num[0];
        }
        PhotonTool.pvp.uibase.obPerspective.enableOB = false; 
        // The blink is configured once here with 0.3 second show and hide durations.
        gShankWarn = txuWarn.GetComponent<ShankUIGobj>();
        gShankWarn.stayShow = false;
        gShankWarn.showDur = 0.3f;
        gShankWarn.hideDur = 0.3f;
        gobjBossInfo.SetActive(false);
        GameStaticData.onMusicVolumeChanged += ResetSoundVolume;
        // The buff HUD is placed under this object at zero offset and unit scale before its Init
        // runs.
        GameObject go = Instantiate(BuffManagerPrefab) as GameObject;
        go.transform.parent = transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.GetComponent<BuffUIManager>().Init();
        // The tip panel starts hidden so that Update's Showing check lets the first queued tip
        // through.
        ctrlTips.Hide();
        RegisterEvent();
        btnUstItem.onClick.Add(new EventDelegate(BtnClick_UseItem));
        mEffHPRecover.SetVisible(false);
    }

    /// <summary>
    /// Shows the HP-recover effect, and OnEffHPRecoverEnd hides it 2 seconds later. The timer is
    /// reset on every call, so repeated events restart the 2 second window instead of stacking.
    /// </summary>
    void RefreshOnHPRecover(bool visible)
    {
        mEffHPRecover.SetVisible(visible);
        UILifeTimer lifeTimer = mEffHPRecover.GetComponent<UILifeTimer>();
        lifeTimer.Reset();
        lifeTimer.SetMaxTime(2.0f);
        lifeTimer.StartLife();
        lifeTimer.onLifeTimeEnd = OnEffHPRecoverEnd;
    }

    void OnEffHPRecoverEnd(GameObject gobj)
    {
        mEffHPRecover.SetVisible(false);
    }

    /// <summary>
    /// Sends a request for one recover-HP item only when the raid item count is above zero and the
    /// local player's HP is below max. Otherwise it pops a tip for an empty stock or full HP; if
    /// there is no local player data, nothing happens.
    /// </summary>
    void BtnClick_UseItem()
    { 
        if (GameProData.Inst().raidDataManager.GetItemCout() > 0)
        {
            Fighting.FightPlayerData playerData = Fighting.FightPlayerDataManager.Inst.GetSelf();
            if (playerData != null)
            {
                if (playerData.curHp < playerData.maxHp)
                {
                    ReqFightItemCount _reqData = new ReqFightItemCount();
                    _reqData.UserId = GameProData.Inst().player.me.playerID;
                    _reqData.ItemId = (int)ESpecFightItemInRaid.ESFI_RecoverHPItem;
                    _reqData.ItemCount = 1;
                    _reqData.Index = 0;
                    _reqData.length = 0;
                    NetSendFightItemCount sendData = new NetSendFightItemCount(_reqData, null);
                }
                else 
                {
                    AppStart.AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("RAID_ITEM_USE_HP_IS_FULL"));
                }
            }
        }
        else
        {
            AppStart.AppStartManager.Inst.tip.tips.ShowPopinfo(LanguageManager.GetText("WIN_TEAM_RAID_TIPS_9"));
        }
    }

    /// <summary>
    /// Writes the raid item count into the TxtCount label under the use-item button.
    /// </summary>
    void RefreshItemCount(int count)
    {
        UILabel txtCount = GTool.GetComponentInChildByPath<UILabel>(btnUstItem.gameObject, "TxtCount");
        txtCount.text = count.ToString();
    }

    void RefreshShowSimpleTip(string arg1)
    {
        ShowWarningTip(arg1);
    }

    /// <summary>
    /// Formats the seconds left as mm:ss. For example, 95 becomes "01:35". From 30 seconds down,
    /// such as 25 giving "00:25", the label turns red and plays the timer animation. Whole hours
    /// are dropped, so 3700 shows "01:40".
    /// </summary>
    void RefreshForBossOutTime(int timeleft)
    {
        if (gTxtBossOutCD != null)
        {
            TimeSpan leftSpan = new System.TimeSpan(0, 0, timeleft);
            gTxtBossOutCD.text = leftSpan.Minutes.ToString("00") + ":" + leftSpan.Seconds.ToString("00");
            if (leftSpan.Seconds <= 30 && leftSpan.Minutes == 0)
            {
                gTxtBossOutCD.color = Color.red;
                UITools.PlayTimerAnim(gTxtBossOutCD);
            }
        }
    }

    /// <summary>
    /// Shows the cave count as, for example, "X 3", then plays the pulse animation.
    /// </summary>
    void RefreshCaveCountTip(int curCount)
    {
        UILabel txtCount = GTool.GetComponentInChildByPath<UILabel>(gGobjRootCaveTip, "Txt");
        txtCount.text = "X " + curCount;
        UITools.PlayTimerAnim(txtCount);
    }

    /// <summary>
    /// Only RaidTri3 shows the level panel, the cave tip and the boss countdown. It also shows
    /// level 0 at once and queues the init tip 3 seconds later. The countdown label is looked up in
    /// every mode, so RefreshForBossOutTime writes to it even when its root is hidden.
    /// </summary>
    void InitUIByMode(FightModeType mode)
    {
        if (mode == FightModeType.RaidTri3)
        {
            gobjLevelInfo.SetActive(true);
            this.RefreshPlayerLevel(0, 0);
            Invoke("ShowInitTipForTri3", 3f);
        }
        else
        {
            gobjLevelInfo.SetActive(false);
        }
        gGobjRootCaveTip.SetActive(mode == FightModeType.RaidTri3);
        this.gGobjRootBossCD.SetActive(mode == FightModeType.RaidTri3);
        this.gTxtBossOutCD = GTool.GetComponentInChildByPath<UILabel>(gGobjRootBossCD, "TxtTime");
    }

    void ShowInitTipForTri3()
    {
        ShowWarningTip(LanguageManager.GetText("RAID_TIP_ON_INIT"));
    }

    /// <summary>
    /// The level label pops from 4x to 1x scale over 0.8 seconds, and atkAddPer is formatted into
    /// the description. Level 0, as sent by InitUIByMode, shows no level-up tip.
    /// </summary>
    void RefreshPlayerLevel(int level, int atkAddPer)
    {
        UILabel txtLevel = GTool.GetComponentInChildByPath<UILabel>(this.gobjLevelInfo, "txtLevel");
        UILabel txtDesc = GTool.GetComponentInChildByPath<UILabel>(gobjLevelInfo, "txtDesc");
        TweenScale ts = GTool.GetOrAddCom<TweenScale>(txtLevel.gameObject);
        ts.from = Vector3.one * 4;
        ts.to = Vector3.one * 1;
        ts.duration = 0.8f;
        ts.ResetToBeginning();
        ts.PlayForward();

        txtLevel.text = "Lv" + level;
        txtDesc.text = string.Format(LanguageManager.GetText("RAID_PLAYER_LEVEL_DESC"), atkAddPer);
        if (level > 0)
        {
            ShowWarningTip(LanguageManager.GetText("RAID_PLAYER_LEVELUP_TIP"));
        }
    }

    /// <summary>
    /// Queues a tip naming the tower and blinks the minimap at its position for 2 seconds.
    /// </summary>
    void OnOurTowerUnderAtk(RaidMonData mon)
    {
        ShowWarningTip(string.Format(LanguageManager.GetText("RAID_TOWER_UNDER_ATK"), mon.playerName));
        PhotonTool.pvp.uibase.minmap.ShowWarningBlink(mon.GetPlayerPos(), 2.0f);
    }

    void OnCaveDie(RaidMonData mon, string killerName)
    {
        ShowWarningTip(string.Format(LanguageManager.GetText("RAID_SUMMER_CAVE_DIE"), mon.playerName, killerName));
    }

    void OnCaveReive(RaidMonData mon)
    {
        ShowWarningTip(string.Format(LanguageManager.GetText("RAID_CAVE_REVIVE"), mon.playerName));
    }

    /// <summary>
    /// Only TeamB monsters of grade EngTowerATK or EngTowerHP produce this tip; all other data is
    /// ignored.
    /// </summary>
    void OnFirstIntoTower(RaidMonData monData)
    {
        ERaidMonGrade grade = monData.GetGrade();
        if (monData.team == FightTeam.TeamB)
        {
            if (grade == ERaidMonGrade.EngTowerATK || grade == ERaidMonGrade.EngTowerHP)
            {
                ShowWarningTip(LanguageManager.GetText("RAID_DES_ENG_TOWER"));
            }
        }
    }

    /// <summary>
    /// HP fraction below which the next human core warning fires; it drops by 0.1 after each
    /// warning.
    /// </summary>
    float m_humanCoreHPPercentWarn = 0.9f;

    /// <summary>
    /// Example: with hpMax 1000 and hpCur 850, the fraction 0.85 is below 0.9. The tip shows "10%"
    /// ((1 - 0.9) formatted "00%"), and the threshold becomes 0.8. One call lowers the threshold
    /// only once, so a drop straight to 0.5 warns once and later hits catch up.
    /// </summary>
    void RefreshHumanCoreHP(int hpCur, int hpMax)
    {
        float per = (float)hpCur / hpMax;
        if (per < m_humanCoreHPPercentWarn)
        {
            ShowWarningTip(string.Format(LanguageManager.GetText("RAID_HUMANCORE_HP_WARN"), (1 - m_humanCoreHPPercentWarn).ToString("00%")));
            m_humanCoreHPPercentWarn -= 0.1f;
        }
    }

    /// <summary>
    /// Only queues the tip, with a default of 2 seconds; Update decides when it is shown.
    /// </summary>
    void ShowWarningTip(string txt, float dur = 2f)
    {
        queueTips.Enqueue(new UITipsNode(txt, dur));
    }

    /// <summary>
    /// Ends a tip's showing and records the time so that the next tip waits 0.4 seconds.
    /// </summary>
    void OnShowATipsNodeEnd(GameObject gobj)
    {
        ctrlTips.Hide();
        lastShowTipsTime = Time.time;
    }

    /// <summary>
    /// Places a damage flash on the boss bar where x runs from -width/2 at 0 HP to +width/2 at full
    /// HP. Example: for a bar 200 wide with hpMax 1000, hpCur 600 and dmg 100, x = -100 + 120 = 20
    /// and the flash is 20 wide. If every pooled item is in use, no flash is shown.
    /// </summary>
    internal void ShowBossHitedHPEff(int dmg, int hpCur, int hpMax)
    {
        HitHPEffItem item = GetAUnUsedHitEffItem();
        if (item != null)
        {
            float percur = (float)hpCur / hpMax;
            float widthUI = bossHp.foregroundWidget.width;
            float localPosX = -widthUI / 2 + widthUI * percur;
            float width = (float)dmg / hpMax * widthUI;
            item.transform.localPosition = new Vector3(localPosX, 0f);
            item.SetWidth(width);
            item.PlayAnim();
        }
    }

    /// <summary>
    /// Returns the first pooled item whose used flag is false, or null when all are in use.
    /// </summary>
    HitHPEffItem GetAUnUsedHitEffItem()
    {
        HitHPEffItem retVal = null;
        for (int i = 0; i < this.mHitEffs.Length; i++)
        {
            HitHPEffItem test = mHitEffs[i];
            if (!test.used)
            {
                retVal = test;
                break;
            }
        }
        return retVal;
    }

    /// <summary>
    /// When a TeamB tower is destroyed, its Moba icon is tinted black (only if the icon is found).
    /// When a TeamA tower is destroyed, a tip is queued. Other grades and teams are ignored.
    /// </summary>
    void RefreshDestroyAlienTower(ERaidMonGrade arg1, FightTeam team)
    {
        if (arg1 == ERaidMonGrade.EngTowerHP)
        {
            if (team == FightTeam.TeamB)
            {
                UISprite spBuild = GTool.GetComponentInChildByPath<UISprite>(rootBattleInfoForMoba, "IconEngHPTower");
                if (spBuild != null)
                {
                    spBuild.color = Color.black;
                }
            }
            else if (team == FightTeam.TeamA)
            {
                ShowWarningTip(LanguageManager.GetText("RAID_TOWER_DIE_2"));
            }
        }
        else if (arg1 == ERaidMonGrade.EngTowerATK)
        {
            if (team == FightTeam.TeamB)
            {
                UISprite spBuild = GTool.GetComponentInChildByPath<UISprite>(rootBattleInfoForMoba, "IconEngAtkTower");
                if (spBuild != null)
                {
                    spBuild.color = Color.black;
                }
            }
            else if (team == FightTeam.TeamA)
            {
                ShowWarningTip(LanguageManager.GetText("RAID_TOWER_DIE_1"));
            }
        }
    }

    /// <summary>
    /// Runs on each enable, so the join panel is moved again whenever this HUD reappears.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(waitAdaptionSetJoinPosition());
    }

    /// <summary>
    /// Waits 0.2 seconds before moving the join panel.
    /// </summary>
    IEnumerator waitAdaptionSetJoinPosition()
    {
        yield return new WaitForSeconds(0.2f);

        SetUIPos();
    }

    /// <summary>
    /// Listens on joystick event 1000; OnDestroy releases the same ID and handler.
    /// </summary>
    void RegisterEvent()
    {
        EventNotify.Add<EJoyBtnAct>(1000, BtnA);
    }

    /// <summary>
    /// Same request as OnBtn_RebotnWithCoin: it records the local player ID as the reborn target,
    /// then creates the reborn request.
    /// </summary>
    private void BtnA(EJoyBtnAct arg1)
    {
        if (enableReborn)
        {
            GameProData.Inst().raidDataManager.raidOwnerIdToReborn = PhotonNetwork.player.ID;
            NetSendRaidRebron resendSend = new NetSendRaidRebron();
        }
    }

    /// <summary>
    /// Moves the shared join panel to the PosChat anchor's world position. It then right-pivots
    /// each entry's name and VIP icon at local zero so they line up against that anchor.
    /// </summary>
    void SetUIPos()
    {
        GameObject posChat = GTool.GetGameObjectInChildByPathSimple(gameObject, "PosChat");
        PhotonTool.pvp.uibase.join.root.position = posChat.transform.position;
        for (int i = 0; i < PhotonTool.pvp.uibase.join.items.Length; i++)
        {
            UIFight.Part.PartTextItem item = PhotonTool.pvp.uibase.join.items[i];
            item.leftName.pivot = UIWidget.Pivot.Right;
            item.leftName.transform.localPosition = Vector3.zero;
            item.vipIcon.pivot = UIWidget.Pivot.Right;
            item.vipIcon.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Entering the area starts the blink and plays eff_warning under the key sound_warn; leaving
    /// stops the blink and stops that same key.
    /// </summary>
    void OnInDangerAreaChange(bool inDanger)
    {
        if (inDanger)
        {
            gShankWarn.StartBlink();
            SimpleAudioManager.Play2DSound("eff_warning", SystemSetStaticData.PlayerSetSound, "sound_warn", true);
        }
        else
        {
            gShankWarn.StopBlink();
            SimpleAudioManager.StopSound("sound_warn", true);
        }
    }

    /// <summary>
    /// Spawns the fail effect for 2 seconds, after which OnUIFailEnd runs.
    /// </summary>
    void ShowFailUI()
    {
        GameObject goUI = NGUITools.AddChild(gameObject, Resources.Load<GameObject>("Prefabs/effect/huiheshibai_new"));
        UILifeTimer life = goUI.GetComponent<UILifeTimer>();
        life.SetMaxTime(2.0f);
        life.onLifeTimeEnd = OnUIFailEnd;
        life.StartLife();
    }

    /// <summary>
    /// Removes the effect, closes the reborn flow and then broadcasts RoundOver with the stored
    /// game-over data, in that order.
    /// </summary>
    void OnUIFailEnd(GameObject gobj)
    {
        DestroyObject(gobj);
        RefreshReborn();
        EventNotify.Broadcastmsg(EventID.RoundOver, GameProData.Inst().raidDataManager.raidGameOverData, true);
    }

    void OpenWinRaidTC()
    {
        CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.WinRaidTC, null);
    }

    /// <summary>
    /// Runs on UpdateBossStats and after the fail effect. It blocks further reborn requests, hides
    /// the reborn panel and shows the use-item button again that OnSelfDie hid.
    /// </summary>
    void RefreshReborn()
    {
        enableReborn = false;
        rootReborn.SetActive(false);
        btnUstItem.gameObject.SetActive(true);
    }

    /// <summary>
    /// Orders rows by ascending raidDamageRank, so rank 1 comes first. Rows missing the component
    /// or player data compare as equal.
    /// </summary>
    int ComparTeamInfo(Transform x, Transform y)
    {
        int retVal = 0;
        ItemRaidPlayer itemX = x.GetComponent<ItemRaidPlayer>();
        ItemRaidPlayer itemY = y.GetComponent<ItemRaidPlayer>();
        if (itemX != null && itemY != null && itemX.player != null && itemY.player != null)
        {
            int rankX = itemX.player.raidDamageRank;
            int rankY = itemY.player.raidDamageRank;
            if (rankX > rankY)
            {
                retVal = 1;
            }
            else if (rankX < rankY)
            {
                retVal = -1;
            }
        }
        return retVal;
    }

    /// <summary>
    /// Stores the core and sets its bar only when base data exists, but it always queues the init
    /// tip for 5 seconds.
    /// </summary>
    void OnAlienCoreInit(RaidMonData arg1)
    {
        gAlienCore = arg1;
        Raidmonster baseData = gAlienCore.GetBaseData();
        if (baseData != null)
        {
            RefreshAlienCoreHP(gAlienCore.curHp);
        }
        ShowWarningTip(LanguageManager.GetText("RAID_TIP_ON_INIT"), 5f);
    }
    
    /// <summary>
    /// Shows the boss panel and fills its icon, name and bar from base data when that data exists.
    /// It hides the boss countdown, since the boss is now present.
    /// </summary>
    void OnBossInit(RaidMonData arg1)
    {
        gobjBossInfo.SetActive(true);
        gMonData = arg1;
        Raidmonster baseData = gMonData.GetBaseData();
        if (baseData != null)
        {
            UITools.SetHotSprite(bossIcon, baseData.icon);
            bossName.text = baseData.name;
            RefreshBossHP(gMonData.curHp);
        }
        this.gGobjRootBossCD.SetActive(false);
    }

    /// <summary>
    /// With the toggle on, the list slides from x -100 to 96; with it off, it slides back and the
    /// open icon reappears. y is kept. One TweenPosition is reused and reset before its new
    /// endpoints are set; OnChangeRootTeamInfoPos shares the same tween.
    /// </summary>
    void OnToggle_TeamInfo()
    {
        Vector3 fromPos = new Vector3(96f, this.rootTeamInfo.transform.localPosition.y);
        Vector3 endPos = new Vector3(-100f, this.rootTeamInfo.transform.localPosition.y);
        GameObject goIconOpen = GTool.GetGameObjectInChildByPathSimple(rootTeamInfo, "Toggle/IconOpen");
        if (UIToggle.current.value)
        {
            goIconOpen.SetActive(false);
            TweenPosition tp = rootTeamInfo.GetComponent<TweenPosition>();
            if (tp == null)
            {
                tp = rootTeamInfo.AddComponent<TweenPosition>();
            }
            else
            {
                tp.ResetToBeginning();
            }
            tp.from = endPos;
            tp.to = fromPos;
            tp.duration = 0.3f;
            tp.PlayForward();
        }
        else
        {
            goIconOpen.SetActive(true);
            TweenPosition tp = rootTeamInfo.GetComponent<TweenPosition>();
            if (tp == null)
            {
                tp = rootTeamInfo.AddComponent<TweenPosition>();
            }
            else
            {
                tp.ResetToBeginning();
            }
            tp.from = fromPos;
            tp.to = endPos;
            tp.duration = 0.3f;
            tp.PlayForward();
        }
    }

    /// <summary>
    /// Map type 1 tweens the list up to y 90, and any other value tweens it down to y -5 while
    /// keeping the current x. ToMaxRadioMap sends 2, which lowers the list when the minimap grows.
    /// </summary>
    void OnChangeRootTeamInfoPos(int maptype)
    {
        Vector3 fromPos = new Vector3(rootTeamInfo.transform.localPosition.x, 90f);
        Vector3 endPos = new Vector3(rootTeamInfo.transform.localPosition.x, -5f);
        if (maptype == 1)
        {
            TweenPosition tp = rootTeamInfo.GetComponent<TweenPosition>();
            if (tp == null)
            {
                tp = rootTeamInfo.AddComponent<TweenPosition>();
            }
            else
            {
                tp.ResetToBeginning();
            }
            tp.from = endPos;
            tp.to = fromPos;
            tp.duration = 0.3f;
            tp.PlayForward();
        }
        else
        {
            TweenPosition tp = rootTeamInfo.GetComponent<TweenPosition>();
            if (tp == null)
            {
                tp = rootTeamInfo.AddComponent<TweenPosition>();
            }
            else
            {
                tp.ResetToBeginning();
            }
            tp.from = fromPos;
            tp.to = endPos;
            tp.duration = 0.3f;
            tp.PlayForward();
        }
    }

    /// <summary>
    /// A level-up re-broadcasts the current teammate selection.
    /// </summary>
    void OnPlayerLevel(int ownerId)
    {
        OnSelectTeammate();
    }

    /// <summary>
    /// Bots get no row. Rows are named by ownerID, so a repeat call finds and re-inits the existing
    /// row, and Update parses the name back into an ID. When TeamA has more than five players, a
    /// new row starts hidden until Update's rank window includes it.
    /// </summary>
    void OnSetATeammate(int ownerId)
    {
        Fighting.FightPlayerData playerData = Fighting.FightPlayerDataManager.Inst.GetPlayer(ownerId);
        if (!playerData.IsBot)
        {
            GameObject goItem = GTool.GetGameObjectInChildByPathSimple(rootTeamInfo, "Grid/" + playerData.ownerID);
            if (goItem == null)
            {
                UIGrid parent = GTool.GetComponentInChildByPath<UIGrid>(this.rootTeamInfo, "Grid");
                goItem = NGUITools.AddChild(parent.gameObject, prefabPlayerItem);
                goItem.name = playerData.ownerID.ToString();
                parent.Reposition();
                List<Fighting.FightPlayerData> lstPlayers = Fighting.FightPlayerDataManager.Inst.GetPlayerList(FightTeam.TeamA, containRaidMon: false);
                if (lstPlayers.Count > 5)
                {
                    goItem.SetActive(false);
                }

                UIToggle toggle = goItem.GetComponent<UIToggle>();
                toggle.onChange.Add(new EventDelegate(OnSelectTeammate));
            }
            ItemRaidPlayer item = goItem.GetComponent<ItemRaidPlayer>();
            item.Init(playerData, diamondToReborn, rebornCoinCost);
        }
    }

    /// <summary>
    /// Reads the active toggle of group 1 and broadcasts its player's ownerID, or -1 when no toggle
    /// is active.
    /// </summary>
    void OnSelectTeammate()
    {
        UIToggle toggle = UIToggle.GetActiveToggle(1);
        int ownerId = -1;
        if (toggle != null)
        {
            ItemRaidPlayer item = toggle.GetComponent<ItemRaidPlayer>();
            ownerId = item.player.ownerID;
        }
        EventNotify.Broadcastmsg<int>(EventID.EvSelfOwnerID, ownerId);
    }

    /// <summary>
    /// Releases each event ID Init subscribed to, the joystick handler and the volume callback.
    /// Releasing the volume callback stops the static event from calling into this destroyed
    /// component.
    /// </summary>
    public void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(((ushort)FightModeRaidReceiveMsg.MsgBossHitRebound).ToString());
        EventNotify.Release(EventID.RaidChangeInfoPos);
        EventNotify.Release(EventID.AddRaidTeammate);
        EventNotify.Release(EventID.OnPlayerLevelup);
        EventNotify.Release(EventID.TowerDestroyed);
        EventNotify.Release(EventID.BossIniting);
        EventNotify.Release(EventID.BossInit);
        EventNotify.Release(EventID.BossHpChanged);
        EventNotify.Release(EventID.HomeCoreBlood);
        EventNotify.Release(EventID.AttackHomeCore);
        EventNotify.Release(EventID.UpdateBossStats);
        EventNotify.Release(EventID.SeverReport);
        EventNotify.Release(EventID.RaidFailed);
        EventNotify.Release(EventID.EvQMechineInit);
        EventNotify.Release(EventID.CaveReive);
        EventNotify.Release(EventID.CaveDie);
        EventNotify.Release(EventID.EvAttackOurTower);
        EventNotify.Release(EventID.InDangerAreaChanged);
        EventNotify.Release(EventID.EvPlayerLevelChanged);
        EventNotify.Release(EventID.EvFightModeType);
        EventNotify.Release(EventID.EvCaveCount);
        EventNotify.Release(EventID.EvBossOut);
        EventNotify.Release(EventID.EvWarning);
        EventNotify.Release(EventID.EvItemCount);
        EventNotify.Release(EventID.EvHPRecover);
        EventNotify.Release<EJoyBtnAct>(1000, BtnA);
        GameStaticData.onMusicVolumeChanged -= ResetSoundVolume;
    }

    /// <summary>
    /// Applies the new music volume to the sound keyed bgm.
    /// </summary>
    private void ResetSoundVolume(float volume)
    {
        SimpleAudioManager.SetSoundVolume("bgm", volume);
    }

    /// <summary>
    /// difLevel 1, 2 or 3 picks the difficulty text; any other value leaves it empty, so the name
    /// ends in " - ". Mpe and ArkNew use the standard info panel and Moba uses its own; other modes
    /// leave both panels unchanged. The minimap is maximized 1 second later.
    /// </summary>
    public override void InitFightProgress()
    {
        string diffStr = string.Empty;
        if (PhotonTool.lastRoomData.raidRoomData.difLevel == 1)
            diffStr = LanguageManager.GetText(LanguageKey.RAIDDIFFNORMAL);
        else if (PhotonTool.lastRoomData.raidRoomData.difLevel == 2)
            diffStr = LanguageManager.GetText(LanguageKey.RAIDDIFFEM);
        else if (PhotonTool.lastRoomData.raidRoomData.difLevel == 3)
            diffStr = LanguageManager.GetText(LanguageKey.RAIDDIFFDY);

        if (PhotonTool.lastRoomData.gameMode == "Mpe" || PhotonTool.lastRoomData.gameMode == "ArkNew")
        {
            txtRaidName.text = PhotonTool.lastRoomData.raidRoomData.raidname + " - " + diffStr;
            rootBattleInfo.SetActive(true);
            rootBattleInfoForMoba.SetActive(false);
        }
        else if (PhotonTool.lastRoomData.gameMode == "Moba")
        {
            txtRaidNameForMoba.text = PhotonTool.lastRoomData.raidRoomData.raidname + " - " + diffStr;
            rootBattleInfo.SetActive(false);
            rootBattleInfoForMoba.SetActive(true);
        }
        Invoke("ToMaxRadioMap", 1f);
        this.rootReborn.SetActive(false);
    }

    /// <summary>
    /// Maximizes the minimap, lowers the team list through RaidChangeInfoPos 2 and shows all
    /// teammates on the map.
    /// </summary>
    void ToMaxRadioMap()
    {
        PhotonTool.pvp.uibase.minmap.SetMaxMinType(EMapType.Max);
        EventNotify.Broadcastmsg(EventID.RaidChangeInfoPos, 2);
        PhotonTool.pvp.uibase.minmap.showOtherType = global::BattleRadioNew.EOtherShowType.AllTeam;
    }

    /// <summary>
    /// Holding item 8010324 decides the button look: with none, it shows the diamond price and the
    /// not-enough tip; otherwise it shows the item cost. The click handler is added only while
    /// onClick is empty, since the panel reopens on every death. The deadline is real time plus
    /// timeReborn; for example, 10 seconds at 125.3 gives 135.3.
    /// </summary>
    public override void OnSelfDie()
    {
        base.OnSelfDie();
        Fighting.FightPlayerData playerData = Fighting.FightPlayerDataManager.Inst.GetPlayer(PhotonNetwork.player.ID);
        CsItemData itemData = ServerItemData.Inst().GetPropItemData(8010324);
        int itemNum = 0;
        if (itemData != null)
        {
            itemNum = itemData.Num;
        }
        rootReborn.SetActive(true);
        btnUstItem.gameObject.SetActive(false);
        UIButton btnRebonCion = GTool.GetComponentInChildByPath<UIButton>(rootReborn, "BtnReborn");
        UISprite imgRebornCoin = GTool.GetComponentInChildByPath<UISprite>(rootReborn, "BtnReborn/IconRebornCoin");
        UILabel txtCostRebornNum = GTool.GetComponentInChildByPath<UILabel>(rootReborn, "BtnReborn/TxtCost");
        UILabel txtTip = GTool.GetComponentInChildByPath<UILabel>(rootReborn, "BtnReborn/Tip");
        if (btnRebonCion.onClick.Count == 0)
        {
            btnRebonCion.onClick.Add(new EventDelegate(OnBtn_RebotnWithCoin));
        }

        enableReborn = true;
        if (itemNum == 0)
        {
            txtTip.text = LanguageManager.GetText(LanguageKey.RAID_CANNOT_REBORN_COINNOENOUGH);
            txtRebornTip.text = LanguageManager.GetText(LanguageKey.TIPRAIDREBORNWITHDIAMON);
            UITools.SetHotSprite(imgRebornCoin, "icon_5_icon_diamond_big");
            txtCostRebornNum.text = "X" + diamondToReborn;
        }
        else
        {
            txtTip.text = LanguageManager.GetText(LanguageKey.RAIDREBORNATONCE);
            txtRebornTip.text = LanguageManager.GetText(LanguageKey.TIPRAIDREBORNWITHDIAMON);
            UITools.SetHotSprite(imgRebornCoin, "icon_fhb_pve");
            txtCostRebornNum.text = "x" + rebornCoinCost;
        }
        GTool.MakeSpritePerfectByHeight(imgRebornCoin, 24);
        UILabel txtTimerReborn = GTool.GetComponentInChildByPath<UILabel>(rootReborn, "TxtTimeLeft");
        mRereshRebornCD = true;
        mRealTimeReborn = PhotonTool.lastRoomData.raidRoomData.timeReborn + Time.realtimeSinceStartup;
    }
    /// <summary>
    /// While true, Update calls UpdateRebornCD each frame; it is set by OnSelfDie and cleared once
    /// the countdown reaches zero.
    /// </summary>
    bool mRereshRebornCD = false;
    /// <summary>
    /// Reborn deadline, in Time.realtimeSinceStartup seconds.
    /// </summary>
    float mRealTimeReborn = 0f;
    UILabel mTxtTimerReborn = null; 
    /// <summary>
    /// Looks up the TxtTimeLeft label on first use and caches it.
    /// </summary>
    UILabel TxtTimerReborn
    {
        get
        {
            if (mTxtTimerReborn == null)
            {
                mTxtTimerReborn = GTool.GetComponentInChildByPath<UILabel>(rootReborn, "TxtTimeLeft");
            }
            return mTxtTimerReborn;
        }
    }

    /// <summary>
    /// Counts down in whole seconds from the room's reborn time and broadcasts EvAutoReborn at
    /// zero. enableReborn is checked before and after each one second wait, so clearing it during a
    /// wait ends the loop without a broadcast.
    /// </summary>
    IEnumerator CoTimerRrborn(UILabel txtTimer)
    {
        int timeReborn = PhotonTool.lastRoomData.raidRoomData.timeReborn;
        while (true)
        {
            if (!enableReborn)
            {
                break;
            }
            txtTimer.text = timeReborn.ToString();
            yield return new WaitForSeconds(1);
            if (!enableReborn)
            {
                break;
            }
            timeReborn--;
            if (timeReborn <= 0)
            {
                if (enableReborn)
                {
                    EventNotify.Broadcastmsg(EventID.EvAutoReborn);
                }
                break;
            }
        }
    }

    /// <summary>
    /// Records the local player ID as the reborn target, then creates the reborn request; it is
    /// ignored once RefreshReborn has cleared enableReborn.
    /// </summary>
    void OnBtn_RebotnWithCoin()
    {
        if (enableReborn)
        {
            GameProData.Inst().raidDataManager.raidOwnerIdToReborn = PhotonNetwork.player.ID;
            NetSendRaidRebron resendSend = new NetSendRaidRebron();
        }
    }

    /// <summary>
    /// Exits the game through RealExitGame; the argument is unused.
    /// </summary>
    void OnComfirConnotReborn(object arg1)
    {
        GameRunningData.Instance.RealExitGame(true);
    }

    /// <summary>
    /// Example: 2500 HP with maxHp 10000 sets the slider to 0.25.
    /// </summary>
    void RefreshBossHP(int hp)
    {
        bossHp.value = (float)hp / gMonData.maxHp;
    }

    /// <summary>
    /// Same ratio as RefreshBossHP, using the core data stored by OnAlienCoreInit.
    /// </summary>
    void RefreshAlienCoreHP(int hp)
    {
        alienCoreHP.value = (float)hp / gAlienCore.maxHp;
    }

    public override void InitFightTeamPlayer()
    {
    }

    /// <summary>
    /// Loads the report once and calls Init only on creation. It moves the progress, team and
    /// shared pvp HUD roots 10000 units right instead of deactivating them. Then it shows the
    /// server result and returns the report, which is null if loading failed.
    /// </summary>
    public override IUIFightVRComponent OpenFightGameOver(object[] gameover, bool isWin)
    {
        if (result == null)
        {
            GameObject go = UIFightBatllePveReport.Load(gameObject);
            if (go != null)
            {
                result = go.GetComponent<UIFightBatllePveReport>();
            }
            if (result != null)
            {
                result.Init();
            }
        }
        if (progress != null)
        {
            progress.croot.transform.localPosition = Vector3.right * 10000f;
        }
        if (teamPlayer != null)
        {
            teamPlayer.croot.transform.localPosition = Vector3.right * 10000f;
        }
        if (PhotonTool.pvp.uibase != null)
        {
            PhotonTool.pvp.uibase.transform.localPosition = Vector3.right * 10000f;
        }
        if (result != null)
        {
            result.ShowServerFightResult(gameover, null);
        }
        return result;
    }

	/// <summary>
	/// Negative round time is clamped to 0 in the shared round data. Minutes and seconds are
	/// computed within the current hour and zero-padded; for example, 3725 seconds gives "02" and
	/// "05".
	/// </summary>
	public override void RefreshFightProgress()
	{
		RoundData round = PhotonTool.round;
		if (round.roundTime <= 0)
		{
			round.roundTime = 0;
		}
        int num = PhotonTool.round.roundTime % 3600 / 60;
        string text = (num >= 10) ? num.ToString() : ("0" + num.ToString());
        int num2 = PhotonTool.round.roundTime % 3600 % 60;
        string text2 = (num2 >= 10) ? num2.ToString() : ("0" + num2.ToString());
        progress.lTimeByMin1.text = text;
        progress.lTimeByMin2.text = text2;
	}

	/// <summary>
	/// Same clamping and mm:ss formatting as RefreshFightProgress, written to the same two labels.
	/// </summary>
	public override void RefreshFightRoundTime()
	{
		if (PhotonTool.round.roundTime <= 0)
		{
			PhotonTool.round.roundTime = 0;
		}
        int num = PhotonTool.round.roundTime % 3600 / 60;
        string text = (num >= 10) ? num.ToString() : ("0" + num.ToString());
        int num2 = PhotonTool.round.roundTime % 3600 % 60;
        string text2 = (num2 >= 10) ? num2.ToString() : ("0" + num2.ToString());
        progress.lTimeByMin1.text = text;
        progress.lTimeByMin2.text = text2;
	}


    /// <summary>
    /// Wires the team-list toggle to OnToggle_TeamInfo.
    /// </summary>
    private void Start()
    {
        UIToggle toggle = GTool.GetComponentInChildByPath<UIToggle>(rootTeamInfo, "Toggle");
        toggle.onChange.Add(new EventDelegate(OnToggle_TeamInfo));
    }

    /// <summary>
    /// Every 30th frame, ranks TeamA by raid damage starting at 1. With more than five players, it
    /// shows ranks from two below to two above the local player's rank, shifted at the edges.
    /// Example: with 8 players and local rank 7, the range is 5 to 9, then shifts to 4 to 9, so the
    /// rows shown are ranks 4 to 8.
    /// </summary>
    void Update()
    {
        if (Time.frameCount % 30 == 0)
        {
            List<Fighting.FightPlayerData> lstPlayers = Fighting.FightPlayerDataManager.Inst.GetPlayerList(FightTeam.TeamA, false);
            lstPlayers.Sort(new Fighting.ComparerPlayerData_RaidDMG());
            for (int i = 0; i < lstPlayers.Count; i++)
            {
                lstPlayers[i].raidDamageRank = i + 1;
            }
            Fighting.FightPlayerData playerLocal = Fighting.FightPlayerDataManager.Inst.GetSelf();
            if (playerLocal == null)
            {
                // Without local player data, Update returns here, so tips and the reborn countdown
                // are skipped on that frame.
                return;
            }
            int localPosIndex = playerLocal.raidDamageRank;
            int fromRank = 1;
            int toRank = 5;
            int max = lstPlayers.Count;
            int min = 1;
            if (lstPlayers.Count > 5)
            {
                fromRank = localPosIndex - 2;
                toRank = localPosIndex + 2;
                if (toRank > max)
                {
                    fromRank -= (toRank - max);
                }
                if (fromRank < min)
                {
                    toRank += (min - fromRank);
                }
            }

            for (int i = 0; i < gridTeamInfo.transform.childCount; i++)
            {
                Transform child = gridTeamInfo.transform.GetChild(i);
                // Rows are named by ownerID in OnSetATeammate; a row with no matching player is
                // hidden.
                Fighting.FightPlayerData playerData = Fighting.FightPlayerDataManager.Inst.GetPlayer(int.Parse(child.name));
                if (playerData != null)
                {
                    if (playerData.raidDamageRank < fromRank || playerData.raidDamageRank > toRank)
                    {
                        child.gameObject.SetActive(false);
                    }
                    else
                    {
                        child.gameObject.SetActive(true);
                    }
                }
                else
                {
                    child.gameObject.SetActive(false);
                }
            }
            gridTeamInfo.Reposition();
        }

        // A new tip is shown only when none is showing, one is queued, and 0.4 seconds have passed
        // since the last one hid.
        if (!ctrlTips.Showing())
        {
            if (queueTips.Count > 0)
            {
                if (Time.time - lastShowTipsTime >= 0.4f)
                {
                    UITipsNode tipsNodeToShow = queueTips.Dequeue();
                    ShowATipsNode(tipsNodeToShow);

                }
            }
        }
        if (mRereshRebornCD)
        {
            UpdateRebornCD();
        }
    }

    /// <summary>
    /// Shows the seconds left rounded to a whole number, so 3.6 shows "4". At zero or below, it
    /// broadcasts EvAutoReborn once and stops polling. While reborn is disabled, it does nothing
    /// and polling continues.
    /// </summary>
    void UpdateRebornCD()
    {
        if (enableReborn)
        {
            float rebornLeft = mRealTimeReborn - Time.realtimeSinceStartup;
            TxtTimerReborn.text = rebornLeft.ToString("0");
            if (rebornLeft <= 0f)
            {
                EventNotify.Broadcastmsg(EventID.EvAutoReborn);
                mRereshRebornCD = false;
            }
        }
    }

    /// <summary>
    /// Restarts the tip timer with the node's duration, after which OnShowATipsNodeEnd hides the
    /// panel. The panel pops from zero to full scale over 0.15 seconds.
    /// </summary>
    void ShowATipsNode(UITipsNode tipsNode)
    {
        ctrlTips.Show();
        UILabel txt = GTool.GetComponentInChildByPath<UILabel>(ctrlTips.gameObject, "Txt");
        UILifeTimer life = GTool.GetOrAddCom<UILifeTimer>(ctrlTips.gameObject);
        life.Reset();
        life.SetMaxTime(tipsNode.dur);
        life.StartLife();
        life.onLifeTimeEnd = OnShowATipsNodeEnd;
        txt.text = tipsNode.desc;
        TweenScale tf = GTool.GetOrAddCom<TweenScale>(ctrlTips.gameObject);
        tf.ResetToBeginning();
        tf.from = Vector3.zero;
        tf.to = Vector3.one;
        tf.duration = 0.15f;
        tf.PlayForward();
    }

	/// <summary>
	/// Instantiates the raid HUD prefab from Resources, parents it under root and resets its local
	/// transform.
	/// </summary>
	public static GameObject Load(GameObject root)
	{
		GameObject gameObject = Resources.Load<GameObject>("Hud/UIFightComponent/UIFightMode/UIFightModeRaid");
        gameObject = GameObject.Instantiate(gameObject) as GameObject;
		gameObject.transform.parent = root.transform;
        ExpandTools.Reset(gameObject.transform);
		return gameObject;
	}
}
