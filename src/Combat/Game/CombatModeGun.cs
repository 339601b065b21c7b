/*
 * Runs a mode with one super weapon on the map. A RefreshGun event throws the weapon as a drop at
 * a fixed spot, tags it with SuperWeaponItem, adds an effect and a looping spin, and stores it in
 * mSuperGun. A DeleteGun event announces who picked it up, gives the drop to the local controller
 * if the local player is the picker, and destroys the object. mSuperGun is shared by both handlers
 * and keeps at most one super weapon alive. Init records Ath as the last room's mode type.
 */
using System.Collections.Generic;
using UnityEngine;
using Combat.Enum;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Fighting;
using Combat.Drop;
using Combat.Drop.Wpon;


namespace Combat.Game
{
    /// <summary>
    /// 红蓝模式.游戏主逻辑
    /// </summary>
    public class CombatModeGun : CombatModeAthPis
    {
        /// <summary>
        /// 超级炮弹枪场景内物体
        /// </summary>
        public GameObject mSuperGun;

        /// <summary>
        /// Holds the weapon name from RefreshGun so the DeleteGun announcement can name the weapon.
        /// </summary>
        private string mSuperGunName = string.Empty;
        /// <summary>
        /// 模式事件响应
        /// </summary>
        /// <param name="code"></param>
        /// <param name="data"></param>
        protected override void OnEventCall(PhotonNetR code, object[] data)
        {
            base.OnEventCall(code, data);

            // Base handling runs first; only RefreshGun and DeleteGun get extra handling here.
            switch (code)
            {                
                case PhotonNetR.RefreshGun:
                    this.OnRefreshFightGun(data);
                    break;
                case PhotonNetR.DeleteGun:
                    this.OnDeleteGun(data);
                    break;
            }
        }

        protected override void OnGameStateAndGameProgerss(object[] data)
        {
            base.OnGameStateAndGameProgerss(data);
        }

        public void OnRefreshFightGun(object[] datass)
        {
            //已存在,直接返回
            if (mSuperGun != null)
                return;

            // Slot 0 holds the equipment id, used both for the tip text and for the run data of
            // the thrown weapon.
            int datas = (int)datass[0];
            Equipui wpon = EquipTool.GetEquipuiDataByEquip(datas);
            mSuperGunName = wpon.name;
            string s = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_TIP_REFRESHFIGHTGUN), wpon.name);
            FightEventManager.Instance.DispatchEvent("92", new object[] { s });

            var fun = new FightRunData(datas);
            string picAssetName = fun.curForm.ui.picid;
            int iconId = fun.curForm.ui.icon;
            // A fixed world position, the same on every refresh.
            var vec3 = new Vector3(-0.1f, 6.4f, -0.1f);

            //在指定的位置抛出一个武器.
            object[] objs = CombatTool.RPC_ThrowWpon(fun, vec3, false);
            Combat.Drop.Wpon.DropWpon.Drop drop = CombatManager.Inst.dropMgr.wpon.AddDropWpon(objs, picAssetName, iconId, -1);

            // mSuperGun is set only when a drop object exists, so a failed drop leaves the guard
            // open for the next RefreshGun.
            if (drop != null && drop.go != null)
            {
                GameObject go = drop.go;
                var item = go.AddComponent<SuperWeaponItem>();
                item.mFightRunData = fun;
                item.mDrop = drop;

                //加特效和旋转
                GameObject resource = Resources.Load("Prefabs/effect/danyaobuji_gun") as GameObject;
                GameObject obj = GameObject.Instantiate(resource.gameObject) as GameObject;
                obj.transform.parent = go.transform;
                // The effect is parented to the drop so it moves with it, offset 0.6 units below.
                obj.transform.localPosition = new Vector3(0, -0.6f, 0);

                // Spins the drop 0 to 360 degrees around Y every 8 seconds, looping.
                var tween_rotation = go.AddComponent<TweenRotation>();
                tween_rotation.from = new Vector3(0, 0, 0);
                tween_rotation.to = new Vector3(0, 360, 0);
                tween_rotation.duration = 8;
                tween_rotation.style = UITweener.Style.Loop;

                this.mSuperGun = go;
            }
        }
        public void OnDeleteGun(object[] data)
        {
            // Slot 0 is the picker's owner id, compared against this client's ownerID.
            int playerId = (int)data[0];

            //播报有玩家拾取了炮弹枪
            if (FightPlayerDataManager.Inst.GetSelf() != null && ownerID != playerId)
            {
                FightTeam team = FightPlayerDataManager.Inst.GetSelf().team;
                string name = string.Empty;
                string option = LanguageManager.GetText("FIGHT_TIP_MODEGUN_1");
                Dictionary<int, FightPlayerData> map = FightPlayerDataManager.Inst.AllPlayer;
                // Finds the picker's name and chooses the tip by team: FIGHT_TIP_MODEGUN_1 for the
                // local player's team, FIGHT_TIP_MODEGUN_2 otherwise. If no player matches, the
                // name stays empty and the first tip is kept.
                foreach (var item in map.Values)
                {
                    if (item.ownerID == playerId)
                    {
                        name = item.playerName;
                        if (item.team == team)
                        {
                            option = LanguageManager.GetText("FIGHT_TIP_MODEGUN_1");
                        }
                        else
                        {
                            option = LanguageManager.GetText("FIGHT_TIP_MODEGUN_2");
                        }
                    }
                }
                string s = LanguageManager.GetText("FIGHT_TIP_MODEGUN_3");
                string str = string.Format(s, option, name, mSuperGunName);
                FightEventManager.Instance.DispatchEvent("92", new object[] { str });
            }

            //删除自已的
            if (this.mSuperGun != null)
            {
                // Only the picker's own client turns the drop into a held weapon by its orderID
                // and then broadcasts CUSTORM_RESET.
                if (ownerID == playerId)
                {
                    SuperWeaponItem item = this.mSuperGun.GetComponent<SuperWeaponItem>();
                    Combat.Drop.Wpon.DropWpon.Drop drop = item.mDrop;

                    BasicController controller = CombatTool.first;
                    if (controller != null)
                    {
                        (CombatTool.first as FightController).current.PickupWpon(drop.orderID);
                        EventNotify.Broadcastmsg((ushort)NotifyEvent.CUSTORM_RESET);
                    }
                }

                //删除超级武器
                GameObject.Destroy(this.mSuperGun);
            }
        }
        public override void Init()
        {
            base.Init();
            PhotonTool.lastRoomData.ModeType = FightModeType.Ath;
        }
    }
}
