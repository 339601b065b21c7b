/*
 * Loads, caches and dresses the third-person character and weapon models. LoadPerson shows the
 * model for the team's character and hides the one shown before. LoadWpon mounts the selected
 * weapon on the right hand, the left hand or both, and the material loaders then paint whatever
 * models those calls left current in _last. The person, wpon and wpon_L caches are keyed by model
 * path and reused on later loads, so a model is created once and afterwards only shown, hidden and
 * reparented. Material loaders and Apply read _last.person and _last.curWponM, so they must follow
 * the matching load call.
 */
using UnityEngine;
using Combat.Data;
using Combat.Enum;
using System;
using Fighting;
using Combat.SkinMgr.Model;
using Combat.Controller.AnimatorStateMachine;
using ExitGames.Client.Photon;

namespace Combat.SkinMgr
{
    public class CombatSkinThirdManager : CombatSkinBasic<MonoBehaviour>
    {
        /// <summary>
        /// A null last record is replaced with a fresh LastSkin so later calls can read _last; a
        /// null skin leaves _skin as it was.
        /// </summary>
        public CombatSkinThirdManager(LastSkin last, SkinData skin)
            : base()
        {
            Init();

            if (last == null)
            {
                last = new LastSkin();
            }

            _last = last;

            if (skin != null)
            {
                _skin = skin;
            }
        }

        /// <summary>
        /// 加载武器特效
        /// </summary>
        /// <param name="form"></param>
        public override void LoadWponFx(Equipform form)
        {
        }

        /// <summary>
        /// 加载人物
        /// </summary>
        /// <param name="team"></param>
        /// <returns></returns>
        public override MonoBehaviour LoadPerson(FightTeam team)
        {
            // Gates on the team saved by the previous load, not on the team argument, so this
            // returns null while that stored team is Empty.
            if (_last.team == FightTeam.Empty)
            {
                return null;
            }
            Character ch = GetCharacterData(team);
            if (ch == null)
            {
                return null;
            }
            string url = ch.modet;
            // Shifts the current character into preperson and records the new character and team
            // before any model is touched.
            _last.preperson = _last.person;
            _last.person = ch;
            _last.team = team;

            // Drops the animation callbacks of the model shown before, so its events no longer
            // reach earlier listeners.
            var lastPerson = GetPerson(_last.preperson.modet);
            if (lastPerson != null)
            {
                (lastPerson as CombatSkin).ClearAnimCallback();
            }
            // The previous model is hidden only when the character id changes; reloading the same
            // character keeps its model, which is then reactivated below.
            if (_last.preperson.id != _last.person.id)
            {
                InactivePerson(_last.preperson.modet);
            }

            //判断队伍人物是否已经实例化
            if (person.ContainsKey(_last.person.modet))
            {
                // A cached model is only reactivated, and keeps any head joint appended when it
                // was created.
                person[_last.person.modet].gameObject.SetActive(true);
            }
            else
            {
                //create
                GameObject go = LoadGameObject(_last.person.modet);
                // The loaded prefab must carry a CombatSkinPersonThird; the cache stores that
                // component, not the GameObject.
                CombatSkinPersonThird skin = go.GetComponent<CombatSkinPersonThird>();
                person.Add(_last.person.modet, skin);
                URL.ClearCloneTag(go);
                go.transform.parent = parent;//同等级下
                ExpandTools.Reset(go.transform);
                // In Bighead mode a new model gets an extra head object, parented to headJoint and
                // hidden, whose collider joins the hit joints. Cached models skip this branch, so
                // each model gets the head only once.
                if (PhotonTool.lastRoomData.gameMode == "Bighead")
                {
                    // Layer by team: TeamA gives 17, Empty gives 19, and any other team gives 18.
                    int layer = team == FightTeam.Empty ? 19 : (team == FightTeam.TeamA ? 17 : 18);
                    GameObject goh = LoadGameObject(_last.person.modet + "_head");
                    goh.layer = layer;
                    URL.ClearCloneTag(goh);
                    goh.transform.parent = skin.headJoint;//同等级下
                    ExpandTools.Reset(goh.transform);
                    // The head joint is flagged head with coefficient 4000, and is named after its
                    // collider's object so GetJointInfo can find it.
                    CombatSkinPersonThird.JointInfo ji = new CombatSkinPersonThird.JointInfo();
                    ji.col = goh.GetComponent<Collider>();
                    ji.name = ji.col.name;
                    ji.head = true;
                    ji.coefficient = 4000;
                    goh.SetActive(false);
                    CombatSkinPersonThird.JointInfo[] joints = skin.joints;
                    // Copies the joints into an array one longer and puts the head last; with 10
                    // joints the head lands at index 10. LoadPersonMaterial relies on that last
                    // slot.
                    CombatSkinPersonThird.JointInfo[] newJoints = new CombatSkinPersonThird.JointInfo[joints.Length + 1];
                    for (int i = 0; i < newJoints.Length; i++)
                    {
                        if (i < joints.Length)
                        {
                            newJoints[i] = joints[i];
                        }
                        else
                        {
                            newJoints[i] = ji;
                        }
                    }
                    skin.joints = newJoints;
                }
            }

            // Returns the cached component for the current character, whether just created or
            // reused.
            return person[_last.person.modet];
        }

