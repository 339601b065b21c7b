/*
 * Editor-side helpers that set up hit colliders on third-person models. AddThirdPersonCollider
 * walks every bone under a root and, for bone names listed in both Bip01 and Bip001 forms, adds or
 * reuses a trigger collider with a fixed centre and size: a sphere for the head and boxes for the
 * pelvis, spine, arms and legs. AddRaidMonCollider turns each collider already under a root into a
 * JointInfo. CopyRaidMonJoints clones each joint's box onto the descendant bone of the same name
 * and repoints the joint there.
 */
using Combat.Data;
using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;

namespace Combat.SkinMgr.Model
{
    /*************************************
     * 编辑器下使用第三人称碰撞加载工具
     * *************************/
    public class CombatSkinThirdEditorTool
    {
        #region P人
        /// <summary>
        /// 增加碰撞
        /// </summary>
        /// <param name="root">人物.</param>
        public static void AddThirdPersonCollider(Transform root)
        {
            // GetComponentsInChildren includes the root itself and, by default, skips inactive
            // objects, so only active bones are visited.
            Transform[] all = root.GetComponentsInChildren<Transform>();
            for (int i = 0; i < all.Length; i++)
            {
                string n = all[i].name;
                switch (n)
                {
                    case "Bip01 Head":
                    case "Bip001 Head":
                        #region 头部
                        // An existing collider is kept and its settings are overwritten, so no
                        // second collider is added.
                        if (all[i].collider == null)
                        {
                            all[i].gameObject.AddComponent<SphereCollider>();
                        }
                        SphereCollider sc0 = all[i].collider as SphereCollider;
                        sc0.isTrigger = true;
                        // The sphere is centred -0.11 along the bone's local x axis, with radius
                        // 0.18.
                        sc0.center = new Vector3(-0.11f, 0, 0);
                        sc0.radius = 0.18f;
                        #endregion
                        break;
                    default:
                        #region 身体
                        Vector3 vv = Vector3.zero;
                        Vector3 vs = Vector3.one;
                        // flag starts true and only the default case clears it, so every listed
                        // bone gets a box.
                        bool flag = true;//该骨骼是否需要添加碰撞

                        switch (n)
                        {
                            case "Bip01 Pelvis":
                            case "Bip001 Pelvis":
                                // Values are the box centre and size in the bone's local space;
                                // the pelvis box is centred 0.06 along x and measures 0.32 by 0.4
                                // by 0.6.
                                vv = new Vector3(0.06f, 0, 0);
                                vs = new Vector3(0.32f, 0.4f, 0.6f);
                                flag = true;
                                break;
                            case "Bip01 Spine":
                            case "Bip001 Spine":
                                //下身 _body
                                vv = new Vector3(0, 0, 0);
                                vs = new Vector3(0.3f, 0.4f, 0.5f);
                                break;
                            case "Bip01 Spine2":
                            case "Bip001 Spine2":
                                //下身 _body
                                vv = new Vector3(0.02f, 0, 0);
                                vs = new Vector3(0.5f, 0.4f, 0.5f);
                                break;

                            // Left and right limbs share the same numbers; for example, both upper
                            // arms are centred -0.18 on x with size 0.5 by 0.15 by 0.15, long
                            // along the bone's x axis.
                            case "Bip01 L UpperArm":
                            case "Bip001 L UpperArm":
                                // _upArm 上身大臂
                                vv = new Vector3(-0.18f, 0, 0);
                                vs = new Vector3(0.5f, 0.15f, 0.15f);
                                break;
                            case "Bip01 L Forearm":
                            case "Bip001 L Forearm":
                                // _upArm 上身小臂
                                vv = new Vector3(-0.16f, 0, 0);
                                vs = new Vector3(0.5f, 0.15f, 0.15f);
                                break;

                            case "Bip01 R UpperArm":
                            case "Bip001 R UpperArm":
                                // _upArm 上身大臂
                                vv = new Vector3(-0.18f, 0, 0);
                                vs = new Vector3(0.5f, 0.15f, 0.15f);
                                break;
                            case "Bip01 R Forearm":
                            case "Bip001 R Forearm":
                                // _upArm 上身小臂
                                vv = new Vector3(-0.16f, 0, 0);
                                vs = new Vector3(0.5f, 0.15f, 0.15f);
                                break;

                            case "Bip01 L Thigh":
                            case "Bip001 L Thigh":
                                // _downBody 下身大腿
                                vv = new Vector3(-0.24f, 0, 0);
                                vs = new Vector3(0.4f, 0.22f, 0.22f);
                                break;
                            case "Bip01 L Calf":
                            case "Bip001 L Calf":
                                // _downBody 下身小腿
                                vv = new Vector3(-0.19f, 0, 0);
                                vs = new Vector3(0.6f, 0.22f, 0.22f);
                                break;

                            case "Bip01 R Thigh":
                            case "Bip001 R Thigh":
                                // _downBody 下身大腿
                                vv = new Vector3(-0.24f, 0, 0);
                                vs = new Vector3(0.4f, 0.22f, 0.22f);
                                break;
                            case "Bip01 R Calf":
                            case "Bip001 R Calf":
                                // _downBody 下身小腿
                                vv = new Vector3(-0.19f, 0, 0);
                                vs = new Vector3(0.6f, 0.22f, 0.22f);
                                break;
                            // Unlisted bones get no collider, and any collider they already have
                            // is left untouched.
                            default:
                                flag = false;
                                break;
                        }
                        if (flag)
                        {
                            if (all[i].collider == null)
                            {
                                all[i].gameObject.AddComponent<BoxCollider>();
                            }
                            // Every body box is a trigger, so it reports overlaps without blocking
                            // movement.
                            BoxCollider sc1 = all[i].collider as BoxCollider;
                            sc1.isTrigger = true;
                            sc1.center = vv;
                            sc1.size = vs;
                        }
                        #endregion
                        break;
                }
            }
        }
        #endregion

