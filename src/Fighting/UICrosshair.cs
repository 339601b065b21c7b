/*
 * Tracks the crosshair's spread and what the player's aim ray is over, and reports both each
 * frame. Reset loads a weapon's accuracy values and range, FightChangeTability adds recoil, and
 * Update picks the accuracy for the current stance; width combines these into the on-screen
 * spread. CrosshairColor reads a raycast result, resolves the owner id of a hit enemy, hands it to
 * PlayerHpManager and sends colour and width to the pvp crosshair. AutoAiming forwards the range
 * and recoil to the aiming helper, and Clear zeroes the standing accuracy, the recoil and its cap.
 */
using UnityEngine;
using Fighting;
using Interface;

namespace Fighting
{
    public class UICrosshair : IClear
    {

        /// <summary>
        /// 自动瞄准，变化的角度
        /// </summary>
        public AutomaticAiming autoAiming = new AutomaticAiming();
        /// <summary>
        /// 级别
        /// </summary>
        public const int FIXED_DELTA = 10;
        /// <summary>
        /// 镜头缩放
        /// </summary>
        public float scale;
        /// <summary>
        /// 准星颜色
        /// </summary>
        public CrosshairColorType crosshairColor;
        /// <summary>
        /// 增加z精准
        /// </summary>
        private float replyTability;
        /// <summary>
        /// 获取当前的准星大小改变量 
        /// </summary>
        public float width
        {
            // Spread is scaled to screen height against a 640 base, with FIXED_DELTA as a floor.
            // Example: lastfaccuracy 20, replyTability 5 and Screen.height 1280 give (25 * 0.1) *
            // 2 + 10 = 15.
            get { return ((lastfaccuracy + replyTability) * 0.1f) * (Screen.height / 640f) + FIXED_DELTA; }
        }
        /// <summary>
        /// 最大瞄准精准
        /// </summary>
        private float lastfaccuracy;

        /// <summary>
        /// 恢复抖动时间
        /// </summary>
        private float dirIntervalTime = 0;

        /// <summary>
        /// 当前枪的射击距离 
        /// </summary>
        private float range;
        /// <summary>
        /// 枪的后座力
        /// </summary>
        private float tability;
        /// <summary>
        /// 枪口精准
        /// </summary>
        private float faccuracy;
        /// <summary>
        /// 走路精准
        /// </summary>
        private float walkfaccuracy;
        /// <summary>
        /// 蹲下精准
        /// </summary>
        private float crouchfaccuracy;
        /// <summary>
        /// 枪抖动差异
        /// </summary>
        private float maxFstability;

        /// <summary>
        /// 等待开枪时间
        /// </summary>
        private float nextFireTime;

        /// <summary>
        /// 抖动间隔时间
        /// </summary>
        private float dirtime;
        /// <summary>
        /// 瞄准角色
        /// </summary>
        private Transform root;
        /// <summary>
        /// Owner id of the character held in root. It is looked up again only when the hit root
        /// changes, and it is pushed to PlayerHpManager while a target is held.
        /// </summary>
        private int ownerid;
        /// <summary>
        /// 准星抖动比例参数，x到y
        /// </summary>
        public float tabilityRatio
        {
            // Share of the recoil cap in use. For example, replyTability 4 with maxFstability 8
            // gives 0.5.
            get { return Mathf.Max((replyTability / maxFstability), 0.0f); }
        }

        /// <summary>
        /// 枪的射程
        /// </summary>
        public float Range
        {
            get { return range; }
        }
        /// <summary>
        /// 是否开火
        /// </summary>
        private bool isShoot = true;


        /// <summary>
        /// 重置准星信息 
        /// </summary>
        public void Reset(FightRunData data)
        {
            faccuracy = data.faccuracy;
            walkfaccuracy = data.BaseData.walkFaccuracy;
            crouchfaccuracy = data.BaseData.squatFaccuracy;
            maxFstability = data.maxFstability;

            // Weapon range is scaled by 0.1 and floored at 1, so a table range of 5 becomes 1 and
            // 300 becomes 30. Until Reset runs the field stays 0, which CrosshairColor treats as
            // no target.
            range = FightWeaponManager.GetWeaponRange(data.baseID) * 0.1f;
            range = Mathf.Max(1.0f, range);
        }

        /// <summary>
        /// 增加后座力
        /// </summary>
        /// <param name="tability"></param>
        public virtual void FightChangeTability(float tability, float nextFireTime)
        {
            this.nextFireTime = nextFireTime;
            this.tability = tability;
            // Recoil accumulates per shot and is clamped to 0..maxFstability. For example, 6 + 3
            // with a cap of 8 stays at 8, and a cap of 0 pins it at 0.
            replyTability += tability;
            replyTability = Mathf.Clamp(replyTability, 0, maxFstability);
        }

        /// <summary>
        /// Chooses the accuracy term that width uses. Jumping takes priority over crouching and
        /// crouching over walking; a jump uses the walk value raised by 10%, so 30 becomes 33.
        /// </summary>
        public virtual void Update(string tag, bool iswalk, bool isCrouch, bool isJumping)
        {
            lastfaccuracy = faccuracy;
            if (isJumping)
            {
                lastfaccuracy = walkfaccuracy * 1.1f;
            }
            else if (isCrouch)
            {
                lastfaccuracy = crouchfaccuracy;
            }
            else if (iswalk)
            {
                lastfaccuracy = walkfaccuracy;
            }
            else
            {
                lastfaccuracy = faccuracy;
            }

            // Negative recoil is reset to 0, and positive values are left as they are.
            if (replyTability > 0)
            {
            }
            else
            {
                replyTability = 0;
            }
        }