        /// <summary>
        /// 第三人称机关
        /// </summary>
        /// <param name="form"></param>
        public override MonoBehaviour LoadWpon(Equipform form)
        {
            if (_last.team == FightTeam.Empty)
            {
                return null;
            }

            if (form == null)
            {
                Debug.LogError(string.Format("CombatSkinThirdManager LoadWpon [ Not Found EquipForm Data ]"));
                return null;
            }

            Equipui eui = EquipTool.GetEquipuiDataByID(form.uiid);
            if (eui == null)
            {
                return null;
            }

            // Hides both hands' copies of the weapon mounted so far, before the current weapon
            // record is replaced.
            InactiveWpon(_last.curWponM);
            InactiveWpon_L(_last.curWponM);

            // The new weapon becomes current before the empty picid check, so an empty slot still
            // clears the old weapon and then returns null.
            _last.curwpon = eui.picid;
            _last.curWponM = SkinTool.GetThirdWponURL(eui.thirdform);
            _last.lastWponID = form.id;

            if (eui.picid == string.Empty || eui.picid == "0")
            {
                return null;
            }

            // Subclass 17 also gets a second copy in the left hand; subclasses 18 and 19 put their
            // single model in the left hand instead of the right.
            bool leftEqiup = false;
            bool equipOnLeft = false;
            if (eui.subclass == 17)
            {//双枪模式
                leftEqiup = true;
            }

            if (eui.subclass == 19 ||
                eui.subclass == 18)
            {//重机枪和火箭在左侧载入
                equipOnLeft = true;
            }

            // On a cache hit the model is only reparented to the current character's joint and
            // shown, since the character may have changed since the model was created.
            if (wpon.ContainsKey(_last.curWponM))
            {
                MonoBehaviour goLast = wpon[_last.curWponM];
                CombatSkinPersonThird cspn = GetPerson(_last.person.modet) as CombatSkinPersonThird;
                if (equipOnLeft == false)
                {
                    //加载至关节点
                    cspn.AddWponJointR(goLast.gameObject);
                    goLast.gameObject.SetActive(true);

                    if (leftEqiup && wpon_L.ContainsKey(_last.curWponM))
                    {
                        //左手枪
                        MonoBehaviour goLast_L = wpon_L[_last.curWponM];
                        cspn.AddWponJointL(goLast_L.gameObject);
                        goLast_L.gameObject.SetActive(true);
                    }
                }
                else
                {
                    //加载至关节点 左手
                    MonoBehaviour goLast_L = wpon_L[_last.curWponM];
                    cspn.AddWponJointL(goLast_L.gameObject);
                    // Leaves the left-hand model at scale (-1,-1,-1), mirrored on every axis.
                    goLast_L.transform.localScale = Vector3.one;
                    goLast_L.transform.localScale = Vector3.one * -1;
                    goLast_L.gameObject.SetActive(true);
                }
                // For left-mounted weapons wpon and wpon_L hold the same component, so this also
                // returns the left-hand model.
                return wpon[_last.curWponM];
            }

            GameObject go = LoadGameObject(_last.curWponM);
            GameObject go_L = null;
            if (go != null)
            {
                // On a cache miss the right-hand model is cached first; a dual weapon then loads a
                // second instance from the same path for the left hand.
                wpon.Add(_last.curWponM, go.GetComponent<CombatSkinWponThird>());

                if (leftEqiup)
                {
                    //左手枪
                    go_L = LoadGameObject(_last.curWponM);
                }

                URL.ClearCloneTag(go);
                go.transform.parent = parent;//同等级下

                CombatSkinPersonThird person = GetPerson(_last.person.modet) as CombatSkinPersonThird;

                //根据武器加载特效脚本
                WeaponEffectBasic basic = go.GetComponent<WeaponEffectBasic>();
                // Only the form's first performance id drives the effect scripts; when its data is
                // missing, Init is skipped on every copy.
                Equipperformance performance = EquipTool.GetEquipperformanceDataByID(form.performanceid[0]);
                if (performance != null)
                {
                    basic.Init(WeaponSkinType.Third, performance);
                }

                // The right-hand path returns the right model; the left copy is registered and
                // mounted only when it loaded.
                if (equipOnLeft == false)
                {
                    person.AddWponJointR(go);
                    MonoBehaviour cs = wpon[_last.curWponM];
                    if (leftEqiup && go_L != null)
                    {
                        //左手枪
                        wpon_L.Add(_last.curWponM, go_L.GetComponent<CombatSkinWponThird>());
                        URL.ClearCloneTag(go_L);
                        go_L.transform.parent = parent;//同等级下
                        person.AddWponJointL(go_L);
                        MonoBehaviour cs_L = wpon_L[_last.curWponM];
                        //根据武器加载特效脚本
                        WeaponEffectBasic basic_L = go_L.GetComponent<WeaponEffectBasic>();
                        if (performance != null)
                        {
                            basic_L.Init(WeaponSkinType.Third, performance);
                        }
                    }
                    return cs;
                }
                else
                {
                    // Left-mounted weapons reuse the single model, and the same component goes
                    // into wpon_L under the same key. ChangePersonSkin later uses this to tell
                    // such weapons apart.
                    GameObject go_NULL = go;
                    if (go_NULL != null)
                    {
                        wpon_L.Add(_last.curWponM, go_NULL.GetComponent<CombatSkinWponThird>());
                        URL.ClearCloneTag(go_NULL);
                        go_NULL.transform.parent = parent;
                        person.AddWponJointL(go_NULL);//非手枪本体至于左手
                        go_NULL.transform.localScale = Vector3.one;
                        go_NULL.transform.localScale = Vector3.one * -1;
                        MonoBehaviour cs = wpon_L[_last.curWponM];
                        //根据武器加载特效脚本
                        WeaponEffectBasic basic_L = go_NULL.GetComponent<WeaponEffectBasic>();
                        if (performance != null)
                        {
                            basic_L.Init(WeaponSkinType.Third, performance);
                        }
                        return cs;
                    }
                }
            }
            // Reached when the weapon model failed to load.
            return null;
        }

