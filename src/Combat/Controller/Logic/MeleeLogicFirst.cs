#if UNITY_EDITOR
#define BRIDGE_NET
#endif
using Combat.Data;
using System;
using System.Collections.Generic;
using UnityEngine;
using static Combat.Data.CombatForm;
using Combat.Enum;
using static Pool;
using Combat.SkinMgr.Model;
using Type = System.Type;

namespace Combat.Controller.Logic
{
    /// <summary>
    /// 近战武器发射
    /// </summary>
    public class MeleeLogicFirst : SubmachineGunLogicFirst
    {
        protected Rect _atkArea;             //攻击区域
        protected bool _atkPause;            //攻击暂停
        protected Camera camera;
        protected int updateRateLock;
        List<int> hasAtkIds;
        bool _press;
        List<Vector2> screenPoints;
        GameObject m_goBladeLight = null;
        protected InternalEvent fireMode = InternalEvent.CTRL_ANIM_Fire;
        private bool _playSound = true;
        public MeleeLogicFirst()
        {
            _screen = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0);
        }

        protected CombatFormUnit _unit { get; set; }

        public override void Init(EventNotifyBase<ushort> notify, CombatFormUnit[] unit, Recoil recoil, LookParameter look, bool changeForm)
        {
            base.Init(notify, unit, recoil, look, changeForm);

            _atkArea = new Rect();
            camera = look.scenecamera;

            _unit = _units[0];

            _atkPause = true;
            hasAtkIds = new List<int>();
            screenPoints = new List<Vector2>();

            Equipballistic ball = cur.dyn.GetCurrentBallistic(_motorState);
            var x = (1 - ball.lateralbase) / 2;
            _atkArea.x = Screen.width * x;
            _atkArea.y = Screen.height * -0.5f;
            _atkArea.width = Screen.width * ball.lateralbase;
            _atkArea.height = Screen.height * 1.3f;

            _press = false;

            cur.dyn.InitPenetration();
        }

        public override void OnUpdate(CombatMotorState state)
        {
            CheckRange();
            if (_press) {
                if (subLogic != null) {
                    showing = false;
                    subLogic.Trigger();
                }
            }
            if (subLogic != null) {
                subLogic.Update();
            }
        }

