/*
 * Builds and swaps the first-person character and weapon models, reading and writing a LastSkin
 * record that is shared with the third-person manager. LoadPerson and LoadWpon record the new
 * selection and hide the models it replaces. They then reuse an instance cached in the person or
 * wpon dictionaries, or instantiate a new one under parent. LoadPersonMaterial and
 * LoadWponMaterial look those cached models up again to assign materials, and Apply sets the
 * animator controller and combines weapon and body. Calls must therefore run in order: person,
 * weapon, materials, Apply.
 */
using UnityEngine;
using Combat.Enum;
using Combat.SkinMgr.Model;
namespace Combat.SkinMgr
{
    public class CombatFirstSkinManager:CombatSkinBasic<MonoBehaviour>
    {
        
        /// <summary>
        /// The LastSkin passed in replaces the base class's default, so every manager given the
        /// same object reads and updates one shared selection record; a null skin leaves _skin
        /// null.
        /// </summary>
        public CombatFirstSkinManager(CombatSkinBasic<MonoBehaviour>.LastSkin last,Combat.Data.SkinData skin) 
        {
            // Init must run first because it creates the dictionaries that every lookup and load
            // below depends on.
            Init();
            _last = last;
            if(skin != null)
            {
                _skin = skin;
            }
        }
        /// <summary>
        /// 加载道具特效资源 
        /// </summary>
        /// <param name="form">道具详细数据（XML）</param>
        public override void LoadWponFx(Equipform form)
        {
            // The method acts only when a weapon is recorded and its first-person model is cached.
            // It then attaches an effect from a fixed resource path to the bone named by the first
            // effectorigin entry of the weapon's first performance record, and steps it once with
            // Next and a zero-time FixedUpdate.
            MonoBehaviour mono = null;
            if(_last.curwpon != null)
            {
               mono = GetWpon(_last.curWponM);
            }
            if(mono != null)
            {
                CombatSkinWpon skinwpon = mono as CombatSkinWpon;
                Equipperformance effect = EquipTool.GetEquipperformanceDataByID(form.performanceid[0]);
                GameObject obj = skinwpon.gameObject;
                Object p = Resources.Load("AssetBundles/Fx/Fight/huoqiang_mianjing_kaiqi");
                WeaponEffectItem item = new WeaponEffectItem(p,new Transform[]{obj.transform.FindChild("Root/Bones150/" + effect.effectorigin[0])},null);
                item.Next();
                item.FixedUpdate(0);
            }
        }

