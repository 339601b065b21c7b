/*
 * Shows the LastPlayers, FirstBlood, HolyShit, EndHolyShit and ACE announcements as separate
 * items. Init registers a handler for each with EventNotify. Each handler shortens the
 * announcements still running, fills one item's labels, replays its tweens, effect and voice, and
 * starts its life timer; the timer's end callback hides the item. The ACE handler also raises a
 * flag that blocks later HolyShit and EndHolyShit events and stores the fight data. Its item's end
 * callback then passes that data on when it broadcasts ShowGameOverResult.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFightGlobalBroadcast : MonoBehaviour
{
    /// <summary>
    /// Pairs an announcement type with its boxed arguments, in the order the matching Refresh
    /// method takes them; RefreshAUINode unpacks it.
    /// </summary>
    internal struct GlobalUINode
    {
        internal UIFightEvent uiType;
        internal object[] data;

        internal GlobalUINode(UIFightEvent uiType, object[] data)
        {
            this.uiType = uiType;
            this.data = data;
        }
    }

    public UIItemFightGlobalBrocast itemLastPlayers;    
    public UIItemFightGlobalBrocast itemFirstBlood;   
    public UIItemFightGlobalBrocast itemHolyShit;
    public UIItemFightGlobalBrocast itemEndHolyShit;
    public UIItemFightGlobalBrocast itemACE;
    public UIItemFightGlobalBrocast itemRound;
    
    public float animTime;

    public AudioClip audioFB;             
    public AudioClip audioEndHolyShit;     
    public AudioClip audioACE;         

    /// <summary>
    /// Set by RefreshACE and cleared nowhere in this class, so once the ACE announcement starts,
    /// HolyShit and EndHolyShit events are ignored for this component's lifetime.
    /// </summary>
    private bool aceShowing = false;

    /// <summary>
    /// Arguments of the last RefreshACE call, kept until the ACE timer ends and OnACEItemLifeEnd
    /// forwards them to ShowGameOverResult.
    /// </summary>
    object[] dataACE = null;
    bool argACE = false;

    public void Init()
    {
        itemLastPlayers.visibleCtl.Init();
        itemFirstBlood.visibleCtl.Init();
        itemHolyShit.visibleCtl.Init();
        itemEndHolyShit.visibleCtl.Init();
        itemACE.visibleCtl.Init();
        itemRound.visibleCtl.Init();

        // Every item starts hidden and shows only when its event arrives.
        HideAll();

        // The top-player item ends through OnACEItemLifeEnd so the result screen opens after it.
        // Its timer runs in every mode, so the round item only needs to hide itself.
        itemLastPlayers.lifeTimer.onLifeTimeEnd = OnItemLifeEnd;
        itemFirstBlood.lifeTimer.onLifeTimeEnd = OnItemLifeEnd;
        itemHolyShit.lifeTimer.onLifeTimeEnd = OnItemLifeEnd;
        itemEndHolyShit.lifeTimer.onLifeTimeEnd = OnItemLifeEnd;
        itemACE.lifeTimer.onLifeTimeEnd = OnACEItemLifeEnd;
        itemRound.lifeTimer.onLifeTimeEnd = OnItemLifeEnd;

        EventNotify.Add<FightTeam>((ushort)FightEvent.GlobalLastPlayers, RefrshLastPlayers);
        EventNotify.Add<PlayerDMG>((ushort)FightEvent.GlobalFirstBlood, RefrshFirstBlood);
        EventNotify.Add<PlayerDMG, PlayerDMG>((ushort)FightEvent.GlobalHolyShit, RefreshHolyShit);
        EventNotify.Add<PlayerDMG, PlayerDMG>((ushort)FightEvent.GlobalEndHolyShit, RefreshEndHolyShit);
        EventNotify.Add<object[], bool>((ushort)FightEvent.GlabalACE, RefreshACE);

    }

    /// <summary>
    /// Hides the ACE item, then broadcasts ShowGameOverResult with the data and win flag stored by
    /// RefreshACE. Because the ACE timer is set to 2.5 seconds, the result screen follows the ACE
    /// announcement by that delay.
    /// </summary>
    void OnACEItemLifeEnd(GameObject gobj)
    {
        OnItemLifeEnd(gobj);
        EventNotify.Broadcastmsg<object[], bool>((ushort)FightEvent.ShowGameOverResult, dataACE, argACE);
    }

    void OnItemLifeEnd(GameObject gobj)
    {
        // The callback receives the item's GameObject, so the item component is fetched from it;
        // effPlayCtl may be absent, hence the null check.
        UIItemFightGlobalBrocast itemBase = gobj.GetComponent<UIItemFightGlobalBrocast>();
        itemBase.visibleCtl.Hide();
        if (itemBase.effPlayCtl != null)
        {
            itemBase.effPlayCtl.Stop();
        }
    }

    /// <summary>
    /// Dispatches on uiType and casts the data elements back to the handler's parameter types.
    /// LastPlayers expects data[0] to be a boxed byte: it is unboxed to byte and then converted to
    /// FightTeam, so a boxed value of any other type throws InvalidCastException. The PlayerDMG
    /// casts use as, so an element of the wrong type arrives as null.
    /// </summary>
    void RefreshAUINode(UIFightGlobalBroadcast.GlobalUINode uiNode)
    {
        if (uiNode.uiType == UIFightEvent.REFRESH_GlobalACE)
        {
            RefreshACE((object[])uiNode.data[0], (bool)uiNode.data[1]);
        }

        else if (uiNode.uiType == UIFightEvent.REFRESH_GlobalLastPlayers)
        {
            RefrshLastPlayers((FightTeam)(byte)uiNode.data[0]);
        }

        else if (uiNode.uiType == UIFightEvent.REFRESH_GlobalFirstBlood)
        {
            RefrshFirstBlood(uiNode.data[0] as PlayerDMG);
        }

        else if (uiNode.uiType == UIFightEvent.REFRESH_GlobalHolyShit)
        {
            RefreshHolyShit(uiNode.data[0] as PlayerDMG, uiNode.data[1] as PlayerDMG);
        }

        else if (uiNode.uiType == UIFightEvent.REFRESH_GlobalEndHolyShit)
        {
            RefreshEndHolyShit(uiNode.data[0] as PlayerDMG, uiNode.data[1] as PlayerDMG);
        }
    }

    /// <summary>
    /// Returns the localized name for TeamA or TeamB and an empty string for any other team; no
    /// color markup is added.
    /// </summary>
    public static string GetColoredTeamName(FightTeam team)
    {
        string teamName = string.Empty;
        if (team == FightTeam.TeamA)
        {
            teamName = LanguageManager.GetText("FIGHT_UITIP_FIGHTTEAM_A");
        }
        else if (team == FightTeam.TeamB)
        {
            teamName = LanguageManager.GetText("FIGHT_UITIP_FIGHTTEAM_B");
        }
        return teamName;
    }

    /// <summary>
    /// Wraps the name in NGUI color markup closed by [-]: blue for TeamA, red for TeamB, white
    /// otherwise. For example, a TeamB name n becomes "[f97878]n[-]".
    /// </summary>
    public string GetColoredPlayerName(string name, FightTeam team)
    {
        string playerName = string.Empty;
        if (team == FightTeam.TeamA)
        {
            playerName = "[56c1ff]" + name + "[-]";
        }
        else if (team == FightTeam.TeamB)
        {
            playerName = "[f97878]" + name + "[-]";
        }
        else
        {
            playerName = "[ffffff]" + name + "[-]";
        }
        return playerName;
    }

    #region 
    void RefreshEndHolyShit(PlayerDMG playerKiller, PlayerDMG playerTarget)
    {
        // Skipped while the ACE announcement is up, so it cannot replace it.
        if (aceShowing)
        {
            return;
        }

        EndAllItemLife();
        itemEndHolyShit.visibleCtl.Show();

        UILabel txt = GTool.GetComponentInChildByPath<UILabel>(itemEndHolyShit.gameObject, "txt");
        txt.text = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_GLOBALTIP_ENDHOLYSHIT),
            GetColoredPlayerName(playerKiller.name, playerKiller.team), GetColoredPlayerName(playerTarget.name, playerTarget.team));

        itemEndHolyShit.effPlayCtl.Play();
        Animator animator = GTool.GetComponentInChildByPath<Animator>(itemEndHolyShit.gameObject, "eff");
        // Restarts the named animator state on the eff child each time the item shows.
        animator.Play("chaoshenzhongjie_tx");

        CombatAudio.Inst.Play(SoundType.Voice, audioEndHolyShit);
        // The timer is reset and given animTime before StartLife, so each event runs on a fresh
        // animTime limit.
        itemEndHolyShit.lifeTimer.Reset();
        itemEndHolyShit.lifeTimer.SetMaxTime(animTime);
        itemEndHolyShit.lifeTimer.StartLife();
    }

    void RefreshHolyShit(PlayerDMG playerDMG1, PlayerDMG playerDMG2)
    {
        if (aceShowing)
        {
            return;
        }

        EndAllItemLife();
        itemHolyShit.visibleCtl.Show();
          

        UILabel txt = GTool.GetComponentInChildByPath<UILabel>(itemHolyShit.gameObject, "txt");
        // Only the first player's name is used, passed through GameStaticData.GetNormalName before
        // coloring; the second argument is not read.
        txt.text = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_GLOBALTIP_HOLYSHIT), GetColoredPlayerName(GameStaticData.GetNormalName(playerDMG1.name), playerDMG1.team));


        GameObject iconGO = GTool.GetGameObjectInChildByPathSimple(itemHolyShit.gameObject, "icon");
        TweenAlpha ta = iconGO.GetComponent<TweenAlpha>();
        // Tweens are added on first use and reset on later ones, so each replay starts from its
        // first frame instead of where the last run stopped.
        if (ta == null)
        {
            ta = iconGO.AddComponent<TweenAlpha>();
        }
        else
        {
            ta.ResetToBeginning();
        }
        // Fades the icon in over 0.3 s while it grows from 0.1 to full scale in 0.1 s.
        ta.from = 0;
        ta.to = 1;
        ta.duration = 0.3f;
        ta.PlayForward();

        TweenScale ts = iconGO.GetComponent<TweenScale>();
        if (ts == null)
        {
            ts = iconGO.AddComponent<TweenScale>();
        }
        else
        {
            ts.ResetToBeginning();
        }
        ts.from = new Vector3(0.1f, 0.1f,1);
        ts.to = Vector3.one;
        ts.duration = 0.1f;
        ts.PlayForward();

        itemHolyShit.effPlayCtl.Play();

        itemHolyShit.lifeTimer.Reset();
        itemHolyShit.lifeTimer.SetMaxTime(animTime);
        itemHolyShit.lifeTimer.StartLife();
    }

    void RefrshFirstBlood(PlayerDMG playerDMG)
    {
        EndAllItemLife();
        itemFirstBlood.visibleCtl.Show();
 

        UILabel txtName = GTool.GetComponentInChildByPath<UILabel>(itemFirstBlood.gameObject, "txt_name");
        txtName.text = GetColoredPlayerName(playerDMG.name, playerDMG.team);

        GameObject iconGO = GTool.GetGameObjectInChildByPathSimple(itemFirstBlood.gameObject, "icon");
        TweenAlpha ta = iconGO.GetComponent<TweenAlpha>();
        if (ta == null)
        {
            ta = iconGO.AddComponent<TweenAlpha>();
        }
        else
        {
            ta.ResetToBeginning();
        }
        ta.from = 0;
        ta.to = 1;
        ta.duration = 0.2f;
        ta.PlayForward();

        TweenScale ts = iconGO.GetComponent<TweenScale>();
        if (ts == null)
        {
            ts = iconGO.AddComponent<TweenScale>();
        }
        else
        {
            ts.ResetToBeginning();
        }
        // The icon shrinks from three times its size to full size in 0.2 s as it fades in.
        ts.from = new Vector3(3f, 3f, 1);
        ts.to = Vector3.one;
        ts.duration = 0.2f;
        ts.PlayForward();

        itemFirstBlood.effPlayCtl.Play();

        CombatAudio.Inst.Play(SoundType.Voice, audioFB);

        itemFirstBlood.lifeTimer.Reset();
        itemFirstBlood.lifeTimer.SetMaxTime(animTime);
        itemFirstBlood.lifeTimer.StartLife();
    }

    void RefrshLastPlayers(FightTeam fightTeam)
    {
        // LastPlayers and FirstBlood do not check aceShowing, so they can still show after the ACE
        // announcement starts.
        EndAllItemLife();

        itemLastPlayers.visibleCtl.Show();
        UISprite iconSpr = GTool.GetComponentInChildByPath<UISprite>(itemLastPlayers.gameObject, "icon_team");
        UILabel txtTip = GTool.GetComponentInChildByPath<UILabel>(itemLastPlayers.gameObject, "txt_tip");

        // For a team other than TeamA or TeamB, the icon and text keep whatever they held before.
        if (fightTeam == FightTeam.TeamA)
        {
            iconSpr.spriteName = "batt_6_icon_tip_camp_blue";
            txtTip.text = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_GLOBALTIP_LASTPLAYERS), GetColoredTeamName(FightTeam.TeamA));
        }
        else if (fightTeam == FightTeam.TeamB)
        {
            iconSpr.spriteName = "batt_6_icon_tip_camp_red";
            txtTip.text = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_GLOBALTIP_LASTPLAYERS), GetColoredTeamName(FightTeam.TeamB));
        }
                
        itemLastPlayers.lifeTimer.Reset();
        itemLastPlayers.lifeTimer.SetMaxTime(animTime);
        itemLastPlayers.lifeTimer.StartLife();
    }
    #endregion
    void RefreshACE(object[] data ,bool isWin)
    {

        // Set first, so HolyShit and EndHolyShit events are blocked from this point on.
        aceShowing = true;
        EndAllItemLife();

        // Person mode shows the round item, every other mode except Pve shows the ACE item, and
        // Pve shows neither. The ACE timer below starts in every mode, so the result screen is
        // still broadcast.
        if (PhotonTool.lastRoomData.gameMode == "Person")
        {
            itemRound.visibleCtl.Show();
            itemRound.effPlayCtl.Play();
            itemRound.lifeTimer.Reset();
            itemRound.lifeTimer.SetMaxTime(2.5f);
            itemRound.lifeTimer.StartLife();
        }
        else if (PhotonTool.lastRoomData.gameMode != "Pve")
        {
            itemACE.visibleCtl.Show();
        }
        
        UILabel txt = GTool.GetComponentInChildByPath<UILabel>(itemACE.gameObject, "txt");

        List<DataFightInfo> playerList = null;
        // A null or empty array means there is no server data, so the result is computed locally;
        // otherwise it is built from the server data.
        if (data == null || data.Length <= 0)
        {
            playerList = UIFightBattleResultBase.CalculateGameFightResultFromLoacl();
        }
        else
        {
            playerList = UIFightBattleResultBase.CalculateGameFightResultFromServer(data);
        }

        // After sorting with CompareACE, the first entry is the player named on the item.
        playerList.Sort(new CompareACE());

        var dfi = playerList[0];
        txt.text = GetColoredPlayerName(dfi.PlayerName, dfi.TeamName);
      
        GameObject iconGO = GTool.GetGameObjectInChildByPathSimple(itemACE.gameObject, "icon");
        TweenAlpha ta = iconGO.GetComponent<TweenAlpha>();
        if (ta == null)
        {
            ta = iconGO.AddComponent<TweenAlpha>();
        }
        else
        {
            ta.ResetToBeginning();
        }
        ta.from = 0;
        ta.to = 1;
        ta.duration = 0.2f;
        ta.PlayForward();

        TweenScale ts = iconGO.GetComponent<TweenScale>();
        if (ts == null)
        {
            ts = iconGO.AddComponent<TweenScale>();
        }
        else
        {
            ts.ResetToBeginning();
        }
        ts.from = new Vector3(3f, 3f, 1);
        ts.to = Vector3.one;
        ts.duration = 0.2f;
        ts.PlayForward();

        itemACE.effPlayCtl.Play();

        CombatAudio.Inst.Play(SoundType.Voice, audioACE);

        itemACE.lifeTimer.Reset();
        itemACE.lifeTimer.SetMaxTime(2.5f);
        itemACE.lifeTimer.StartLife();

        // Stored after the timer starts; OnACEItemLifeEnd reads these later when it broadcasts the
        // result.
        dataACE = data;
        argACE = isWin;
    }

    void OnEndRefreshANode()
    {
    }

    void EnqueueACE(object[] data, bool isWin)
    {
    }

    void EnqueueEndHolyShit(PlayerDMG killer, PlayerDMG target)
    {
    }

    void EnqueueHolyShit(PlayerDMG killer, PlayerDMG target)
    {
    }

    void EnqueueFirstBlood(PlayerDMG player)
    {
    }

    void EnqueueLastPlayers(FightTeam team)
    {
    }

    /// <summary>
    /// Instantiates the prefab from Resources and parents it under gobjRoot with a reset transform;
    /// Init is not called here.
    /// </summary>
    public static GameObject Load(GameObject gobjRoot)
    {
        GameObject go = Resources.Load("Hud/UIFightComponent/UIFightGlobalBroadcast", typeof(GameObject)) as GameObject;
        go = Instantiate(go) as GameObject;
        go.transform.parent = gobjRoot.transform;
        ExpandTools.Reset(go.transform);
        return go;
    }

    void HideAll()
    {
        itemFirstBlood.visibleCtl.Hide();
        itemLastPlayers.visibleCtl.Hide();
        itemHolyShit.visibleCtl.Hide();
        itemEndHolyShit.visibleCtl.Hide();
        itemACE.visibleCtl.Hide();
        itemRound.visibleCtl.Hide();
    }

    /// <summary>
    /// Sets the limit of the four event item timers to zero, so any that is still running ends
    /// before a new one starts. The ACE and round timers are left alone, so this method never cuts
    /// short the countdown to the result screen.
    /// </summary>
    void EndAllItemLife()
    {
        itemLastPlayers.lifeTimer.SetMaxTime(0);
        itemFirstBlood.lifeTimer.SetMaxTime(0);
        itemHolyShit.lifeTimer.SetMaxTime(0);
        itemEndHolyShit.lifeTimer.SetMaxTime(0);
    }
}
