/*
 * Shows a damage summary panel made of a killer row (team, honour rank, weapon or UAV weapon, name
 * and country flag) and a list of players who dealt damage. It reacts to two events registered in
 * Init. The MVP event shows the panel at a right-anchored spot for four seconds through a timer,
 * and the judge event shows it at a given world position until a hide event arrives. In both paths
 * the damage record for the chosen owner is read from FightDMGMgr and then cleared. Hiding moves
 * the panel to x 10000 rather than deactivating it.
 */
using UnityEngine;

public class UIFightSkada : MonoDebug
{
    [System.Serializable]
    public class UIKiller : UIFight.Part.PartBase
    {
        public UISprite team;
        public UISprite rank;
        public UISprite wpon;
        public UILabel name;
        public UILabel wponName;
        public UISprite countryFlag;
        public GetWay way = new GetWay();

        /// <summary>
        /// A null dmg blanks the row: the labels are emptied, the rank is made transparent, the
        /// sprite names are set to "xxx" and the source box is hidden. A non-null dmg has its rank
        /// field overwritten from FightPlayerDataManager before the icon is looked up.
        /// </summary>
        public void SetData(PlayerDMG dmg)
        {
            if (dmg != null)
            {
                team.spriteName = dmg.team == FightTeam.TeamA ? "batt_6_board_bluecamp" : "batt_6_board_redcamp";
                dmg.rank = Fighting.FightPlayerDataManager.Inst.GetRankByOwner(dmg.ownerID);
                string icon = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(dmg.rank).icon;
                rank.alpha = 1f;
                SetSpriteAtlasAndImage(rank, icon);

                way.root.gameObject.SetActive(true);
                // The ordinary weapon id takes priority; the UAV id is checked only when wponID is
                // not positive.
                if (dmg.wponID > 0)
                {
                    var data = EquipTool.GetEquipuiDataByEquipForm(dmg.wponID);
                    if (data != null )
                    {

                        wpon.alpha = 1f;
                        SetSpriteAtlasAndImage(wpon, data.spriteid);
                        wponName.text = UITools.ChangeLblTextRGB(data.quality, data.name);
                    }
                    // Called even when data is null, so the source box hides itself for an unknown
                    // equipment id.
                    way.SetData(data);
                }
                else if (dmg.uavWponID > 0)
                {
                    var data = UavTool.GetUavUIByConId(dmg.uavWponID);
                    if (data != null)
                    {
                        SetSpriteAtlasAndImage(wpon, data.icon);
                        wponName.text = UITools.ChangeLblTextRGB(data.quality, data.name);
                    }
                    way.SetData(data);
                }
                name.text = dmg.name;

                Country countryData = Combat.VirtualData.Inst.country.GetDataByID(dmg.CountryFlagId);
                if (countryData != null)
                {
                    // The flag's atlas and sprite both use the same name taken from the country
                    // data.
                    countryFlag.atlas = UITools.UpdateAtlas(countryData.flge);
                    countryFlag.spriteName = countryData.flge;
                    countryFlag.gameObject.SetActive(true);
                }
            }
            else
            {
                rank.alpha = 0f;
                name.text = string.Empty;
                wponName.text = string.Empty;
                wpon.spriteName = "xxx";
                countryFlag.spriteName = "xxx";
                team.spriteName = "xxx";
                way.root.gameObject.SetActive(false);
            }
        }

        [System.Serializable]
        public class GetWay
        {
            public Transform root;
            public UISprite background;
            public UILabel content;

            /// <summary>
            /// Joins at most the first three source entries with "|", so a source of
            /// {"A","B","C","D"} shows "A|B|C". The background is sized to the label width plus 30.
            /// This method only ever deactivates root; UIKiller.SetData reactivates it before each
            /// call.
            /// </summary>
            public void SetData(Equipui data)
            {
                if (data == null || data.source == null)
                {
                    root.gameObject.SetActive(false);
                    return;
                }

                content.text = data.source[0] + (data.source.Length > 1 ? "|" + data.source[1] : string.Empty) + (data.source.Length > 2 ? "|" + data.source[2] : string.Empty);
                background.width = content.width + 30;
            }
            /// <summary>
            /// Same formatting as the Equipui overload, applied to UAV data.
            /// </summary>
            public void SetData(Uavui data)
            {
                if (data == null || data.source == null)
                {
                    root.gameObject.SetActive(false);
                    return;
                }

                content.text = data.source[0] + (data.source.Length > 1 ? "|" + data.source[1] : string.Empty) + (data.source.Length > 2 ? "|" + data.source[2] : string.Empty);                
                background.width = content.width + 30;
            }
        }
    }

    [System.Serializable]
    public class UIHurter : UIFight.Part.PartBase
    {
        public UIGrid grid;
        public PartHurterItem[] items;

        /// <summary>
        /// Fills the first min(dmg.Count, items.Length) items and ignores extra entries. The
        /// remaining items are moved to x 10000 rather than deactivated, keeping their y and z.
        /// Example: 5 items and 3 entries show items 0 to 2 at x 0 and park items 3 and 4.
        /// </summary>
        public void SetData(System.Collections.Generic.List<PlayerDMG> dmg)
        {
            int start = 0;
            int job = dmg.Count > items.Length ? items.Length : dmg.Count;
            Vector3 tmp = Vector3.zero;
            for (; start < job; start++)
            {
                tmp = items[start].transform.localPosition;
                items[start].SetData(dmg[start]);
                items[start].transform.localPosition = new Vector3(0, tmp.y, tmp.z);
            }
            for (; start < items.Length; start++)
            {
                tmp = items[start].transform.localPosition;
                items[start].transform.localPosition = new Vector3(10000, tmp.y, tmp.z);
            }
        }
    }   