        /// <summary>
        /// 加载角色 模型
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        public override MonoBehaviour LoadPerson(FightTeam team)
        {
            // An Empty team returns before _last is touched, so the previous record stays intact.
            if(team == FightTeam.Empty)
            {
                return null;
            }
            Character characterData = GetCharacterData(team);
            if(characterData == null)
            {
                return null;
            }
            // The current character moves into preperson. The person getter never yields null, so
            // preperson is non-null from here on, even after LastSkin.Clear.
            _last.preperson = _last.person;
            _last.person = characterData;
            _last.team = team;
            string model = _last.person.modef;
            // Animation callbacks on the outgoing model are cleared whether or not that model is
            // hidden below.
            MonoBehaviour preMono = GetPerson(_last.preperson.modef);
            if(preMono != null)
            {
                (preMono as CombatSkin).ClearAnimCallback();
            }
            // Ids are compared, not model names, so choosing the same character again keeps its
            // body visible. When the ids differ, the old model is deactivated but stays cached.
            if(_last.preperson.id != _last.person.id)
            {
                InactivePerson(_last.preperson.modef);
            }
            // Instances are cached by first-person model name, so a repeated selection only
            // reactivates the existing object.
            if(person.ContainsKey(model))
            {
                person[model].gameObject.SetActive(true);
                return person[model];
            }
            // A new instance has its clone tag cleared, is parented under the root from
            // CombatSkinManager.SetRoot, is reset, and is cached by model name. A missing asset
            // returns null and caches nothing.
            GameObject obj = LoadGameObject(model);
            if(obj != null)
            {
                URL.ClearCloneTag(obj);
                obj.transform.parent = parent;
                ExpandTools.Reset(obj.transform);
                person.Add(model,obj.GetComponent<CombatSkinPerson>());
                return person[model];
            }
            return null;
        }
        /// <summary>
        /// 加载道具
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public override MonoBehaviour LoadWpon(Equipform form)
        {
            // LoadPerson must set a team first; until it does, no weapon is recorded.
            if(_last.team == FightTeam.Empty)
            {
                return null;
            }
            Equipui e = EquipTool.GetEquipuiDataByID(form.uiid);
            // The performance entry is read before the null check on e; a missing performance
            // record leaves no weapon animation recorded below.
            Equipperformance p = EquipTool.GetEquipperformanceDataByID(form.performanceid[0]);
            if(e == null)
            {
                return null;
            }
            // The record is updated before the empty-model check below. So a weapon with no model
            // still replaces the previous one in LastSkin and hides it.
            _last.preWpon = _last.curWponM;

            _last.curwpon = e.picid;
            _last.wponAnim = p != null ? p.animation : null;
            // curWponM is the model URL used as the cache key here and by GetCurWeapon,
            // InactiveWpon and Apply; curwpon keeps the raw picid.
            _last.curWponM = SkinTool.GetFirstWponURL(_last.curwpon);
            _last.lastWponID = form.id;
            if(_last.preWpon != _last.curWponM)
            {
                InactiveWpon(_last.preWpon);
            }
            // A picid that is empty or "0" means the weapon has no model. The record keeps it, but
            // nothing is shown or cached.
            if(e.picid == string.Empty || e.picid == "0")
            {
                return null;
            }
            // A cached weapon is reactivated. When a performance record exists, its effect
            // component is re-initialised for the First skin type and its bones are resynced.
            if(wpon.ContainsKey(_last.curWponM))
            {
                MonoBehaviour d = wpon[_last.curWponM];
                d.gameObject.SetActive(true);
                WeaponEffectBasic effect = d.gameObject.GetComponent<WeaponEffectBasic>();
                if( p !=null)
                {
                    effect.Init(WeaponSkinType.First,p,null);
                     effect.SyncBones();
                    
                }
                return d; 
            }
            // These are the same instantiate-and-cache steps as in LoadPerson, keyed by the weapon
            // model URL.
            var obj = LoadGameObject(_last.curWponM);
            if(obj != null)
            {
                URL.ClearCloneTag(obj);
                obj.transform.parent = parent;
                ExpandTools.Reset(obj.transform);
                wpon.Add(_last.curWponM,obj.GetComponent<CombatSkinWpon>());
                MonoBehaviour wponMono = wpon[_last.curWponM];
                WeaponEffectBasic effect = obj.GetComponent<WeaponEffectBasic>();
                if(p != null)
                {
                    effect.Init(WeaponSkinType.First,p,null); 
                    effect.SyncBones();
                }
                return wponMono;
            }
            return null;
        }
        /// <summary>
        /// 加载角色皮肤
        /// </summary>
        /// <param name="team"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public override Material LoadPersonMaterial(FightTeam team,string model)
        {
            if(_last.team == FightTeam.Empty)
            {
                return null;
            }
            
            // The material follows the recorded character's materialf value and needs that
            // character's model already cached, so LoadPerson has to run first.
            MonoBehaviour mono = GetPerson(_last.person.modef);
            if(mono != null)
            {
                CombatSkinPerson cp = mono as CombatSkinPerson;
                if(cp != null)
                {
                    // The returned material is stored back on the model before UsedSkinner
                    // receives it.
                    cp.mt = ShaderManager.Inst.GetShaderByMaterailParam(cp.mt,_last.person.materialf);
                    cp.UsedSkinner(cp.mt);
                    // When the last room's game mode is "Gost" and the team is TeamB, the model
                    // also gets Ghost.InitColor.
                    if(PhotonTool.lastRoomData.gameMode == "Gost"&& team == FightTeam.TeamB)
                    {
                        Ghost ghost = Ghost.Get(cp.gameObject);
                        ghost.InitColor();
                    }
                    return cp.mt;
                }
            }
            return null;
        }

