/*
 * Coordinates the first- and third-person skin managers, giving both the same SkinData and
 * LastSkin so a selection made in one view can be rebuilt in the other. Init creates the managers
 * and registers notify events. SetRoot must then supply the parent transforms and the controller
 * that runs coroutines. Loading goes through ShortLoad, ShortLoadFirst or ShortLoadThird.
 * ChangeCtrlMode hides the old view's models and reloads the new view from the LastSkin record.
 * Other systems reach the current models and the hide and leg toggles through the registered
 * events.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat.Data;
using Combat.Enum;
using Combat.Controller;
using Combat.SkinMgr.Model;

namespace Combat.SkinMgr
{
    public class CombatSkinManager:BasicCombatManager<
        CombatSkinBasic<MonoBehaviour>,CombatSkinBasic<MonoBehaviour>>
    {
        private bool _pause;
        public override bool pause
        {
            get{ return _pause;}
            set{ _pause = value;}
        }
        private BasicController _bc;
        private Combat.Data.SkinData _skinData;
        /// <summary>
        /// Shared with both view managers, so whichever view loaded last decides what ToFirstMode
        /// and ToThirdMode rebuild.
        /// </summary>
        private CombatSkinBasic<MonoBehaviour>.LastSkin _lastSkin;
        private CombatSkinBasic<MonoBehaviour> _first,_third;

        public CtrlMode mode
        {
            set
            {
                _ctrlMode = value;
                Debug.LogError("CtrlMode->" + value);
            }
            get
            {
                return _ctrlMode;
            }
        }
         
        public CombatSkinBasic<MonoBehaviour>.LastSkin lastSkin
        {
            get{return _lastSkin;}
        }
        public Combat.Data.SkinData skinData
        {
            get{return _skinData;}
        }

        public CombatSkinBasic<MonoBehaviour> third
        {
            get{return _third;}
        }
        public CombatSkinBasic<MonoBehaviour> first
        {
            get{return _first;}
        }

        public override void Init(EventNotifyBase<ushort> notify,Callback<CombatSkinBasic<MonoBehaviour>,CombatSkinBasic<MonoBehaviour>> callback,CtrlMode mode)
        {
            base.Init(notify,callback,mode);
            // Existing SkinData and LastSkin survive a repeated Init, so the shared record is
            // kept.
            if(_skinData == null)
            {
                _skinData = new Combat.Data.SkinData();
            }
            if(_lastSkin == null)
            {
                //设置最后皮肤值
                _lastSkin = new CombatSkinBasic<MonoBehaviour>.LastSkin();
            }
            // Without a callback, both managers are built around the shared record. With one, the
            // callback receives the current _first and _third, which are null unless an earlier
            // Init created them.
            if(callback == null)
            {
                _third = new CombatSkinThirdManager(_lastSkin,_skinData);
                _first = new CombatFirstSkinManager(_lastSkin,_skinData);
            }else
            {
                callback(_first,_third);
            }
            // Events 140, 114, 21 and 24 are registered here and released in Clear.
            _notify.add<bool,bool>(140,InactiveAllSkin);
            _notify.add<bool>(114,KickLeg);
            _notify.addFun<MonoBehaviour>(21,GetCurPerson);
            _notify.addFun<MonoBehaviour>(24,GetCurWeapon);
        }

        public override void Clear()
        {
            base.Clear();
            _notify.release<bool,bool>(140,InactiveAllSkin);
            _notify.release<bool>(114,KickLeg);
            _notify.releaseFun<MonoBehaviour>(21,GetCurPerson);
            _notify.releaseFun<MonoBehaviour>(24,GetCurWeapon);
        }

        /// <summary>
        /// 将skinManager 的节点绑定到指定节点上
        /// </summary>
        /// <param name="firstRoot"></param>
        /// <param name="thirdRoot"></param>
        public void SetRoot(Transform firstRoot,Transform thirdRoot,BasicController bc)
        {
           // Must run before any load: the managers parent new models under these roots, and
           // ShortLoadFirst starts its coroutine on bc.
           _third.parent = thirdRoot;
           _first.parent = firstRoot;
           _bc = bc;
        }

        /// <summary>
        /// 返回一次设置皮肤
        /// </summary>
        /// <param name="skinData"></param>
        /// <returns></returns>
        public Combat.Data.SkinData SetSkin(Combat.Data.SkinData skinData)
        {
            // A null argument is replaced with an empty SkinData, which is returned so the caller
            // sees the instance now in use.
            if(skinData == null)
            {
                skinData = new Combat.Data.SkinData();
            }
            _skinData = skinData;
            _third.SetSkin(skinData);
            _first.SetSkin(skinData);
            return skinData;
        }
        public void ChangePersonSkin()
        {
            _first.ChangePersonSkin();
            _third.ChangePersonSkin();
        }
        //加载皮肤简化方法
        public void ShortLoad(int skinID,FightTeam team, CtrlMode mode = CtrlMode.None)
        {
            // CtrlMode.None means the current mode is used; if that is neither First nor Third,
            // nothing loads.
            if(mode == CtrlMode.None)
            {
                mode = this.mode;
            }
            if(mode == CtrlMode.First)
            {
                // One view is loaded, then the other view's models are hidden, using names taken
                // from the record that load just updated.
                ShortLoadFirst(skinID,team,EquipformType.Form1,null);
                // Both views hide the weapon by its model name, curWponM, as the overload below does.
                _third.InactiveWpon(lastSkin.curWponM);
                _third.InactivePerson(lastSkin.person.modet);
            }else if(mode == CtrlMode.Third)
            {
                ShortLoadThird(skinID,team,EquipformType.Form1,null);
                _first.InactiveWpon(lastSkin.curWponM);
                _first.InactivePerson(lastSkin.person.modef);
            }
        }
        public void ShortLoad(int skinID,FightTeam team,Combat.Data.FightRunData data,CtrlMode mode = CtrlMode.None)
        {
            if(mode == CtrlMode.None)
            {
                mode = this.mode;
            }
            if(mode == CtrlMode.First)
            {
                // Form type and equipment come from the run data, so data and data.curForm must be
                // non-null.
                ShortLoadFirst(skinID,team,data.formType,data.curForm.form);
                _third.InactiveWpon(lastSkin.curWponM);
                _third.InactivePerson(lastSkin.person.modet);
            }else if(mode == CtrlMode.Third)
            {
                ShortLoadThird(skinID,team,data.formType,data.curForm.form);
                _first.InactiveWpon(lastSkin.curWponM);
                _first.InactivePerson(lastSkin.person.modef);
            }
        }
        //加载第一人称皮肤
        public CombatSkinBasic<MonoBehaviour> ShortLoadFirst(int skinID,FightTeam team,EquipformType formType,Equipform form)
        {
             // Person loads before weapon because LoadWpon needs the team that LoadPerson records.
             // Materials follow because they look up the cached models.
             _first.LoadPerson(team);
             if(form != null )
             {
                 _first.LoadWpon(form);
             }
             _first.LoadPersonMaterial(team,null);
            if(form != null )
            {
                _first.LoadWponMaterial(form,team);
            }
            MonoBehaviour pmono = first.GetPerson(_lastSkin.person.modef);
            MonoBehaviour wmono = null;
            if(_lastSkin.curwpon != null)
            {
                wmono = first.GetWpon(_lastSkin.curWponM);
            }
            // StartCoroutine runs wait up to its first yield at once, so the animator is already
            // disabled while Apply below swaps its controller.
            if(pmono!= null)
            {
               Animator ani = (pmono as CombatSkinPerson).anim;
               _bc.StartCoroutine(wait(ani));
            }
            _first.Apply(formType);
            // Event 138 announces the form type after Apply.
            _notify.broadcast<EquipformType>(138,formType);
            return _first;
        }
        //加载第三人称皮肤
        public CombatSkinBasic<MonoBehaviour> ShortLoadThird(int skinID,FightTeam team,EquipformType formType,Equipform form)
        {
            _third.LoadPerson(team);
            if(form != null )
            {
                _third.LoadWpon(form);
            }
            _third.LoadPersonMaterial(team,null);
            if(form != null )
            {
                _third.LoadWponMaterial(form,team);
            }
              _third.Apply(formType);
            return _third;
        }

        /// <summary>
        /// 加入, 使用lastSkin中记录信息， 跳转到第一人称
        /// </summary>
        public MonoBehaviour ToFirstMode()
        {
            if(_third != null)
            {
                _third.InactiveWpon(lastSkin.curWponM);
                _third.InactivePerson(lastSkin.person.modet);
            }
            return LoadFirstWponAndPerson();
        }
        /// <summary>
        /// 加入, 使用lastSkin中记录信息， 跳转第三人称
        /// </summary>
        public MonoBehaviour ToThirdMode()
        {
            if(_first != null)
            {
                _first.InactiveWpon(lastSkin.curWponM);
                _first.InactivePerson(lastSkin.person.modef);
            }
            return LoadThirdWponAndPerson();
        }
        /// <summary>
        /// 从lastSkin中获取数据，配置出第一人称皮肤
        /// </summary>
        public MonoBehaviour LoadFirstWponAndPerson()
        {
            // The weapon is looked up from lastWponID; when that lookup returns null, only the
            // person is rebuilt.
            Equipform  form = EquipTool.GetEquipformDataByID(lastSkin.lastWponID);
            if(_first != null)
            {
                _first.LoadPerson(lastSkin.team);
                if(form != null)
                {
                    _first.LoadWpon(form);
                }

                _first.LoadPersonMaterial(lastSkin.team,lastSkin.person.materialf);
                if(form != null)
                {
                    _first.LoadWponMaterial(form,lastSkin.team);
                }
                _first.Apply(_lastSkin.formType);
                // Positions are reset to zero, undoing any KickLeg offset. GetCurPerson follows
                // the current mode, so this expects mode to be First already.
                MonoBehaviour pmono = GetCurPerson();
                if(pmono != null)
                {
                    pmono.transform.localPosition = Vector3.zero;
                }
                MonoBehaviour wmono = GetCurWeapon();
                if(wmono != null)
                {
                    wmono.transform.localPosition = Vector3.zero;
                }
                return _first.GetPerson(lastSkin.person.modef);
            }
            return null;
        }
        public MonoBehaviour LoadThirdWponAndPerson()
        {
            if(_third != null)
            {
                Equipform form = EquipTool.GetEquipformDataByID(lastSkin.lastWponID);
                _third.LoadPerson(lastSkin.team);
                if(form != null)
                {
                    _third.LoadWpon(form);
                }
                // The third view takes the recorded materialt value and returns the model named by
                // modet.
                _third.LoadPersonMaterial(lastSkin.team,lastSkin.person.materialt);
                if(form != null)
                {
                    _third.LoadWponMaterial(form,lastSkin.team);
                }
                _third.Apply(_lastSkin.formType);
                return _third.GetPerson(lastSkin.person.modet);
            }
            return null;
        }

        /// <summary>
        /// 获取当前角色记录.
        /// </summary>
        /// <returns></returns>
        public MonoBehaviour GetCurPerson()
        {
            // Only First and Third map to a view; any other mode yields null. Each view looks its
            // body up by its own model name, modef or modet.
            if(mode == CtrlMode.First)
            {
                return _first.GetPerson(lastSkin.person.modef);
            }else if(mode == CtrlMode.Third)
            {
                return _third.GetPerson(lastSkin.person.modet);
            }

            return null;
        }
        /// <summary>
        /// 获取当前道具记录.
        /// </summary>
        /// <returns></returns>
        public MonoBehaviour GetCurWeapon()
        {
            if(mode == CtrlMode.First)
            {
                // Both views key weapons by the same curWponM URL.
                return _first.GetWpon(lastSkin.curWponM);
            }else if(mode == CtrlMode.Third)
            {
                return _third.GetWpon(lastSkin.curWponM);
            }
            return null;
        }
        /// <summary>
        /// 隐藏当前角色和道具
        /// </summary>
        /// <param name="inactivePerson"></param>
        /// <param name="inactiveWpon"></param>
        public void InactiveAllSkin(bool inactivePerson,bool inactiveWpon)
        {
             
            if(_first != null)
            {
                // In the first-person view, the current models are also moved back to their local
                // origin, undoing a KickLeg offset; the third-person view is only hidden.
                if(inactivePerson)
                {
                    _first.InactivePerson(lastSkin.person.modef);
                }
                if(inactiveWpon)
                {
                    _first.InactiveWpon(lastSkin.curWponM);
                }
                MonoBehaviour pmono = GetCurPerson();
                if(pmono != null)
                {
                    pmono.transform.localPosition = Vector3.zero;
                }
                MonoBehaviour wmono = GetCurWeapon();
                if(wmono != null)
                {
                    wmono.transform.localPosition = Vector3.zero;
                }
            }
            if(_third != null)
            {
                if(inactivePerson)
                {
                    _third.InactivePerson(lastSkin.person.modet);
                }
                if(inactiveWpon)
                {
                    _third.InactiveWpon(lastSkin.curWponM);
                }
            }
            
        }

        /// <summary>
        /// 显示或者关闭下身
        /// </summary>
        /// <param name="isshow"></param>
        public void KickLeg(bool isshow)
        {
            if(_first != null)
            {
                Vector3 pos = Vector3.zero;
                // true shifts the current first-person body and weapon 1000 units along local x
                // and pauses the first controller's move and look managers. false puts them back
                // at the origin and resumes both.
                if(isshow)
                {
                    pos = new Vector3(1000f,0,0);
                }
                (CombatTool.first as FightController).moveMgr.pause = isshow;
                (CombatTool.first as FightController).lookMgr.pause = isshow;
                MonoBehaviour pmono = GetCurPerson();
                if(pmono != null)
                {
                    pmono.transform.localPosition = pos;
                }
                MonoBehaviour wmono = GetCurWeapon();
                if(wmono != null)
                {
                    wmono.transform.localPosition = pos;
                }
            }
        }

        /// <summary>
        /// override base mtd
        /// </summary>
        public override void ChangeCtrlMode(CtrlMode mode)
        {
            // The base call runs first so this.mode already holds the new mode. Modes other than
            // First and Third only change the mode.
            base.ChangeCtrlMode(mode);
            if(this.mode == CtrlMode.First)
            {
                ToFirstMode();
            }else if(this.mode == CtrlMode.Third)
            {
                ToThirdMode();
            }
        }
        System.Collections.IEnumerator wait(Animator anim)
        {
            // The animator stays disabled for one physics step before it is re-enabled and
            // broadcast on event 130.
            anim.enabled = false;
            yield return new WaitForFixedUpdate();
            anim.enabled = true;
            _notify.broadcast<Animator>(130,anim);
        }
    }
}
