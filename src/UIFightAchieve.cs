/*
 * Shows the kill-streak popup. ShowRefresh, subscribed to the achieve event in Init, stops the
 * previous popup and clamps the streak to the particle count. It then picks badge and skull
 * sprites from the current weapon's kill UI value and from the penetration, headshot and revenge
 * flags, and starts OnRemoveSelf. That coroutine plays the hit and streak sounds, scales the popup
 * in and hides it after a delay; in Ath mode on a last kill it then shows the last-kill banner.
 * Init must run first, because ShowRefresh and OnRemoveSelf use the controllers and the headshot
 * sprite it fetches.
 */
using System.Collections;
using UnityEngine;

public class UIFightAchieve : MonoDebug
{
    public GameObject root;
    /// <summary>
    /// One particle object per streak level; the array length is the streak cap, and streak n plays
    /// element n-1.
    /// </summary>
    public GameObject[] xuanzhuans;
    public UISprite bgSprite;
    public UISprite RevegeSpr;
    public UISprite riflemanSpr;
    public UISprite Penetration;
    /// <summary>
    /// Found by child name in Init when not assigned.
    /// </summary>
    UISprite headshotSpr;
    public Transform eff;
    int maxKill;
    public UISprite superwpon;
    public UISprite supermiddle;
    public AudioClip aduioEff;
    /// <summary>
    /// Streak sound names are indexed by killNum-1, so the streak cap must not exceed six.
    /// </summary>
    string[] audos = new string[] { "killsound_1", "killsound_2", "killsound_3", "killsound_4", "killsound_5", "killsound_6" };
    private UIVisibleCtl visibleCtlRoot;
    private UIVisibleCtl visibleCtlLastKill;
    private FxPlay effLastKillCtl;
    public GameObject gobjLastKill;

    /// <summary>
    /// ShowRefresh is registered last, so it only runs once both visibility controllers and the
    /// headshot sprite are set.
    /// </summary>
    public void Init()
    {        
        visibleCtlRoot = root.transform.parent.GetComponent<UIVisibleCtl>();
        visibleCtlRoot.Init();
        HideRoot();
        visibleCtlLastKill = gobjLastKill.GetComponent<UIVisibleCtl>();
        visibleCtlLastKill.Init();
        visibleCtlLastKill.Hide();
        effLastKillCtl = GTool.GetComponentInChildByPath<FxPlay>(gobjLastKill, "zzjs_tx/root");
        if (headshotSpr == null)
        {
            headshotSpr = root.transform.FindChild("Sprite-headshot").GetComponent<UISprite>();
        }
        EventNotify.Add<int, PlayerDMG, bool>((ushort)EventID.FIGHT_SHOW_ACHIEVE, ShowRefresh);
	}

