/*
 * Loads, caches and shows a player's body and weapon models, building asset URLs from the skin id,
 * the team and whether the player is local. Initialize fills urls and skinid. LoadRoleSkin or
 * ShowRole builds a third-person body and attaches every cached weapon to its FightJointManager.
 * ShowWeapon and LoadOneWeapon instantiate weapons into mWpon, keyed by URL. On a local skin,
 * ShowWeapon makes curRole point at the shown weapon. CheckSkinAtt maps a skin record to a
 * Character, and Clear destroys what was created.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fighting
{
    [Serializable]
    public class FightSkinManager : Interface.Fight.IFightSkinManager, Interface.IClear, Interface.IInit
    {
        [Serializable]
        public class SkinUrl
        {
            public int role;

            /// <remarks>
            /// 队伍，皮肤级别的队伍划分（非程序队伍）
            /// </remarks>
            public FightTeam team;
            public List<string> wpon = new List<string>();
        }

        /// <summary>
        /// mRoles backs curRole and holds either a body model or, on a local skin, the shown
        /// weapon. mThrid keeps a local player's third-person body so it can be hidden later.
        /// </summary>
        GameObject mRoles, mThrid;

        /// <summary>
        /// Bodies are keyed by Character.modet and weapons by asset URL, and each key is
        /// instantiated once.
        /// </summary>
        Dictionary<string, GameObject> role = new Dictionary<string, GameObject>();
        Dictionary<string, GameObject> mWpon = new Dictionary<string, GameObject>();

        public SkinUrl urls = new SkinUrl();

        //武器联动组件
        private FightJointManager joinManager;
        private Transform parent;
        //皮肤始终从游戏参战人物信息去取
        private Character curCharacter;

        private string curWeaponURL;
        private ThirdGunFire thirdGunFire;

        public FightSkinManager(UnityEngine.Transform parent, bool isMine = false)
        {
            this.parent = parent;

        }

        public int skinid { get; set; }
        //人类皮肤
        public int skidIdHuman { get; set; }

        /// <summary>
        /// Control Character设置
        /// </summary>
        /// <value>The skin identifier bio.</value>
        /// <remarks>
        /// 改角色模型需要添加模型id字段,如果为0代表不是生化，正常流程
        /// </remarks>
        public int skinIdBio { get; set; }

        public bool isMine { get; set; }

        public Character _CurCharacter
        {
            get
            {
                return curCharacter;
            }
            set
            {
                curCharacter = value;
            }
        }

        /// <summary>
        /// 当前角色
        /// </summary>
        public GameObject curRole
        {
            get
            {
                return mRoles;
            }
        }
        public Dictionary<string, GameObject> Wpon
        {
            get
            {
                return mWpon;
            }

        }

        /// <summary>
        /// 当前右手武器gameobject名
        /// </summary>
        public string CurWeaponURL
        {
            get
            {
                return curWeaponURL;
            }

            set
            {
                curWeaponURL = value;
            }

        }

        public ThirdGunFire ThirdGunFire
        {
            get
            {
                return thirdGunFire;
            }

            set
            {
                thirdGunFire = value;
            }

        }
        public void Initialize(params object[] data)
        {
            // Expected data: [0] the local flag as a bool, [1] the skin id as an int, [2] weapon
            // names as a string[], and [3] a boxed byte that is cast to FightTeam. Unboxing a
            // value of any other type throws InvalidCastException. Null or empty data leaves
            // everything unchanged.
            if (data == null || data.Length == 0)
            {
                return;
            }

            isMine = (bool)data[0];
            urls.role = (int)data[1];
            //role
            skinid = (int)data[1];

            string[] wpons = (string[])data[2];
            urls.team = (FightTeam)((byte)data[3]);

            for (int i = wpons.Length - 1; i > 0; i--)
            {
                urls.wpon.Add(wpons[i]);
            }
        }

        public void LoadOwnerWeaponSkins()
        {
            // count is read before the loop. LoadOneWeapon may append the built URL to urls.wpon,
            // and entries added that way are not visited by this loop.
            int count = urls.wpon.Count;
            FightTeam team = urls.team;
            for (int i = 0; i < count; i++)
            {
                string name = urls.wpon[i];

                Character c = CheckSkinAtt(skinid, team);
                string _url = URL._wpon(name, c, isMine);

                LoadOneWeapon(_url);
            }
        }

        public UnityEngine.Object LoadRoleSkin()
        {
            Character c = CheckSkinAtt(skinid, urls.team);
            return LoadRoleSkin(c, isMine);
        }

        UnityEngine.Object LoadRoleSkin(Character data, bool isMine)
        {
            // Only the third-person branch builds a body. With isMine true, it just hides an
            // earlier third-person body and returns the current joint manager, which is null if no
            // body has been built yet.
            if (!isMine)
            {
                string modet = data.modet;

                // The active body is hidden when switching to a different or not-yet-cached model.
                if (!role.ContainsKey(modet) || mRoles != role[modet])
                {
                    if (mRoles != null)
                        mRoles.SetActive(false);
                }

                if (!role.ContainsKey(modet))
                {
                    Debug.Log(modet);
                    mRoles = ResroucesLoad(modet);
                    URL.ClearCloneTag(mRoles);
                    mRoles.transform.parent = parent;

                    Animator anim = mRoles.GetComponent<Animator>();

                    // A new body gets its animator controller from AssetCache through data.anim.
                    // It is parented and reset without scale before being cached.
                    anim.runtimeAnimatorController = (RuntimeAnimatorController)AssetCache.Inst.LoadAsset(AssetType.ANIMATORCONTROLLER, data.anim);

                    mRoles.transform.ResetWithoutScale();

                    role.Add(modet, mRoles);
                }
                mRoles = role[modet];

                mRoles.SetActive(true);

                // This branch runs only with isMine false, so the test holds for a local player's
                // third-person body: that body is kept in mThrid and loses its AimingObjects
                // component.
                if (this.isMine != isMine)
                {
                    mThrid = mRoles;
                    UnityEngine.Object.Destroy(mThrid.GetComponent<AimingObjects>());
                }
                if (mRoles != null)
                {
                    // Every cached weapon is attached to the body's joints and the team is passed
                    // on, so weapons loaded before the body follow it.
                    joinManager = curRole.GetComponent<FightJointManager>();
                    foreach (GameObject go in Wpon.Values)
                    {
                        joinManager.AddWeapon(go);
                        go.transform.ResetWithoutScale();
                    }
                    joinManager.SetTeam(urls.team);
                }
            }
            else
            {
                if (mThrid != null)
                {
                    mThrid.SetActive(false);
                }
            }
            return joinManager;
        }

        public void ShowWeapon(string wponName, FightTeam team, int icon)
        {
            if (wponName == null)
            {
                HideNotUseWpon(string.Empty);
                return;
            }
            urls.team = team;

            Character c = CheckSkinAtt(skinid, urls.team);
            string wponURL = null;
            // Third-person explosives use the icon-specific explosives URL; everything else uses
            // the skin-dependent weapon URL.
            if (!isMine && wponName.IndexOf("explosives") >= 0)
            {
                wponURL = URL._wponExplosives(wponName, icon);
            }
            else
            {
                wponURL = URL._wpon(wponName, c, isMine);
            }
            // Other weapons are hidden first, and CurWeaponURL is set even if the load below
            // fails.
            HideNotUseWpon(wponURL);
            CurWeaponURL = wponURL;
            if (wponName == null)
            {
                return;
            }

            if (!mWpon.ContainsKey(wponURL))
            {
                LoadOneWeapon(wponURL);
            }
            if (isMine && mWpon.ContainsKey(wponURL))
            {
                mRoles = (GameObject)mWpon[wponURL];
            }
            if (mWpon.ContainsKey(wponURL))
            {
                mWpon[wponURL].SetActive(true);
                if (!isMine)
                {
                    // Third-person weapons cache their ThirdGunFire child for the property of that
                    // name.
                    this.ThirdGunFire = mWpon[wponURL].GetComponentInChildren<ThirdGunFire>();
                }
                ShowWeaponMaterial(wponURL, wponName, icon);
            }
        }

        public void ShowRole(FightTeam team, bool isMine, EInfType infType)
        {
            urls.team = team;
            //获取皮肤数据（人，身体）
            Character c = Combat.SkinMgr.combatSkinCharacter.GetPlayerCharacterData(skinid, infType, team);
            // Unlike LoadRoleSkin(), the Character here comes from the combat skin manager using
            // the infection type, and the material URL uses the team type.
            string modeMat = URL._roleMaterial(c, isMine, FightLayer.GetTeamType(urls.team));

            LoadRoleSkin(c, isMine);
            ShowRoleMaterial(modeMat);
        }


        public void LoadOneWeapon(string url)
        {
            //人类界面第一人称视角下，不加载生化武器
            if (!isMine && url.IndexOf("wpon_bio") >= 0)
            {
                return;
            }

            if (!mWpon.ContainsKey(url))
            {
                // On first load the weapon is instantiated from AssetCache, registered under the
                // URL, and the URL is recorded once in urls.wpon. A failed load leaves the cache
                // unchanged.
                GameObject go = ResroucesLoad(url);
                if (go != null)
                {
                    URL.ClearCloneTag(go);
                    go.transform.Reset();

                    mWpon.Add(url, go);

                    if (!urls.wpon.Contains(url))
                    {
                        urls.wpon.Add(url);
                    }
                }
            }
            if (mWpon.ContainsKey(url) && mWpon[url] != null)
            {
                // Local weapons go under the stored parent. Third-person weapons go to the joint
                // manager, which only LoadRoleSkin assigns, so a body must be loaded first. Either
                // way the weapon ends up reset and inactive until ShowWeapon activates it.
                if (isMine)
                {
                    mWpon[url].transform.parent = parent;
                }
                else
                {
                    joinManager.AddWeapon(mWpon[url]);
                }
                mWpon[url].transform.Reset();
                mWpon[url].SetActive(false);
            }
        }

        public void UnloadWeapon(string wponName)
        {
            if (!mWpon.ContainsKey(wponName))
            {
                return;
            }
            // The URL is dropped from both urls.wpon and the cache before destroying, so a later
            // show loads it again.
            GameObject wpon = (GameObject)mWpon[wponName];
            urls.wpon.Remove(wponName);
            mWpon.Remove(wponName);

            DestroyGO(wpon);
        }

        public void UnloadAllSkin()
        {
            // curRole may be the shown weapon on a local skin.
            DestroyGO(curRole);
            foreach (GameObject go in mWpon.Values)
            {
                DestroyGO(go);
            }
            mWpon.Clear();

        }

        public void Clear()
        {
            parent = null;
            UnloadAllSkin();
        }

        void ShowWeaponMaterial(string key, string wponName, int icon)
        {
            //reskin
            FightWponSkin fws = ((GameObject)mWpon[key]).GetComponent<FightWponSkin>();

            if (fws == null) return;

            Material m = ShaderManager.Inst.GetShaderByMaterailParam(fws.material, URL._wponMaterial(wponName, icon));
            fws.UsedSkinner(m);
            // For explosives, a local model keeps only the renderer named after the weapon and
            // icon, and the shown model loses its BaseBullet component.
            if (key.IndexOf("explosives") > 0)
            {
                if (isMine)
                {
                    fws.FilterSkinnerThrow(wponName + "_" + icon);//exp_1_3011_1
                }
                BaseBullet baseBullet = fws.GetComponent<BaseBullet>();
                UnityEngine.Object.Destroy(baseBullet);
            }

            //若是Local Player则切换主要武器材质
            if (isMine)
            {
                mRoles = fws.gameObject;
            }
        }

        void ShowRoleMaterial(string url)
        {
            //reskin
            if (curRole != null)
            {
                // The body is expected to carry a FightRoleSkin, whose material is replaced with
                // one built from the URL.
                FightRoleSkin frs = curRole.GetComponent<FightRoleSkin>();

                Material m = ShaderManager.Inst.GetShaderByMaterailParam(frs.material, url);
                frs.UsedSkinner(m);
            }
        }
        #region get value

        /// <summary>
        /// 得到当前使用角色皮肤信息
        /// </summary>
        /// <returns>The cur character.</returns>
        public Character GetCurCharacter()
        {
            // Uses the local player's infection type even when this manager belongs to another
            // player.
            return CheckSkinAtt(skinid, urls.team, FightPlayerDataManager.Inst.GetSelf().InfType);
        }
        /// <summary>
        /// 根据模型路径获得武器对象
        /// </summary>
        /// <returns>The wpon by URL.</returns>
        /// <param name="url">模型路径.</param>
        public GameObject GetWponByURL(string url)
        {
            GameObject obj = null;
            if (Wpon.ContainsKey(url))
            {
                obj = Wpon[url];
            }
            return obj;
        }
        /// <summary>
        /// 得到第三人称当前武器GameObject信息
        /// </summary>
        /// <returns>The third current weapon gobj.</returns>
        public GameObject GetThirdCurWeaponGobj()
        {
            // Returns null for a null or empty CurWeaponURL, and also when that URL was never
            // loaded.
            if (CurWeaponURL==string.Empty ||CurWeaponURL ==null)
            {
                return null;
            }
            return GetWponByURL(CurWeaponURL);
        }

        #endregion

        void HideNotUseWpon(string wponName)
        {
            using (Dictionary<string, GameObject>.Enumerator enumerator = mWpon.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var pair = enumerator.Current;
                    // Deactivates every active cached weapon whose key differs from wponName.
                    if (!pair.Key.Equals(wponName) && pair.Value.activeSelf)
                    {
                        pair.Value.SetActive(false);
                    }
                }
            }
        }

        void DestroyGO(GameObject go)
        {
            UnityEngine.Object.Destroy(go);
        }

        GameObject ResroucesLoad(string url)
        {
            UnityEngine.Object o = AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT, url);
            // Returns a new instance of the cached asset, or null when AssetCache has nothing for
            // the URL.
            if (o != null)
            {
                return UnityEngine.Object.Instantiate(o) as GameObject;
            }
            else
            {
                return null;
            }
        }

        /// <returns>The skin att.</returns>
        /// <param name="skinid">Skinid.</param>
        /// <remarks>
        /// 对于生化皮肤特殊处理
        /// </remarks>
        public static Character CheckSkinAtt(int skinid, FightTeam team, EInfType infType = EInfType.HumanNormal)
        {
            // Returns null for an unknown skin id. Subclass 1 uses mode2 for TeamB and mode1 for
            // any other team. Subclass 2 splits mode1 on '_' and takes the entry at the infection
            // type's index, with a negative index clamped to 0: for example, "11_12_13" with index
            // 2 gives id 13. An id of 0, or any other subclass, yields null.
            Character character = null;
           
            Skin skin = CheckWeaponWithSkin(skinid);

            if (skin == null)
            {
                return character;
            }
            if (skin.subclass == 1)
            {
                //人类角色
                if (team == FightTeam.TeamA)
                {
                    character = XmlsManager.Inst._characterXToData.GetCharacterDataById(int.Parse(skin.mode1));
                }
                else if (team == FightTeam.TeamB)
                {
                    character = XmlsManager.Inst._characterXToData.GetCharacterDataById(int.Parse(skin.mode2));
                }
                else
                {
                    //solomode
                    character = XmlsManager.Inst._characterXToData.GetCharacterDataById(int.Parse(skin.mode1));
                }
            }
            else if (skin.subclass == 2)
            {
                int modelId = 0;
                string[] bioModelIDs = skin.mode1.Split('_');
                //!['O'=0,'Ⅰ'=1,'Ⅱ'=2,'Ⅲ'=3]
                int index = GTool.GetBioInfModelIndex(infType);
                //!为保证代码不崩溃做以下index容错
                if (index < 0)
                {
                    index = 0;
                }
                modelId = int.Parse(bioModelIDs[index]);
                if (modelId != 0)
                {
                    character = XmlsManager.Inst._characterXToData.GetCharacterDataById(modelId);
                }
            }
            return character;
        }

        /// <remarks>
        /// 通过皮肤ID寻找其身体
        /// </remarks>
        public static Skin CheckWeaponWithSkin(int skinid)
        {
            //Weapon skin data
            return XmlsManager.Inst.skin.GetSkinDataById(skinid);
        }

        #region SKIN METHODS


        /// <summary>
        /// 初始化武器身体
        /// </summary>
        /// <returns>The wpon.</returns>
        /// <param name="baseid">Baseid.</param>
        public static GameObject InstantiateWpon(int baseid)
        {
            // Builds a standalone weapon from a base id. Explosives use the icon-specific URL and
            // other weapons the skin-free URL. The prefab must carry a FightWponSkin, whose
            // material is replaced and applied to all of its renderers.
            string wponName = FightWeaponManager.GetWeaponName(baseid);
            int icon = FightWeaponManager.GetWeaponIcon(baseid);
            AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT, wponName);
            string wpons = null;
            if (wponName.IndexOf("explosives") >= 0)
            {
                wpons = URL._wponExplosives(wponName, icon);
            }
            else
            {
                wpons = URL._wpon(wponName, null, false);
            }
            UnityEngine.Object Obj = AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT, wpons);

            GameObject go = UnityEngine.Object.Instantiate(Obj) as GameObject;

            string wpon = URL._wponMaterial(wponName, icon);
            //reskin
            FightWponSkin fws = go.GetComponent<FightWponSkin>();

            fws.material = ShaderManager.Inst.GetShaderByMaterailParam(fws.material, wpon);
            fws.UsedSkinner(fws.material);

            return go;
        }
        #endregion
    }


    /// <summary>
    /// Gives weapons their own Skinner component type to look up with GetComponent.
    /// </summary>
    public class FightWponSkin : Skinner
    {
    }
}