    /// <summary>
    /// Cached transform, assigned in Init; Hide and both Show methods read it.
    /// </summary>
    private Transform self;
    public UIKiller killer;
    public UIHurter hurter;

    /// <summary>
    /// One reused timer; Show resets it and re-adds it, so each new MVP display restarts the
    /// countdown.
    /// </summary>
    private TimerSystem.Timer timer = new TimerSystem.Timer();

    public void Init()
    {
        // Subscribes to both panel events; they are unsubscribed in OnDestroy.
        EventNotify.Add<bool, PlayerDMG, PlayerDMG>(EventID.FightMVPUIEvent, Controller);
        EventNotify.Add<bool,int, Vector3>(EventID.FightDisplaySkadaForJudge, ControllerForJudge);
        // Must be assigned before Hide, which reads self.
        self = transform;
        Hide();
    }

    //display in judge panel
    void ControllerForJudge(bool active, int hurterOwnerId, Vector3 pos)
    {
        // On activation the recorded killer and hurters are shown, or a blank panel if the owner
        // has no record. The record is then cleared, so its data is shown once.
        if (active)
        {
            FightDMGMgr.Record record = FightDMGMgr.Inst.GetPlayerRecord(hurterOwnerId);
            {
                if (record != null)
                {
                    ShowForJudge(record.RecentlyKiller, record.GetMineHurter(), pos);
                }
                else
                {
                    ShowForJudegeWithoutRecord(pos);
                }
            }
            if (record != null)
            {
                record.Clear();
            }
        }
        else
        {
            Hide();
        }
    }

    //show this ui for ratingpanel and resultpanel
    void ShowForJudegeWithoutRecord(Vector3 pos)
    {
        self.position = pos;
        killer.SetData(null);
        // Hides every hurter item by moving it to x 10000, keeping its y and z.
        for (int i = 0; i < hurter.items.Length; i++)
        {
            Vector3 localPos = hurter.items[i].transform.localPosition;
            hurter.items[i].transform.localPosition = new Vector3(10000, localPos.y, localPos.z);
        }
    }

    void Controller(bool active, PlayerDMG killer, PlayerDMG hurter)
    {
        // hurter is dereferenced before active is checked, so it must be non-null even for a hide
        // event.
        FightDMGMgr.Record record = FightDMGMgr.Inst.GetPlayerRecord(hurter.ownerID);
        if (active)
        {
            // Without a record an empty list is passed, which parks every hurter item.
            Show(killer, record != null ? record.GetMineHurter() : new System.Collections.Generic.List<PlayerDMG>());
            if (record != null)
            {//clear cache ,same as reset
                record.Clear();
            }
        }
        else
        {
            Hide();
        }
    }

    //display in fightpanel with mvp
    public void Show(PlayerDMG killer, System.Collections.Generic.List<PlayerDMG> hurter)
    {
        // Positions the panel in local coordinates relative to the right anchor, unlike the judge
        // path, which sets a world position.
        self.localPosition = UIFight.UIDefault.CalculateLocalPos(UIFight.Anchor.Right, new Vector3(0, -320, 0));
        this.killer.SetData(killer);
        this.hurter.SetData(hurter);
        timer.Reset();
        // When this lifetime elapses, Hide runs as the callback, and Hide also removes the timer.
        timer.lifeTime = 4000;
        timer.callback = Hide;
        TimerSystem.Inst.AddTimer(timer);
    }

    public void ShowForJudge(PlayerDMG killer, System.Collections.Generic.List<PlayerDMG> hurter, Vector3 pos)
    {
        // No timer is used here, so the judge display stays until ControllerForJudge is called
        // with active false.
        self.position = pos;
        this.killer.SetData(killer);
        this.hurter.SetData(hurter);
    }

    void Hide()
    {
        Vector3 localpos = self.localPosition;
        // Keeps z; removing the timer stops a pending MVP auto-hide from firing later.
        self.localPosition = new Vector3(10000, -320, localpos.z);
        TimerSystem.Inst.Remove(timer);
    }

    void OnDestroy()
    {
        TimerSystem.Inst.Remove(timer);
        EventNotify.Release<bool, PlayerDMG, PlayerDMG>(EventID.FightMVPUIEvent, Controller);
        EventNotify.Release<bool, int, Vector3>(EventID.FightDisplaySkadaForJudge, ControllerForJudge);
    }

    public static GameObject Load(GameObject root)
    {
        // Instantiates the prefab under root and resets its transform. Load does not call Init, so
        // the caller still has to call it to subscribe the events.
        GameObject target = Resources.Load("Hud/UIFightComponent/UIFightSkada", typeof(GameObject)) as GameObject;
        target = Object.Instantiate(target) as GameObject;
        target.transform.parent = root.transform;
        ExpandTools.Reset(target.transform);
        return target;
    }
}