    /// <summary>
    /// 成就显示入口
    /// </summary>
    /// <param name="killNum">连杀数</param>
    /// <param name="info">击杀信息</param>
    /// <param name="lastKill">是否是最后一杀</param>
    public void ShowRefresh(int killNum, PlayerDMG info, bool lastKill)
    {
        // Cancels the previous popup's hide timer and delayed sound so they cannot act on this
        // one.
        StopAllCoroutines();
        HideRoot();
        maxKill = xuanzhuans.Length;
        int limit = maxKill;
        int org = killNum;
        // With six particle entries, a streak of 9 shows as 6, while org keeps 9 for the
        // dragon-sound check.
        killNum = Mathf.Min(killNum, limit);
        // Starts at 0.01 scale; OnRemoveSelf tweens it up to full size.
        root.transform.localScale = Vector3.one * 0.01f;
        if (superwpon != null)
        {
            superwpon.gameObject.SetActive(false);
        }
        if (supermiddle != null)
        {
            supermiddle.gameObject.SetActive(false);
        }
        // Stays empty when no weapon data is found. An empty value is not "0", so it takes the
        // special-badge branch with sprite names "_dibu" and "_hexin".
        string bgName=string.Empty;
        // In first-person view of a target the weapon comes from the watched fighter; otherwise it
        // comes from the local first-person cache's current weapon.
        if (Combat.Controller.CombatViewerManager.Instance.ViewType == Combat.Enum.ViewerType.First && Combat.Controller.CombatViewerManager.Instance.targert != null)
        {
            Combat.Controller.FightController controller = Combat.Controller.CombatViewerManager.Instance.targert as Combat.Controller.FightController;
            Fighting.FightPlayerData data = controller.player.GetData();
            if (data != null)
            {
                int baseID = data.wponID;
                Equipform equipform = EquipTool.GetEquipformDataByEquip(baseID);
                if (equipform != null)
                {
                    // killui of the first performance entry: "0" selects the common badge set, and
                    // any other value prefixes the extra weapon sprites.
                    Equipperformance eq=EquipTool.GetEquipperformanceDataByID(equipform.performanceid[0]);
                    bgName = eq.killui;
                }
                // Only a streak exactly at the cap qualifies: with cap 6, a streak of 9 does not.
                if (org == limit)
                {
                    ShowDragonSound(baseID);
                }
            }
        }
        else
        {
            Combat.Data.FightRunData data = Combat.CombatTool.firstCache.curWeaponItem;
            if (data != null)
            {
                Equipform equipform = data.curForm.form;
                if (equipform != null)
                {
                    Equipperformance eq=EquipTool.GetEquipperformanceDataByID(equipform.performanceid[0]);
                    bgName = eq.killui;
                }
                if (org == limit)
                {
                    ShowDragonSound(data.baseID);
                }
            }
        }
        Penetration.gameObject.SetActive(false);
        // Penetration takes precedence over both streak badge branches.
        if (info.isPenetration)
        {
            if (!info.ishead)
            {
                Penetration.spriteName = "batt_6_penetrate";
            }
            else
            {
                Penetration.spriteName = "batt_6_penetrate_head";
            }

            Penetration.gameObject.SetActive(true);
            Penetration.transform.localPosition = Vector3.zero;
            TweenScale.Begin(Penetration.gameObject, 0.23f, Vector3.one);
        }
        else if (bgName.Equals("0"))
        {
            if (killNum == limit)
            {
                riflemanSpr.spriteName = "batt_6_comm_1_kulou_jin";
                bgSprite.spriteName = "batt_6_kill_jin";
            }
            else
            {
                riflemanSpr.spriteName = "batt_6_comm_1_kulou_hui";
                // Below the cap the streak number is appended, e.g. streak 3 gives
                // batt_6_kill_hui_3.
                bgSprite.spriteName = "batt_6_kill_hui_" + killNum;
            }
        }
        else
        {
            if (killNum == limit)
            {
                riflemanSpr.spriteName = "batt_6_skulou_jin";
                bgSprite.spriteName = "batt_6_kill_shui_" + 6;
            }
            else
            {
                riflemanSpr.spriteName = "batt_6_comm_1_kulou_hui";
                bgSprite.spriteName = "batt_6_kill_shui_" + killNum;
            }
            if (superwpon != null)
            {
                superwpon.gameObject.SetActive(true);
                superwpon.spriteName = bgName + "_dibu";
            }
            if (supermiddle != null)
            {
                supermiddle.gameObject.SetActive(true);
                supermiddle.spriteName = bgName + "_hexin";
            }
        }
        riflemanSpr.MakePixelPerfect();
        bgSprite.MakePixelPerfect();
        if (superwpon != null)
        {
            superwpon.MakePixelPerfect();
        }
        if (supermiddle != null)
        {
            supermiddle.MakePixelPerfect();
        }
        // killNum must be at least 1 here. The particle size is 0.39 for the common set and 0.3
        // otherwise.
        xuanzhuans[killNum - 1].GetComponent<ParticleSystem>().Play();
        xuanzhuans[killNum - 1].GetComponent<ParticleSystem>().startSize = bgName.Equals("0") ? .39f : .3f;
        foreach (ParticleSystem particle in eff.GetComponentsInChildren<ParticleSystem>())
        {
            particle.Play();
        }
        if (info.revenge)
        {
            RevegeSpr.atlas = UITools.UpdateAtlas("mult");
            RevegeSpr.spriteName = "mult_comm_1_fc";
            RevegeSpr.transform.localPosition = Vector3.up * 55;
        }
        else
        {
            // Elements are hidden by moving them to x 10000 rather than by disabling them.
            RevegeSpr.transform.localPosition = Vector3.right * 10000;
        }
        riflemanSpr.transform.localPosition = info.ishead ? Vector3.zero : Vector3.right * 10000;
        // On headshots the skull pops from 3.3 down to 1 over 0.23 s.
        if (info.ishead)
        {
            headshotSpr.transform.localPosition = Vector3.up * -53;
            riflemanSpr.transform.localScale = Vector3.one * 3.3f;
            TweenScale.Begin(riflemanSpr.gameObject, 0.23f, Vector3.one);
        }
        else
        {
            headshotSpr.transform.localPosition = Vector3.right * 10000;
        }
        StartCoroutine(OnRemoveSelf(killNum, lastKill, info));
    }

