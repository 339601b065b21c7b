/*
 * Loads and skins weapon models and rebinds skinned-mesh bones onto a character's skeleton by
 * matching transform names. Assets are found through derived names: "<name>_t" and "<name>_f" for
 * models and "wpon_<name>_<quality>" for materials. The CombatSkin overload of CombineFirstModel
 * fills the static wponDic and personDic through DicValue. It then points the weapon renderer's
 * root bone and bones, and the person's fire points, at person transforms with the same names.
 * Both dictionaries are shared static state, cleared at the start of each combine.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Combat
{
    using Combat.SkinMgr.Model;
    public class SkinTool
    {
        // 骨骼针对组合
        public static Dictionary<string, Transform> wponDic = new Dictionary<string, Transform>();
        /// <summary>
        /// CombineFirstModel clears personDic before filling it, and the first Transform stored
        /// under a bone name is kept.
        /// </summary>
        public static Dictionary<string, Transform> personDic = new Dictionary<string, Transform>();

        //---------------------------------------------
        // 资源加载
        //---------------------------------------------

        static GameObject ResroucesLoad(string url)
        {
            // Returns a new instance, or null when the cache has no asset under url.
            Object asset = AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT, url);
            if (asset != null)
            {
                return (GameObject.Instantiate(asset)) as GameObject;
            }
            return null;
        }

        /// <summary>
        /// 创建第三人称模型
        /// </summary>
        public static GameObject CreateThirdWpon(string wpon, int quality)
        {
            GameObject go = ResroucesLoad(GetThirdWponURL(wpon));
            // Runs even when loading failed; SetThirdWponMt returns early on null.
            SetThirdWponMt(go, wpon, quality);
            return go;
        }

        public static void SetThirdWponMt(GameObject go, string wpon, int quality)
        {           
            if (go == null) return;
            // Without a CombatSkinWponThird component, the object is left as loaded.
            CombatSkinWponThird cwt = go.GetComponent<CombatSkinWponThird>();
            if (cwt != null)
            {
                // 替换shader，如果是自定义shader则不替换
                cwt.mt = ShaderManager.Inst.GetShaderByMaterailParam(cwt.mt, GetWponMt(wpon, quality));
                cwt.UsedSkinner(cwt.mt);
            }
        }

        //---------------------------------------------
        // 模型组装
        //---------------------------------------------

        public static void CombineFirstModel(Transform root, SkinnedMeshRenderer sr)
        {
            // Searches every transform under root, root included.
            CombineFirstModel(root.GetComponentsInChildren<Transform>(), sr);
        }

        public static void CombineFirstModel(Transform[] bones, SkinnedMeshRenderer sr)
        {
            List<Transform> list = new List<Transform>();
            // For each source bone, the first same-named transform in bones is kept; source bones
            // with no match are left out, so the new array can be shorter than the old one.
            for (int i = 0; i < sr.bones.Length; ++i)
            {
                string boneName = sr.bones[i].name;
                for (int j = 0; j < bones.Length; ++j)
                {                    
                    // The root bone is rebound whenever a transform with its name is visited
                    // during these scans, before the break.
                    if (bones[j].name.Equals(sr.rootBone.name))
                    {
                        sr.rootBone = bones[j];
                    }
                    if (boneName.Equals(bones[j].name))
                    {
                        list.Add(bones[j]);
                        break;
                    }
                }
            }
            sr.bones = list.ToArray();
        }

        public static void CombineFirstModel(CombatSkin person, CombatSkin wpon)
        {
            // Both dictionaries are cleared so that names from an earlier combine cannot match.
            wponDic.Clear();
            personDic.Clear();
            DicValue(person, wpon);
            int wLength = wpon.bones.Length;
            // keyList holds wponDic's keys, one per weapon bone when names are unique, so indexing
            // it up to wLength stays in range.
            List<string> keyList = new List<string>(wponDic.Keys);
            SkinnedMeshRenderer wsr = wpon.sm as SkinnedMeshRenderer;
            List<Transform> lists = new List<Transform>();

            // The root bone moves to the person's transform of the same name; without a match, it
            // stays on the weapon's own bone.
            if (personDic.ContainsKey(wpon.rootBone.name))
            {
                // 重新定点根骨骼
                wsr.rootBone = personDic[wpon.rootBone.name];
            }

            // 攻击点绑定
            if (wpon.firePoint != null)
            {
                // Fire points are written onto the person, so later shots start from the person's
                // bone with that name.
                if (personDic.ContainsKey(wpon.firePoint.name))
                {
                    person.firePoint = personDic[wpon.firePoint.name];
                }
            }

            if (wpon.firePointLeft != null)
            {
                if (personDic.ContainsKey(wpon.firePointLeft.name))
                {
                    person.firePointLeft = personDic[wpon.firePointLeft.name];
                }
            }
            // Weapon bones with no same-named person bone are skipped, which shortens the
            // resulting bone array.
            for (int i = 0; i < wLength; i++)
            {
                string bone = keyList[i];
                if (personDic.ContainsKey(bone))
                {
                    lists.Add(personDic[bone]);
                }
            }
            // Cleared again once used; personDic stays filled until the next combine.
            wponDic.Clear();
            wsr.bones = lists.ToArray();
        }

        public static void DicValue(CombatSkin person, CombatSkin wpon)
        {
            int wLength = wpon.bones.Length;
            int pLength = person.bones.Length;
            for (int i = 0; i < wLength; i++)
            {
                // Add throws on a repeated weapon bone name, so weapon bone names must be unique.
                wponDic.Add(wpon.bones[i].name, wpon.bones[i]);
            }
            for (int i = 0; i < pLength; i++)
            {
                if (!personDic.ContainsKey(person.bones[i].name))
                {
                    personDic.Add(person.bones[i].name, person.bones[i]);
                }
                else
                {
                    // A repeated person bone name ends the whole loop, so every bone after the
                    // first repeat is missing from personDic.
                    return;
                }
            }          
        }

        //---------------------------------------------
        // 资源定位
        //---------------------------------------------

        public static string GetThirdWponURL(string wpon)
        {
            // For example, "rifle" becomes "rifle_t".
            return string.Format("{0}_t", wpon);
        }

        public static string GetFirstWponURL(string wpon)
        {
            return string.Format("{0}_f", wpon);
        }

        public static string GetWponMt(string self, int icon)
        {
            // For example, self "rifle" and icon 2 give "wpon_rifle_2".
            return string.Format("wpon_{0}_{1}", self, icon);
        }
    }
}
