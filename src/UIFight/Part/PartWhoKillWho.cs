/*
 * Builds kill-feed rows and the records that describe each kill. PartWhoKillWhoItem lays one entry
 * out leftward from its origin: victim name, optional headshot icon, weapon sprite, then killer
 * name. It sizes its background to cover them and, like the chat rows, expires ten seconds later,
 * reporting both changes through its callback. KillInfo carries one kill, made from two PlayerDMG
 * records or for DeadType.BKOOut. KillInfo and DMGInfo each keep a static pool of at most 30
 * reusable instances.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Combat.Data;
using Combat.Game;
using Fighting;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UIFight.Part
{
    public class PartWhoKillWhoItem : MonoDebug
    {
        /// <summary>
        /// Seconds until the row expires; Refresh turns it into -100 once it drops below zero, and
        /// then stops counting.
        /// </summary>
        public float time = 0;
        private Callback refreshCallbak;
        public UILabel leftName;
        public UILabel rightName;
        public UISprite wponSpr;
        public UISprite headSpr;
        public UISprite background;

        public void Init(Callback refreshCallbak)
        {
            this.refreshCallbak = refreshCallbak;
        }

        public void Refresh()
        {
            if (time == -100)
            {
                return;
            }
            time -= Time.deltaTime;
            if (time < 0)
            {
                time = -100;
                CallBack();
            }
        }

        public void SetElement(string dieName, string actionName, FightTeam dieTeam, FightTeam actionTeam, string wpon, bool ishead)
        {
            // TeamA names get one colour tag and every other team gets the other.
            string actionColor = actionTeam == FightTeam.TeamA ? "[F97878]" : "[2CA8FF]";
            string dieColor = dieTeam == FightTeam.TeamA ? "[F97878]" : "[2CA8FF]";

            time = 10;


            // addX walks leftward from -5: each element is placed at addX, and then addX drops by
            // that element's width plus a gap. With widths 60, 20, 40 and 50, the victim sits at
            // -5, the icon at -75, the weapon at -97 and the killer at -139, and the background
            // becomes 199 wide.
            int addX = -5;

            this.rightName.transform.localPosition = Vector3.right * addX;
            rightName.text = string.Format("{0}{1}[-]", dieColor, dieName);
            addX -= (rightName.width + 10);

            if (ishead)
            {
                this.headSpr.transform.localPosition = Vector3.right * addX;
                headSpr.spriteName = "batt_6_s_baotoutubiao";
                addX -= (this.headSpr.width+2);
            }
            else
            {
                // Without a headshot the icon is moved to x = 100, right of the origin and outside
                // the laid-out span, and takes no room.
                this.headSpr.transform.localPosition = Vector3.right * 100;
            }

            this.wponSpr.transform.localPosition = Vector3.right * addX;

            // Names starting with "batt" are used directly and scaled to height 24. Others go
            // through SetSpriteAtlasAndImage, are turned 180° about Y, and are shrunk to a fifth,
            // except for two named sprites.
            if (wpon.StartsWith("batt"))
            {
                wponSpr.spriteName = wpon;
                wponSpr.transform.localEulerAngles = Vector3.zero;
                GTool.MakeSpritePerfectByHeight(wponSpr, 24);
            }
            else
            {
                SetSpriteAtlasAndImage(wponSpr, wpon);
                wponSpr.transform.localEulerAngles = new Vector3(0, -180f, 0);
                if (wponSpr.spriteName != "wpon_2_zhuaji_1" && wponSpr.spriteName != "wpo2_2_titui_1")
                {
                    wponSpr.width = (int)(wponSpr.width * 0.2f);
                    wponSpr.height = (int)(wponSpr.height * 0.2f);
                }
            }
            
            // The weapon's room is taken from its width after that scaling.
            addX -= (wponSpr.width + 2);

            leftName.transform.localPosition = Vector3.right * addX;
            leftName.text = string.Format("{0}{1}[-]", actionColor, actionName);


            addX -= (leftName.width + 10);


            this.background.width = addX * -1;


            CallBack();
        }

        void CallBack()
        {
            if (null != refreshCallbak)
            {
                refreshCallbak();
            }
        }
    }

    
    public class DMGInfo
    {
        /// <summary>
        /// Set while the instance sits in the pool, so releasing it twice enqueues it only once.
        /// </summary>
        public bool enPool = false;

        public int ownerID;
        public int hurt;

        static Queue<DMGInfo> pool = new Queue<DMGInfo>();

        public static DMGInfo New()
        {
            if (pool.Count > 0)
            {
                DMGInfo kill = pool.Dequeue();
                kill.enPool = false;
                return kill;
            }
            return new DMGInfo();
        }

        public static void release(DMGInfo kill)
        {
            // Instances released while 30 are already pooled are just dropped.
            if (pool.Count < 30 && !kill.enPool)
            {
                kill.enPool = true;
                pool.Enqueue(kill);
            }
        }
    }


    public class KillInfo
    {
        public bool enPool = false;

        static Queue<KillInfo> pool = new Queue<KillInfo>();

        public int dieOwnerId;

        public int actionOwnerId;

        public string dieName;

        public string actionName;

        public FightTeam dieTeam;

        public FightTeam actionTeam;

        public string wpon;

        public int wponid;

        public bool first;

        public bool revege; //反杀
        
        public bool ishead;

        public bool isUav;
        
        public DeadType deadType;

        /// <summary>
        /// The private constructor leaves New, Copy, ToKill and GenBKOKillInfo as the only ways to
        /// create one.
        /// </summary>
        KillInfo()
        {
        }

        public static KillInfo New()
        {
            if (pool.Count > 0)
            {
                KillInfo kill = pool.Dequeue();
                kill.enPool = false;
                return kill;
            }
            return new KillInfo();
        }

        public static void release(KillInfo kill)
        {
            if (pool.Count < 30 && !kill.enPool)
            {
                kill.enPool = true;
                pool.Enqueue(kill);
            }
        }

        public KillInfo Copy()
        {
            // The copy is a fresh instance outside the pool, and first and isUav are not carried
            // over.
            return new KillInfo()
            {
                dieOwnerId = this.dieOwnerId,
                actionOwnerId = this.actionOwnerId,
                dieName = this.dieName,
                actionName = this.actionName,
                dieTeam = this.dieTeam,
                actionTeam = this.actionTeam,
                wpon = this.wpon,
                wponid = this.wponid,
                ishead = this.ishead,
                revege = this.revege,
                deadType = this.deadType
            };
        }

        public static KillInfo ToKill(PlayerDMG killer, PlayerDMG hurter)
        {
            KillInfo info = new KillInfo();
            info.dieOwnerId = hurter.ownerID;
            info.actionOwnerId = killer.ownerID;
            info.dieName = hurter.name;
            info.actionName = killer.name;
            info.dieTeam = hurter.team;
            info.actionTeam = killer.team;
            info.wponid = killer.wponID;
            info.ishead = hurter.ishead;
            // A weapon id of zero or less marks a UAV kill, and the UAV weapon id is stored
            // instead. ToKill allocates directly rather than drawing from the pool.
            info.isUav = killer.wponID <= 0;
            if (info.isUav)
            {
                info.wponid = killer.uavWponID;
            }
            info.deadType = hurter.deadType;
            return info;
        }

        public static KillInfo GenBKOKillInfo(FightPlayerData player)
        {
            // Only the acting player's side and a fixed sprite name are filled. That name starts
            // with "batt", so SetElement shows it as is.
            return new KillInfo() {deadType = DeadType.BKOOut, actionName=player.playerName,actionTeam = player.team,wpon = "batt_6_icon_tuwei_man" };
        }

        public override string ToString()
        {
            return
                string.Format(
                    "[KillInfo dieOwnerId={0},actionOwnerId={1},revege={2},ishead={3},die={4},action={5},dieTeam={6},actionTeam={7},wponid={8},isUav={9},",
                    dieOwnerId, actionOwnerId, revege, ishead, dieName, actionName, dieTeam, actionTeam, wponid, isUav);
        }
    }




}