        /// <summary>
        /// 加载人物材质球
        /// </summary>
        /// <param name="team"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public override Material LoadPersonMaterial(FightTeam team, string model)
        {
            if (_last.team == FightTeam.Empty)
            {
                return null;
            }
            // The model comes from _last.person, so this must follow LoadPerson.
            MonoBehaviour m = GetPerson(_last.person.modet);

            if (m != null)
            {
                CombatSkinPersonThird csp = m as CombatSkinPersonThird;
                if (csp != null)
                {
                    // ShaderManager builds the material from the current mt and the character's
                    // material parameter; the body renderer, the head renderer and, in Bighead
                    // mode, the extra head all share it.
                    csp.mt = ShaderManager.Inst.GetShaderByMaterailParam(csp.mt, _last.person.materialt);
                    csp.UsedSkinner(csp.mt);
                    if (csp.headSm != null)
                    {
                        csp.headSm.sharedMaterial = csp.mt;
                    }

                    //大头模式
                    if (PhotonTool.lastRoomData.gameMode == "Bighead")
                    {
                        // In Bighead mode the last joint is the head that LoadPerson appended, so
                        // its renderer gets the same material.
                        MeshRenderer mr = csp.joints[csp.joints.Length - 1].col.gameObject.GetComponent<MeshRenderer>();
                        if (mr != null)
                        {
                            mr.material = csp.mt;
                        }
                    }

                    // In Gost mode, TeamB models also get the colour of their Ghost component
                    // initialised.
                    if (PhotonTool.lastRoomData.gameMode == "Gost" && team == FightTeam.TeamB)
                    {
                        Ghost g = Ghost.Get(csp.gameObject);
                        g.InitColor();
                    }
                    return csp.mt;
                }
            }
            return null;
        }