    /// <summary>
    /// Plays the legendary sound only for the listed weapon base IDs.
    /// </summary>
    private void ShowDragonSound(int baseID)
    {
        if (baseID == 2010204 || baseID == 1010318 || baseID == 1030118 || baseID == 1030518
               || baseID == 1030519 || baseID == 2011501 || baseID == 3010110 || baseID == 2011101 || baseID == 1040218)
        {
            CombatAudio.Inst.Play(SoundType.FightSound, "axes1_legendary");
        }
    }

    IEnumerator CoPlayKillSoundDelay(string clipName, float delay)
    {
       
        yield return new WaitForSeconds(delay);
        CombatAudio.Inst.Play(SoundType.KILLSOUND, clipName);
    }

    /// <summary>
    /// Loads the popup prefab from Resources, instantiates it under root and returns the new
    /// instance.
    /// </summary>
    public static GameObject Load(GameObject root)
    {
        GameObject prefab = Resources.Load("Hud/UIFightComponent/UIFightAchieve", typeof(GameObject)) as GameObject;
        prefab = Instantiate(prefab) as GameObject;
        prefab.transform.parent = root.transform;
        ExpandTools.Reset(prefab.transform);
        return prefab;
    }

    private void HideRoot()
    {
        visibleCtlRoot.Hide();
    }

    /// <summary>
    /// Headshots play the headshot sound and wait 0.2 s here before the streak sound, which delays
    /// the scale-in too. Other kills play aduioEff and schedule the streak sound in a separate
    /// coroutine, so the scale-in starts at once.
    /// </summary>
    IEnumerator OnRemoveSelf(int killNum, bool lastKill, PlayerDMG info)
    {
        visibleCtlRoot.Show();
        //通用头部击杀音效
        if (info.ishead)
        {

            CombatAudio.Inst.Play(SoundType.MediumSound, "killsound_headshot");
            yield return new WaitForSeconds(.2f);
            CombatAudio.Inst.Play(SoundType.KILLSOUND, audos[killNum - 1]);
        }
        else
        {
            CombatAudio.Inst.Play(SoundType.MediumSound, aduioEff);
            StartCoroutine(CoPlayKillSoundDelay(audos[killNum - 1], .2f));

        }
        TweenScale.Begin(root, 0.17f, Vector3.one);
        // The last-kill banner is only used in Ath mode, where the popup hides after 0.7 s instead
        // of 1.7 s so the banner follows sooner.
        bool enableLastKill = PhotonTool.lastRoomData.ModeType == FightModeType.Ath;
        if (enableLastKill && lastKill)
        {
            yield return new WaitForSeconds(0.7f);
        }
        else
        {
            yield return new WaitForSeconds(1.7f);
        }
        HideRoot();
        if (enableLastKill && lastKill)
        {
            visibleCtlLastKill.Show();
            float animTime = 0.2f;
            // Existing tweens are rewound and reused, and missing ones are added; the banner then
            // fades from 0 to 1 and shrinks from 3x to 1x over 0.2 s.
            GameObject gobjTxu = GTool.GetGameObjectInChildByPathSimple(gobjLastKill, "txu");
            TweenAlpha ta = gobjTxu.GetComponent<TweenAlpha>();
            if (ta == null)
            {
                ta = gobjTxu.AddComponent<TweenAlpha>();
            }
            else
            {
                ta.ResetToBeginning();
            }
            ta.from = 0;
            ta.to = 1;
            ta.duration = animTime;
            ta.PlayForward();

            TweenScale ts = gobjTxu.GetComponent<TweenScale>();
            if (ts == null)
            {
                ts = gobjTxu.AddComponent<TweenScale>();
            }
            else
            {
                ts.ResetToBeginning();
            }
            ts.from = Vector3.one * 3;
            ts.to = Vector3.one;
            ts.duration = animTime;
            ts.PlayForward();

            effLastKillCtl.Play();
        }
    }
}