        protected virtual void CheckRange()
        {
            if (_atkPause)
            {
                return;
            }
            updateRateLock++;
            if (updateRateLock % 2 == 0)
            {
                updateRateLock = 0;
                return;
            }
            List<BasicController> array = BasicController.allPlayer;

            Vector2 cameraPos = new Vector2(camera.transform.position.x, camera.transform.position.z);
            var range = cur.dyn.att.range * 0.001f;
            for (int i = 0, max = array.Count; i < max; i++)
            {
                BasicController bc = array[i];
              
                if (bc.ID == PhotonNetwork.player.ID || hasAtkIds.Contains(bc.ID))
                {
                    continue;
                }
                if (bc.isRaidMon)
                {
                     
                    Vector3 point = camera.transform.position + camera.transform.forward * range;
                    var root = bc.transform.Find("LookCamera/SkinRoot");
                    if (point.y >= root.transform.position.y)
                    {
                        Vector2 _p1 = new Vector2(point.x, point.z);
                        Vector2 _p2 = new Vector2(bc.transform.position.x, bc.transform.position.z);
                        if (Vector2.Distance(_p1, _p2) <= bc.GetRadius())
                        {
                            hasAtkIds.Add(bc.ID);
                             
                            var targetpoint = camera.WorldToScreenPoint(point);
                            screenPoints.Add(targetpoint);
                        }
                    }
                }
                else
                {

                    var ske = bc.notify.broadcastFun<MonoBehaviour>(CombatNotify.CLI_CX_GETSKIN);
                    
                    Vector3 upPoint = Vector3.zero;
                    Vector3 downPoint = Vector3.zero;
                    if (ske != null)
                    {
                        CombatSkinPersonThird skin = ske as CombatSkinPersonThird;
                        List<Transform> point = skin.aim.points;

                        

                        for (int j = 0; j < point.Count; j++)
                        {
                            if (point[j].name.Contains("Spine2"))
                            {
                                upPoint = camera.WorldToScreenPoint(point[j].position);
                            }
                            if (point[j].name.Contains("R Calf"))
                            {
                                downPoint = camera.WorldToScreenPoint(point[j].position);
                            }
                            if (upPoint != Vector3.zero && downPoint != Vector3.zero)
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        upPoint = camera.WorldToScreenPoint(bc.self.position + 1.4f * Vector3.up);
                    }
                    if(upPoint.z < 0.1f)
                    {
                        continue;
                    }
                    if (ContanierXY(upPoint) || ContanierXY(downPoint))
                    {
                        if (ContainerZ(bc))
                        {
                            hasAtkIds.Add(bc.ID);
                            screenPoints.Add(upPoint);
                        }
                    }
                   
                }
            }
            int bullLen = screenPoints.Count;
            if (bullLen > 0)
            {
                int pointLen = screenPoints.Count;
                for (int i = 0; i < pointLen; i++)
                {
                    int atkLayer = GetAtkLayer();
                    Ray ray = camera.ScreenPointToRay(new Vector2(screenPoints[i].x, Screen.height / 2));
                    if (Physics.Raycast(ray, out RaycastHit hitInfo, range, atkLayer))
                    {
                        Transform detectWith = hitInfo.transform;
                        Equipattribute att = cur.dyn.att;
                        int hitLayer = detectWith.gameObject.layer;
                        int selfLayer = _player.team == FightTeam.MonsterTeam ? CombatLayerMask.PLAYER_NOATTACK : _player.team == FightTeam.TeamA ? CombatLayerMask.PlAYER_SELF_A_NOATTACK : CombatLayerMask.PlAYER_SELF_B_NOATTACK;

                        MonoBehaviour ske = _notify.broadcastFun<MonoBehaviour>(CombatNotify.CLI_CX_GETSKIN);
                        Transform firePos = ((CombatSkin)ske).firePoint;
                        object[] objs = new object[] { cur.formID, hitInfo.point, firePos == null ? _look.scenecamera.transform.position : firePos.position, null, hitLayer, PrefabType.None, "bullet1", hitInfo.transform != null ? hitInfo.transform.root.gameObject.tag : string.Empty };
                        if (hitLayer != selfLayer|| hitLayer == CombatLayerMask.PLAYER_NOATTACK)//判断是不是自己
                        {
                            if (_playSound)
                            {
                                _playSound = false;
                                _notify.broadcast(CombatNotify.CLI_CX_AUDIO_CHANGESOUND, primary.perf.firemanSound, -1);//播放开枪音效
                            }
                            
                            _notify.broadcast(CombatNotify.CLI_CX_BULLET_CREAT, hitInfo, cur);
                        }
                        if (_notify != null)
                        {
                            _notify.broadcast(CombatNotify.CLI_CX_NETWORK_FIREWEAPON, objs);
                        }
                        _notify.broadcast(CombatNotify.CLI_CX_BULLET_IMPACT, hitInfo, cur);
                    }
                }
            }
            else 
            {
                Ray ray = camera.ScreenPointToRay(new Vector2(Screen.width/2, Screen.height / 2));
                
                if (!hasAtkIds.Contains(-100) && Physics.Raycast(ray, out RaycastHit hitInfo, range,  CombatLayerMask.PLAYER_MOVE))
                {
                    _notify.broadcast(CombatNotify.CLI_CX_BULLET_IMPACT, hitInfo, cur);
                    hasAtkIds.Add(-100);
                }
            }
            screenPoints.Clear();
        }

        public void ChangeFireMode()
        {
            if (fireMode == InternalEvent.CTRL_ANIM_Fire)
            {
                fireMode = InternalEvent.CTRL_ANIM_Fire2;
            }
            else if(fireMode == InternalEvent.CTRL_ANIM_Fire2)
            {
                fireMode = InternalEvent.CTRL_ANIM_Fire;
            }

        }

        /// <summary>
        /// 拿
        /// </summary>
        protected override void TakIn()
        {
            showing = false;
            _taking = true;
            Deploy();
            _notify.broadcast(CombatNotify.CLI_CX_AUDIO_CHANGESOUND, cur.perf.takeinSound, 0);
            _notify.broadcast((ushort)119, 0);
        }

        public override bool OnWaitFire(CombatFormUnit unit)
        {
            if (cur == null)
            {
                return true;
            }
            float now = Time.realtimeSinceStartup;
            float rate = unit.dyn.att.fspeed * 0.001f;
            if (now < _nextFireTime)
            {
                return true;
            }
            _nextFireTime = now + rate;
            return false;
        }
        protected override void Fire(bool press)
        {
            if (cur == null || reloading || _taking || pause)
            {
                return;
            }
            _playSound = true;
            if (!OnWaitFire(cur))
            {
                showing = false;
                hasAtkIds.Clear();
                _notify.broadcast((ushort)fireMode, cur.attr.fspeed);
                if (_playSound)
                {
                    _notify.broadcast(CombatNotify.CLI_CX_AUDIO_CHANGESOUND, primary.perf.fireSound, -1);//播放开枪音效
                }
                OnFireStart();
            }
        }

        protected override void Fire2(bool press)
        {
            if (cur == null || reloading || _taking)
            {
                return;
            }
            _press = press;
        }

        public override AnimState OnAnimationClipPlayEnded(AnimState state)
        {
            switch (state)
            {
                case AnimState.Fire1Loop0:
                case AnimState.Fire1Loop1:
                case AnimState.Fire1Loop2:
                    _atkPause = true;
                    break;
                case AnimState.Fire1In:
                    _atkPause = false;
                    break;
                case AnimState.Fire2Loop0:
                    _atkPause = true;
                    break;
                case AnimState.TakeIn:
                    _taking = false;
                    break;
                case AnimState.Show:
                    showing = false;
                    break;
                case AnimState.Form1:
                    EquipformType formType = EquipTool.GetNextFormType(cur.formType);
                    Equipcontainer data = VirtualData.Inst.con.GetDataByID(cur.wponID);
                    subLogic.Doing = false;
                    _notify.broadcast(CombatNotify.CLI_CX_MSGFORM, data, formType);
                    EventNotify.Broadcastmsg(INotifyPProtoc.MSG_DYNAMIC_BULLET);
                    break;
            }
            if (sub != null)
            {
                subLogic.OnAnimationClipPlayEnded(state);
            }
            return state;
        }

        public override void OnFireStart()
        {
            if (cur == null)
            {
                return;
            }
            Equipattribute att = cur.attr;
            Vector3 pos2d = _screen;
            Vector3 dir = Vector3.zero;

            _notify.broadcast(CombatNotify.CLI_CX_NETWORK_SYNCMOTOR, new object[] { (byte)MotionSyncType.Action, (byte)StateSignType.LeftHitting });
        }

        private void PlayFireEffect()
        {
            if (!NeedFireEffect())
            {
                return;
            }
            MonoBehaviour ske = _notify.broadcastFun<MonoBehaviour>(CombatNotify.CLI_CX_GETSKIN);
            Transform firePos = ((CombatSkin)ske).firePoint;
            Vector3 pos = firePos.position;
            Quaternion quat = firePos.rotation;
            if (m_goBladeLight == null)
            {
                m_goBladeLight = UnityEngine.Object.Instantiate(Resources.Load(GetFireEffect()), pos, quat) as GameObject;
            }
            m_goBladeLight.transform.position = pos;
            m_goBladeLight.transform.rotation = quat;

            ParticleSystem particle = GTool.GetComponentInChildByPath<ParticleSystem>(m_goBladeLight, "root/saws1_daoguang1");

            particle.Play();
        }

        private bool NeedFireEffect()
        {
            FightRunData weaponItem = CombatTool.firstCache.curWeaponItem;
            if (weaponItem.curForm.form.id == 20109011)
            {
                return true;
            }
            return false;
        }

        private string GetFireEffect()
        {

            FightRunData weaponItem = CombatTool.firstCache.curWeaponItem;
            if (weaponItem.curForm.form.id == 20109011)
            {
                return "Prefabs/effect/saws1_dg";
            }
            return string.Empty;
        }
        protected bool ContanierXY(Vector3 vector)
        {
            if (_atkArea.x <= vector.x && vector.x <= _atkArea.xMax && _atkArea.y <= vector.y && vector.y <= _atkArea.yMax)
                return true;
            return false;
        }

        protected bool ContainerZ(BasicController bc)
        {
            Vector3 targetPos = bc.transform.position;
            Vector3 lookXZ = camera.transform.rotation * Vector3.forward;
            lookXZ = new Vector3(lookXZ.x, 0, lookXZ.z);
            Vector3 applyPos = new Vector3(camera.transform.position.x, camera.transform.position.y, camera.transform.position.z);
            targetPos = new Vector3(targetPos.x, 0, targetPos.z);
            Vector3 distance = Vector3.Project(applyPos - targetPos, lookXZ);
           
            var range = cur.dyn.att.range * 0.001f;
            if (range > distance.magnitude)
                return true;
            return false;
        }
    }
}