        /// <summary>
        /// 自动瞄准
        /// </summary>
        /// <param name="cast"></param>
        public void AutoAiming(Camera lookat, FightController.RayCast cast, AutomaticAiming.AimingAngleChange aim, bool isAiming, string tag)
        {
            // The angle-change callback is installed only once; later calls keep the first
            // delegate.
            if (autoAiming._aimingAngleChange == null)
            {
                autoAiming._aimingAngleChange = aim;
            }
            // Auto aim is active only when the caller reports aiming and the player's sight
            // setting is on.
            autoAiming.isAiming = isAiming ? SystemSetStaticData.PlayerSetIsSight : false;
            autoAiming.Update(lookat, cast, tag, range, replyTability);
        }

        public void CrosshairColor(FightController.RayCast cast, string tag)
        {
            // Each branch decides the colour, the held target and isShoot, and all of them fall
            // through to SetCrosshair at the end.
            if (cast.hit.collider != null)
            {
                crosshairColor = CrosshairColorType.White;
                // range is 0 only if Reset has not run, since Reset floors it at 1.
                if (range <= 0.0f)
                {
                    SetTargetNull();
                    return;
                }

                Transform hitroot = cast.hit.transform.root;
                // A hit counts as an enemy when its root is tagged TeamA or TeamB but does not
                // carry the caller's own tag.
                if (!hitroot.CompareTag(tag) && (hitroot.CompareTag("TeamA") || hitroot.CompareTag("TeamB")))
                { //打到人
					if(root != hitroot){//打到新的角色
						root = hitroot;
						// Players are identified by the PhotonView owner. Roots without one are
						// checked for a bot, whose owner id comes from its fight data; if neither
						// is present, the previous ownerid is kept.
						PhotonView photon = root.GetComponent<PhotonView>();
						if(photon == null){
							BOTBase bot = root.GetComponent<BOTBase>();
							if(bot!=null)
							{
								//查看AI
								ownerid = bot.FightData.ownerID;
							}
						}else{//查看玩家
							ownerid = photon.ownerId;
						}
					}
					if(root!=null && PlayerHpManager.Inst!=null)
					{
						PlayerHpManager.Inst.ownerid = ownerid;
					}else{
						SetTargetNull();
					}
                    isShoot = true;
                    crosshairColor = CrosshairColorType.Red;
					// In these two game modes the shot signal is also broadcast, but only when the
					// current weapon sits in the main or secondary slot and is not aimed.
					if (PhotonTool.lastRoomData.gameMode == "GAth" || PhotonTool.lastRoomData.gameMode == "Gtrb")
					{
                        FightRunData weaponData = FightSkada.useWeapon.curWeaponItem;
                        if (weaponData != null)
                        {
                            if (!weaponData.isAim)
                            {
                                if (weaponData.equipSoft == NormalEnumClass.WeaponSoft.Main || weaponData.equipSoft == NormalEnumClass.WeaponSoft.Secondary)
                                {
                                     EventNotify.Broadcastmsg<bool>((ushort)NormalEventId.IsShoot, isShoot);

                                }
                            }
                        }
                    }

                    // Any EffectPlayEnd on the hit object is destroyed once the object is aimed
                    // at.
                    EffectPlayEnd hityse = cast.hit.transform.gameObject.GetComponent<EffectPlayEnd>();
                    if (hityse != null)
                    {
                        hityse.destroy();
                    }
                }
                else if (hitroot.CompareTag("TeamNone") && (PhotonTool.lastRoomData.gameMode.Contains("Person") || PhotonTool.lastRoomData.gameMode.Contains("Path")))
                {//打到地面物体，不同游戏模式
					PersonLogicCrosshairColor(cast,hitroot);
                }
                else
				{	//没有打的对象
					SetTargetNull();
                    isShoot = false;
                }
            }
            else
            {
                isShoot = false;
                SetTargetNull();
            }

            // Runs on every call, so the crosshair gets the current colour and a width built from
            // the latest Update and recoil.
            PhotonTool.pvp.crosshair.SetCrosshair(crosshairColor, width);
        }

		/// <summary>
		///  个人头目准星颜色变化方法
		/// </summary>
		/// <param name="cast">Cast.</param>
		private void PersonLogicCrosshairColor(FightController.RayCast cast , Transform hitroot)
		{
			//打到新的角色
			if(root != hitroot){
				// Unlike the enemy branch, only a PhotonView is checked here, so a root without
				// one keeps the previous ownerid.
				root = hitroot;
				PhotonView photon = root.GetComponent<PhotonView>();
				if(photon != null)
				{
					ownerid = photon.ownerId;
				}
			}
			if(root!=null && PlayerHpManager.Inst!=null)
			{
				PlayerHpManager.Inst.ownerid = ownerid;
			}
			else
			{
				SetTargetNull();
			}
			isShoot = true;
			crosshairColor = CrosshairColorType.Red;
			EffectPlayEnd hityse = cast.hit.transform.gameObject.GetComponent<EffectPlayEnd>();
			if (hityse != null)
			{
				hityse.destroy();
			}
		}

		/// <summary>
		/// 准星消失时 情况数据
		/// </summary>
		private void SetTargetNull(){
			// -1 tells PlayerHpManager that no target is held.
			root = null;
			if(PlayerHpManager.Inst!=null)
			{
				PlayerHpManager.Inst.ownerid = -1;
			}
		}

        public void Clear()
        {
            // Walk and crouch accuracy and range keep their values until the next Reset.
            faccuracy = 0.0f;
            maxFstability = 0.0f;
            replyTability = 0.0f;
        }
    }
}