        #region RaidMon
        /// <summary>
        /// 增加碰撞
        /// </summary>
        /// <param name="root">人物.</param>
        public static void AddRaidMonCollider(Transform root)
        {
            // Requires a CombatSkinPersonThird on root. Rebuilds joints with one entry per
            // collider found under root, in hierarchy order, and discards the previous entries.
            CombatSkinPersonThird csp = root.GetComponent<CombatSkinPersonThird>();
            Collider[] all = root.GetComponentsInChildren<Collider>();
            csp.joints = new CombatSkinPersonThird.JointInfo[all.Length];
            for (int i = 0; i < all.Length; i++)
            {
                Collider cd = all[i];
                cd.isTrigger = true;

                CombatSkinPersonThird.JointInfo ji = new CombatSkinPersonThird.JointInfo();
                ji.col = cd;
                ji.name = cd.name;
                // Each entry is named after its collider's object, with coefficient 1000, head
                // left false and ownerID 0.
                ji.coefficient = 1000;

                csp.joints[i] = ji;
            }
        }

        /// <summary>
        /// 编辑器下使用
        /// 复制碰撞
        /// </summary>
        /// <param name="root"></param>
        public static void CopyRaidMonJoints(Transform root)
        {
            // For each joint, copies its box centre and size onto a new trigger BoxCollider on the
            // descendant GTool finds by the joint's name, then points the joint at the new box.
            // Joints whose name is not found keep their old collider, and old colliders stay in
            // place.
            CombatSkinPersonThird csp = root.GetComponent<CombatSkinPersonThird>();
            for (int i = 0; i < csp.joints.Length; i++)
            {
                var j = csp.joints[i];
                Vector3 center = (j.col as BoxCollider).center;
                Vector3 size = (j.col as BoxCollider).size;
                GameObject bip = GTool.FindGobjInDescendant(root.gameObject, j.name);
                if (bip != null)
                {
                    var b = bip.AddComponent<BoxCollider>();
                    b.center = center;
                    b.size = size;
                    b.isTrigger = true;
                    j.col = b;
                }
            }
        }
        #endregion
    }

}