        /// <summary>
        /// 加载武器材质
        /// </summary>
        /// <param name="form"></param>
        /// <param name="team"></param>
        /// <returns></returns>
        public override Material LoadWponMaterial(Equipform form, FightTeam team)
        {
            if (_last.team == FightTeam.Empty)
            {
                return null;
            }

            if (form == null)
            {
                Debug.LogError(string.Format("CombatSkinThirdManager LoadWpon [ Not Found EquipForm Data ]"));
                return null;
            }

            // A missing ui record, or a picid that is null, empty or "0", is logged and yields
            // null, matching the empty slot in LoadWpon.
            Equipui eui = EquipTool.GetEquipuiDataByID(form.uiid);
            if (eui == null || eui.picid == null ||
                eui.picid == string.Empty ||
                eui.picid == "0")
            {
                Debug.LogError(string.Format("Wpon ID [{0}] not Found for XML", form.id));
                return null;
            }
            // Works on the weapon that LoadWpon made current. The material name is
            // wpon_{thirdform}_{icon}; for example, thirdform 3 and icon 7 give wpon_3_7.
            MonoBehaviour m = GetWpon(_last.curWponM);
            if (m != null)
            {
                CombatSkinWponThird csw = m as CombatSkinWponThird;

                csw.mt = ShaderManager.Inst.GetShaderByMaterailParam(
                csw.mt,
                string.Format("wpon_{0}_{1}", eui.thirdform, eui.icon)); 

                csw.UsedSkinner();

                if (PhotonTool.lastRoomData.gameMode == "Gost" && team == FightTeam.TeamB)
                {
                    Ghost g = Ghost.Get(csw.gameObject);
                    g.InitColor();
                }

                // Dual weapons give their left copy the same material name and the same Ghost
                // handling.
                if (eui.subclass == 17)
                {
                    MonoBehaviour m_L = GetWpon_L(_last.curWponM);
                    if (m_L != null)
                    {
                        CombatSkinWponThird csw_L = m_L as CombatSkinWponThird;

                        csw_L.mt = ShaderManager.Inst.GetShaderByMaterailParam(
                            csw_L.mt,
                            string.Format("wpon_{0}_{1}", eui.thirdform, eui.icon));

                        csw_L.UsedSkinner();
                        if (PhotonTool.lastRoomData.gameMode == "Gost" && team == FightTeam.TeamB)
                        {
                            Ghost g_L = Ghost.Get(csw_L.gameObject);
                            g_L.InitColor();
                        }
                    }
                }

                //处理投掷武器
                if (IsThrowWpon(form.id))
                {
                    // For a throwable weapon, any BaseBullet component is removed from the
                    // displayed model.
                    BaseBullet bb = csw.GetComponent<BaseBullet>();
                    if (bb != null)
                    {
                        UnityEngine.Object.Destroy(bb);
                    }
                }

                return csw.mt;
            }
            return null;
        }

        /// <summary>
        /// 应用皮肤
        /// </summary>
        public override void Apply(EquipformType form)
        {
            // Does nothing unless the current character's model is in the cache.
            if (person == null || !person.ContainsKey(_last.person.modet))
            {
                return;
            }
            CombatSkinPersonThird csp = person[_last.person.modet] as CombatSkinPersonThird;
            // Only the first Apply on a model loads its animator controller and records a non-None
            // form type; later calls change nothing.
            if (csp.anim.runtimeAnimatorController == null)
            {
                csp.anim.runtimeAnimatorController = AssetCache.Inst.LoadAsset(AssetType.ANIMATORCONTROLLER, _last.person.anim) as RuntimeAnimatorController;
                if (form != EquipformType.None)
                {
                    _last.formType = form;
                }
            }
        }

        /// <summary>
        /// 卸载武器
        /// </summary>
        /// <param name="url"></param>
        public override void InactiveWpon(string url)
        {
            // Hides the cached model at url; an unknown url is ignored.
            MonoBehaviour m = GetWpon(url);
            if (m != null)
            {
                m.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 卸载武器 左手
        /// </summary>
        /// <param name="url"></param>
        public void InactiveWpon_L(string url)
        {
            MonoBehaviour m_L = GetWpon_L(url);
            if (m_L != null)
            {
                m_L.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 卸载人物
        /// </summary>
        /// <param name="url"></param>
        public override void InactivePerson(string url)
        {
            // Same as InactiveWpon, but looks the model up in the person cache.
            MonoBehaviour m = GetPerson(url);
            if (m != null)
            {
                m.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 天赋改变
        /// </summary>
        public override void ChangePersonSkin()
        {
            // Reparents every cached weapon, shown or hidden, to the current character's hand
            // joints; does nothing when that character has no model.
            MonoBehaviour mb = GetPerson(_last.person.modet);
            if (mb == null)
            {
                return;
            }
            CombatSkinPersonThird cspn = mb as CombatSkinPersonThird;
            // Every cached weapon is moved back to the joint of the hand it is held in.
            foreach (var item in wpon)
            {
                // An entry whose wpon and wpon_L values are the same component was mounted
                // left-only by LoadWpon, so it returns to the left joint, mirrored.
                if (wpon_L.ContainsKey(item.Key) && wpon_L[item.Key] == item.Value)
                {
                    cspn.AddWponJointL(item.Value.gameObject);
                    item.Value.transform.localScale = Vector3.one * -1;
                }
                else
                {
                    cspn.AddWponJointR(item.Value.gameObject);
                    // Dual weapons also move their separate left copy to the left joint.
                    if (wpon_L.ContainsKey(item.Key))
                    {
                        cspn.AddWponJointL(wpon_L[item.Key].gameObject);
                    }
                }
            }
        }
    }
}
