/*
 * Per-frame crosshair logic for the local view. It casts a ray through the screen centre and
 * decides whether the ray rests on a live enemy. It then colours the crosshair red or white and
 * broadcasts UI_COMBAT_FIRETARGERTPLAYER with the target's owner id, -1 for none, or -2 when the
 * local player is dead. OnUpdate also drives auto-aim through AutoAiming, whose rotation callback
 * OnAimChangeQua feeds recoil aim angles, and optional auto-fire. OnUpdateForJudgeFirst handles a
 * spectated first-person target. Init must run before OnUpdate does anything.
 */
namespace Combat.Other
{
    using Controller;
    using UnityEngine;
    using Enum;

    public class CombatOther
    {
        /// <summary>
        /// Caches the last object under the crosshair, so the controller and player lookups run
        /// only when the hit root transform changes.
        /// </summary>
        public class HitTarget
        {
            public Transform                 target;
            public BasicController           bc;
            public Fighting.FightPlayerData player;

            public void Clear()
            {
                target = null;
                bc     = null;
                player = null;
            }
        }
        private bool            _init;
        private Camera          _camera;
        /// <summary>
        /// Reused across frames. In OnUpdate, the Physics.Raycast out result replaces whatever
        /// auto.Update wrote into it by ref.
        /// </summary>
        private RaycastHit      _hit;
        private HitTarget       _hitTarget = new HitTarget();
        /// <summary>
        /// Ticked by both update methods before any targeting.
        /// </summary>
        public HpUIManager      hpMgr      = new HpUIManager();
        public AutoAiming       auto       = new AutoAiming();

        public Camera _Camera
        {
            get
            {
                return _camera;
            }
            set
            {
                _camera = value;
            }
        }
        /// <summary>
        /// Subscribes the camera setter to the first-reborn event and routes auto-aim output to
        /// OnAimChangeQua. OnUpdate returns early until this has run.
        /// </summary>
        public void Init()
        {
            ModeNotify.Add<Camera>(Game.ModeEvent.GamePlayerFirstReborn, GamePlayerFirstReborn);

            hpMgr.Init();
            auto.onAimChangeQua = OnAimChangeQua;

            _init = true;
        }
        /// <summary>
        /// Drops the camera and the aim callback, so the next OnUpdate falls back to the viewer
        /// camera.
        /// </summary>
        public void Clear()
        {
            _Camera = null;
            hpMgr.Clear();

            auto.onAimChangeQua = null;
        }

        public void GamePlayerFirstReborn(Camera camera)
        {
            _Camera = camera;
        }

        FightController GetFirstCtrl()
        {
            return CombatTool.first as FightController;
        }

        

        /// <summary>
        /// Used when watching another player in first person. It runs only while the viewer has a
        /// target, and it uses that target's scene camera, team and weapon.
        /// </summary>
        public void OnUpdateForJudgeFirst()
        {
            if (CombatViewerManager.Instance.targert == null)
                return;
            if (hpMgr != null)
            {
                hpMgr.OnUpdate();
            }
            if (CombatViewerManager.Instance.ViewType == ViewerType.First && CombatViewerManager.Instance.targert != null)
            {
                FightController firstFightCtrl = CombatViewerManager.Instance.targert as FightController;
                CrosshairColorType colorType = CrosshairColorType.White;
                // The ray only hits the attack layers for the controller's team plus layer 27. A
                // hit must also sit on targetLayer to count as a target.
                int layMask = FightLayer.GetAtkLayer(firstFightCtrl.player.team) | (1 << 27);
                int targetLayer = 0;

                // Modes whose name contains Person or Path look for targets on layer 19. Otherwise
                // TeamA targets layer 18 and any other team targets layer 17.
                if (PhotonTool.lastRoomData.gameMode.Contains("Person") || PhotonTool.lastRoomData.gameMode.Contains("Path"))
                    targetLayer = 19;
                else
                    targetLayer = firstFightCtrl.player.team == FightTeam.TeamA ?  18 : 17;

                if (firstFightCtrl.look.scenecamera == null)
                    return;
                // Ray through the screen centre, tested up to 200 units.
                var ray = firstFightCtrl.look.scenecamera.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0.01f));
                