        /// <summary>
        /// 加载武器皮肤
        /// </summary>
        /// <param name="form"></param>
        /// <param name="team"></param>
        /// <returns></returns>
        public override Material LoadWponMaterial(Equipform form,FightTeam team)
        {
            if(_last.team == FightTeam.Empty)
            {
                return null;
            }
            if(form == null)
            {
                Debug.LogError(string.Format("Not Found EquipForm Data"));
                return null;
            }
            Equipui e = EquipTool.GetEquipuiDataByID(form.uiid);
            if(e == null || e.picid == null|| e.picid == string.Empty || e.picid == "0")
            {
                Debug.LogError(string.Format("Wpon ID [{0}] not Found for XML",form.id));
                return null;
            }
            // The lookup yields null if the current weapon model was never loaded, so LoadWpon
            // must run before this.
            MonoBehaviour mono = GetWpon(_last.curWponM);
            if(mono != null)
            {
                CombatSkinWpon cp = mono as CombatSkinWpon;  
                if(cp != null)
                {
                    // The material name joins the UI record's thirdform and icon; for example,
                    // thirdform "x" and icon "7" give "wpon_x_7".
                    cp.mt = ShaderManager.Inst.GetShaderByMaterailParam(cp.mt,string.Format("wpon_{0}_{1}",e.thirdform,e.icon));
                    // UsedSkinner and the ghost colour run only when a material came back. The
                    // method returns whatever material is now on the model, which may be null.
                    if(cp.mt != null)
                    {
                        cp.UsedSkinner();
                        if(PhotonTool.lastRoomData.gameMode == "Gost"&& team == FightTeam.TeamB)
                        {
                            Ghost ghost = Ghost.Get(cp.gameObject);
                            ghost.InitColor();
                        }
                    }
                }
                return cp.mt;
            }
            return null;
        }

        /// <summary>
        /// 对游戏中角色进行赋
        /// </summary>
        /// <param name="form"></param>
        public override void Apply(EquipformType form)
        {
            if(_last.team == FightTeam.Empty)
            {
                return;
            }
            // Nothing is applied until the current character's first-person model is cached.
            if(_last.person.modef == null || _last.person.modef == string.Empty || !person.ContainsKey(_last.person.modef))
            {
                return;
            }
            MonoBehaviour pmono = person[_last.person.modef];
            MonoBehaviour wmono = null;
            // A weapon counts only when one is recorded and its model is cached. A weapon without
            // a model takes the body-only branch.
            if(_last.curwpon != null && wpon.ContainsKey(_last.curWponM))
            {
                wmono = wpon[_last.curWponM];
            }
            if(pmono != null)
            {
                if(wmono != null)
                {
                    CombatSkinPerson csp = (pmono as CombatSkinPerson);
                    // With a weapon, the body animates even when culled and uses the controller
                    // named by the weapon's performance animation. SkinTool.CombineFirstModel is
                    // then called on body and weapon, after which the weapon effect resyncs its
                    // bones.
                    csp.anim.cullingMode = AnimatorCullingMode.AlwaysAnimate;
                    csp.anim.runtimeAnimatorController = AssetCache.Inst.LoadAsset(AssetType.ANIMATORCONTROLLER, 
                                                                              _last.wponAnim) as RuntimeAnimatorController;
                    SkinTool.CombineFirstModel((pmono as CombatSkin),(wmono as CombatSkin));
                    WeaponEffectBasic t = wmono.gameObject.GetComponent<WeaponEffectBasic>();
                    t.SyncBones();
                }
                else
                {

                    // Without a weapon, two specific first-person models get a fixed controller
                    // name in place of wponAnim. Any other model keeps wponAnim as the last
                    // LoadWpon left it.
                    string modef = _last.person.modef;
                    if(modef.Equals("bio_f_2"))
                    {
                        _last.wponAnim = "bio_1";
                    }else if(modef.Equals("bio2_f_2"))
                    {
                        _last.wponAnim = "bio2_1";
                    }
                    (pmono as CombatSkinPerson).anim.runtimeAnimatorController = (AssetCache.Inst.LoadAsset(AssetType.ANIMATORCONTROLLER,_last.wponAnim) as RuntimeAnimatorController);
                    Debug.LogError((pmono as CombatSkinPerson).anim.runtimeAnimatorController);
                    Debug.LogError(_last.wponAnim);
                }
                // EquipformType.None, the default argument, keeps the previously recorded form
                // type.
                if(form != EquipformType.None)
                {
                    _last.formType = form;
                }

            }
        }
        /// <summary>
        /// 取消显示武器和皮肤
        /// </summary>
        /// <param name="url"></param>
        public override void InactiveWpon(string url)
        {
            if(url == null || url == string.Empty)
            {
                return;
            }
            // Undo runs before the model is hidden, and the instance stays cached so LoadWpon can
            // reactivate it.
            MonoBehaviour mono = GetWpon(url);
            if(mono != null)
            {
                (mono as CombatSkinWpon).Undo();
                mono.gameObject.SetActive(false);
            }
            
        }
        /// <summary>
        /// 取消显示角色
        /// </summary>
        /// <param name="url"></param>
        public override void InactivePerson(string url)
        {
            if(url == null || url == string.Empty)
            {
                return;
            }
            MonoBehaviour mono = GetPerson(url);
            if(mono != null)
            {
                mono.gameObject.SetActive(false);
            }
        }

        public override void ChangePersonSkin()
        {
            
        }

    }
}