                if (Physics.Raycast(ray, out _hit, 200, layMask) && _hit.collider != null)
                {
                    if (_hit.collider.gameObject.layer == targetLayer)
                    {
                        if (_hitTarget.target != _hit.transform.root)
                        {
                            _hitTarget.Clear();
                            _hitTarget.target  = _hit.transform.root;

                            if (_hitTarget.target != null)
                            {
                                _hitTarget.bc = BasicController.Get(_hit.transform.root);
                                if (_hitTarget.bc != null)
                                {
                                    _hitTarget.player = CombatTool.playerCache.GetPlayer(_hitTarget.bc.ID);
                                }
                            }
                        }

                        if (_hitTarget != null)
                        {
                            // A target with no player data still turns the crosshair red. A
                            // god-mode or dead player does not.
                            if (_hitTarget.player == null || (!_hitTarget.player.god && !_hitTarget.player.isDead))
                            {
                                colorType = CrosshairColorType.Red;
                                if (_hitTarget.player != null)
                                {
                                    Fighting.FightPlayerData fpData = firstFightCtrl.player.GetData();
                                    Equipcontainer data = EquipTool.GetEquipcontainerDataByID(fpData.wponID);
                                    bool is_close = false;
                                    // The owner id is broadcast only when the weapon has equipment
                                    // data and its ui subclass is not SnipeGun. A sniper or
                                    // missing data sends -1.
                                    if (data != null)
                                    {
                                        Equipui uiData = EquipTool.GetEquipuiDataByID(data.uiid);
                                        WponType subclass = (WponType)uiData.subclass;
                                        if (subclass != WponType.SnipeGun)
                                        {
                                            is_close = true;
                                        }
                                    }
                                    if (is_close)
                                    {
                                        EventNotify.Broadcastmsg<int>(EventID.UI_COMBAT_FIRETARGERTPLAYER, _hitTarget.player.ownerID);
                                    }
                                    else
                                    {
                                        EventNotify.Broadcastmsg<int>(EventID.UI_COMBAT_FIRETARGERTPLAYER, -1);
                                    }
                                }
                            }
                        }

                        if (PhotonTool.lastRoomData.gameMode == "Foot")
                        {
                            Debug.Log("CheckAction >> " + _hit.distance + " ; " + colorType);
                            Equipcontainer weaponData = EquipTool.GetEquipcontainerDataByID(firstFightCtrl.player.GetData().wponID);
                            Equipattribute shootWeaponAtt = EquipTool.GetEquipattributeByEquip(weaponData, EquipformType.Form1, EquipperformanceType.Primary);
                            // In Foot mode the weapon range is scaled by 0.001 before it is
                            // compared with the hit distance. For example, range 50000 gives 50
                            // units, so a hit at 60 units turns the crosshair white again.
                            if (shootWeaponAtt.range*0.001f < _hit.distance)
                            {
                                colorType = CrosshairColorType.White;
                            }
                        }
                    }
                }
                Crosshair.colorType = colorType;
                // White clears the fire target, even if this frame already broadcast an owner id.
                if (colorType == CrosshairColorType.White)
                {
                    EventNotify.Broadcastmsg<int>(EventID.UI_COMBAT_FIRETARGERTPLAYER, -1);
                }
            }
        }

        public void OnUpdate()
        {
            // Nothing runs until Init has been called and the first controller and its cache
            // exist.
            if (!_init || CombatTool.first == null || CombatTool.firstCache == null)
                return;

            FightController firstFightCtrl = CombatTool.first as FightController;
            if (hpMgr != null)
            {
                hpMgr.OnUpdate();
            }
            CrosshairColorType colorType = CrosshairColorType.White;
            int layMask = FightLayer.GetAtkLayer(firstFightCtrl.player.team) | (1 << 27);
            int targetLayer = 0;
            int dynRange = 1;

            if (PhotonTool.lastRoomData.gameMode.Contains("Person") || PhotonTool.lastRoomData.gameMode.Contains("Path"))
                targetLayer = 19;
            else
                targetLayer = firstFightCtrl.player.team == FightTeam.TeamA ?  18 : 17;

            // Falls back to the viewer camera when no reborn event has supplied one.
            if(_Camera == null)
            {
                _Camera = CombatViewerManager.Instance.viewer.camera;
            }
            var ray = _Camera.ScreenPointToRay(new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0.01f));
            // On the TeamA side in Gost mode, all targeting is skipped and the crosshair keeps the
            // previous frame's colour.
            if (PhotonTool.lastRoomData.gameMode == "Gost" && PhotonTool.round.selfTeam == FightTeam.TeamA)
                return;
            // Without a current weapon, this block is skipped and only the dead check below runs,
            // so the crosshair ends white.
            if (CombatTool.firstCache.curWeaponItem != null)
            {
                var data = CombatTool.firstCache.curWeaponItem;
                dynRange = data.curForm.Primary.dyn.att.range;

                if (auto != null)
                {
                    Equipattribute att = data.curForm.Primary.dyn.att;
                    // isSight decides whether auto-aim runs. Guided weapons follow the gun-sight
                    // setting only while the sight is active, and otherwise stay true. C4, knife
                    // and throw weapons never aim. All others follow the player's sight setting.
                    bool isSight = true;
                    bool result = false;
                    LogicType logicType = (LogicType)(ushort)data.curForm.Primary.perf.logictype;
                    if (data.curForm.ui.subclass == (int)WponType.Guided)
                    {
                        if (PhotonTool.pvp.uimode.uictrl.gunsight.activeSight)
                        {
                            isSight = SystemSetStaticData.PlayerSetJujiShoot;
                        }
                    }
                    //自动索敌
                    else if (logicType == LogicType.C4 || logicType == LogicType.Knife || logicType == LogicType.Throw)
                    {
                        isSight = false;
                    }
                    else
                    {
                        isSight = SystemSetStaticData.PlayerSetIsSight;
                    }
                    if (isSight)
                    {
                        result = auto.Update(_Camera, firstFightCtrl.rotation, ref _hit, targetLayer, att);
                    }

                    // When auto-aim is off or finds nothing, the recoil aim offset is zeroed.
                    if (!result)
                    {
                        firstFightCtrl.recoil.rotate.aimEuler = Vector2.zero;
                    }
                }

                // Uses the same mask and 200-unit reach as the spectator path. The VR auto-aim
                // helper, when present, is pointed at the hit point or told nothing was hit.
                if (Physics.Raycast(ray, out _hit, 200, layMask))
                {
                    //debug红外线瞄准过度
                    if(GetFirstCtrl().vrAutoAim != null)
                        GetFirstCtrl().vrAutoAim.AimCenter(_hit.point);
                }
                else
                {
                    if(GetFirstCtrl().vrAutoAim != null)
                        GetFirstCtrl().vrAutoAim.AimNothing();
                }

                // Checks the raycast result. On a miss the collider is null, so no target is
                // taken.
                if (_hit.collider != null && _hit.collider.gameObject.layer == targetLayer)
                {
                    if (_hitTarget.target != _hit.transform.root)
                    {
                        _hitTarget.Clear();
                        _hitTarget.target = _hit.transform.root;

                        if (_hitTarget.target != null)
                        {
                            _hitTarget.bc = BasicController.Get(_hit.transform.root);
                            if (_hitTarget.bc != null)
                            {
                                _hitTarget.player = CombatTool.playerCache.GetPlayer(_hitTarget.bc.ID);
                            }
                        }
                    }

                    if (_hitTarget != null)
                    {
                        if (_hitTarget.player == null || (!_hitTarget.player.god && !_hitTarget.player.isDead))
                        {
                            colorType = CrosshairColorType.Red;
                            if (_hitTarget.player != null)
                            {
                                // Guided weapons turn the crosshair red but report -1 instead of
                                // the owner id.
                                if (data.curForm.ui.subclass != (int)WponType.Guided)
                                {
                                    EventNotify.Broadcastmsg<int>(EventID.UI_COMBAT_FIRETARGERTPLAYER, _hitTarget.player.ownerID);
                                }
                                else
                                {
                                    EventNotify.Broadcastmsg<int>(EventID.UI_COMBAT_FIRETARGERTPLAYER, -1);
                                }
                            }
                            // Foot mode compares the hit distance with the live logic's range,
                            // using the same 0.001 scaling as above.
                            if (PhotonTool.lastRoomData.gameMode == "Foot" && CombatTool.firstFightCtrl != null)
                            {
                                if ((CombatTool.firstFightCtrl.currLogic.form.Primary.attr.range*0.001f < _hit.distance))
                                {
                                    colorType = CrosshairColorType.White;
                                }
                            }
                        }
                    }
                    // Called for every hit on the target layer, whether the crosshair is red or
                    // white.
                    PhotonTool.pvp.guide.OnKillBuleTarget(_hit.collider.gameObject, colorType);
                }
                //衣管发送准星状态...
                PhotonTool.pvp.guide.OnGetCrosshairColor(colorType);

                // Auto-fire applies only in the listed modes. Outside Sa, Gost and Foot, it needs
                // a Main or Secondary weapon whose logic type is not in the sniper, missile,
                // grenade, dragon or slingshot list. Those three modes enable it for any weapon.
                if (ProxyPlayer.Instance.AutoFire)
                {
                    //为玩家开启自动开枪
                    if (PhotonTool.lastRoomData.gameMode == "GAth" ||
                        PhotonTool.lastRoomData.gameMode == "Sa" ||
                        PhotonTool.IsInSingleMission() ||
                        PhotonTool.lastRoomData.gameMode == "Mpe" ||
                        PhotonTool.lastRoomData.gameMode == "Moba" ||
                        PhotonTool.lastRoomData.gameMode == "ArkNew" ||
                        PhotonTool.lastRoomData.gameMode == "Occ" ||
                        PhotonTool.lastRoomData.gameMode == "Gtrb" ||
                        PhotonTool.lastRoomData.gameMode == "Foot" ||
                        PhotonTool.lastRoomData.gameMode == "Gost")
                    {
                        // The previous frame's colour, read before this frame's value is stored at
                        // the end.
                        CrosshairColorType oldColor = Crosshair.colorType;
                        LogicType logicType = (LogicType)(ushort)data.curForm.Primary.perf.logictype;
                        WponSoft ws = (WponSoft)data.curForm.ui.weaponsoft;
                        bool bAutoFire = false;
                        if (logicType != LogicType.Snipe &&
                            logicType != LogicType.SuperSniper &&
                            logicType != LogicType.SniperCombo &&
                            logicType != LogicType.MissileGun &&
                            logicType != LogicType.SniperMirror &&
                            logicType != LogicType.GrenadeGun &&
                            logicType != LogicType.DragonGun &&
                            logicType != LogicType.SlingShot)
                        {
                            if(ws == WponSoft.Main || ws == WponSoft.Secondary)
                                bAutoFire = true;
                        }
                        if (PhotonTool.lastRoomData.gameMode == "Sa" ||
                            PhotonTool.lastRoomData.gameMode == "Gost")
                        {
                            bAutoFire = true;
                        }
                        else if (PhotonTool.lastRoomData.gameMode == "Foot")
                        {
                            bAutoFire = true;
                        }
                        if(bAutoFire)
                        {
                            // Fires true on every red frame, but false only on the frame the
                            // colour leaves red. For example, red, red, white, white sends true,
                            // true, false.
                            if (colorType == CrosshairColorType.Red)
                            {
                                EventNotify.Broadcastmsg<bool>(EventID.SYS_OPENAUTO_CALLBACK, colorType == CrosshairColorType.Red);
                            }
                            else if(oldColor != colorType)
                            {
                                EventNotify.Broadcastmsg<bool>(EventID.SYS_OPENAUTO_CALLBACK, colorType == CrosshairColorType.Red);
                            }
                        }
                    }
                }
            }

            //如果自己是死亡的
            Fighting.FightPlayerData player = CombatTool.playerCache.GetPlayer(PhotonNetwork.player.ID);

            // A dead local player always gets a white crosshair and a broadcast of -2, overriding
            // anything set above.
            if (player != null && player.isDead)
            {
                colorType = CrosshairColorType.White;
                EventNotify.Broadcastmsg<int>(EventID.UI_COMBAT_FIRETARGERTPLAYER, -2);
            }
            else if (colorType == CrosshairColorType.White)
            {
                EventNotify.Broadcastmsg<int>(EventID.UI_COMBAT_FIRETARGERTPLAYER, -1);
            }

            Crosshair.colorType = colorType;
        }

        /// <summary>
        /// Turns the auto-aim target rotation into angles relative to the controller's body and its
        /// touch rotation, then scales them by speed.
        /// </summary>
        protected void OnAimChangeQua(Quaternion targetQ, float speed)
        {
            if(CombatTool.first != null)
            {
                FightController controller = CombatTool.first as FightController;
                Quaternion q = Quaternion.Inverse(controller.self.rotation) * targetQ;
                controller.recoil.rotate.aimEuler = Vector3.zero;
                Vector3 aimEuler = q.eulerAngles - controller.recoil.rotate.touchQua.eulerAngles;
                Vector3 aimEuler2 = aimEuler;
                // Roll is discarded.
                aimEuler.z = 0;

                // Wraps the angle into -180..180 so the shorter turn is used. For example, 350
                // becomes -10 and -200 becomes 160.
                if (aimEuler.x > 180)
                {
                    aimEuler.x = aimEuler.x - 360;
                }
                else if (aimEuler.x < -180)
                {
                    aimEuler.x = 360 + aimEuler.x;
                }

                if (aimEuler.y > 180)
                {
                    aimEuler.y = aimEuler.y - 360;
                }
                else if (aimEuler.y < -180)
                {
                    aimEuler.y = 360 + aimEuler.y;
                }

                // For example, a -10 degree error with speed 0.2 gives -2 degrees for this call.
                aimEuler *= speed;
                controller.recoil.rotate.aimEuler = aimEuler;
            }
        }
    }
}
