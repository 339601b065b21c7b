/*
 * Third-person character skin. It holds the hand joints that weapons are parented to, the hit
 * colliders as JointInfo entries, and an AimPoint that it registers with AimController on Start
 * and removes on OnDestroy. Start also initialises CombatBodyAnim with this transform, and
 * LateUpdate hands each frame to it. SetJointTagAndLayer stamps an owner id, layer and tag onto
 * the joint colliders and the aim root, and GetJointInfo finds joints by name.
 */
using UnityEngine;
using System.Collections.Generic;
using Fighting;

namespace Combat.SkinMgr.Model
{
    public class CombatSkinPersonThird : CombatSkinPerson
    {
        public CombatBodyAnim bodyAnim = new CombatBodyAnim();
        public Renderer headSm;
        public Transform headJoint;
        /// <summary>
        /// 武器左手关节
        /// </summary>
        public Transform wponJointL;
        /// <summary>
        /// 武器右手关节
        /// </summary>
        public Transform wponJointR;

        public Renderer[] part;

        /// <summary>
        /// Hit colliders. LoadPerson may append a head entry in Bighead mode, and
        /// AddRaidMonCollider rebuilds the array from scratch.
        /// </summary>
        public JointInfo[] joints;

        /// <summary>
        /// 头部
        /// 身体
        /// 左胳膊上部分
        /// 左胳膊下部分
        /// 右胳膊上部分
        /// 右胳膊下部分
        /// 左腿上部分
        /// 左腿下部分
        /// 右腿上部分
        /// 右腿下部分
        /// </summary>
        [System.Serializable]
        public class JointInfo
        {
            /// <summary>
            /// 身体ID
            /// </summary>
            public int ownerID;

            /// <summary>
            /// 头部
            /// </summary>
            public bool head;

            /// <summary>
            /// 碰撞组件名称
            /// </summary>
            public string name;

            /// <summary>
            /// 碰撞组件
            /// </summary>
            public Collider col;

            /// <summary>
            /// ？？ 伤害系数
            /// </summary>
            public int coefficient;
        }

        /// <summary>
        /// 镜头位置点
        /// </summary>
        [System.Serializable]
        public class AimPoint
        {
            /// <summary>
            /// Set true by AimController.Add and false by AimController.Remove.
            /// </summary>
            public bool active = false;
            /// <summary>
            /// 实体
            /// </summary>
            public Transform root;

            /// <summary>
            /// 镜头位置点
            /// </summary>
            public List<Transform> points;

            /// <summary>
            /// 身体ID
            /// </summary>
            public int ownerID = -1;

            /// <summary>
            /// The points list is created here, so a new instance never has a null list.
            /// </summary>
            public AimPoint()
            {
                points = new List<Transform>();
            }
        }

        /// <summary>
        /// 示范点
        /// </summary>
        public AimPoint aim = new AimPoint();

        #region mono
        void Start()
        {
            PauseAim(true);
            bodyAnim.Initialize(transform);
        }

        void OnDestroy()
        {
            PauseAim(false);
        }

        void LateUpdate()
        {
            bodyAnim.LateUpdate();
        }
        #endregion

        /// <summary>
        /// true adds the aim point to AimController and false removes it; the Inst getter creates
        /// the controller on first use.
        /// </summary>
        public void PauseAim(bool pause)
        {
            if (AimController.Inst != null)
            {
                if (pause)
                {
                    AimController.Inst.Add(this.aim);
                }
                else
                {
                    AimController.Inst.Remove(this.aim);
                }
            }
        }

        /// <summary>
        /// 增加左手动作关节 动作
        /// </summary>
        /// <param name="go"></param>
        public void AddWponJointL(GameObject go)
        {
            // When this model has no left weapon joint, nothing happens and the object keeps its
            // old parent.
            if (wponJointL != null)
            {
                go.transform.parent = wponJointL;
                ExpandTools.Reset(go.transform);
            }
        }

        /// <summary>
        /// 增加右手动作关节 动作
        /// </summary>
        /// <param name="go"></param>
        public void AddWponJointR(GameObject go)
        {
            if (wponJointR != null)
            {
                go.transform.parent = wponJointR;
                ExpandTools.Reset(go.transform);
            }
        }

        /// <summary>
        /// 设置碰撞tag和层级
        /// </summary>
        /// <param name="layer"></param>
        /// <param name="tag"></param>
        public void SetJointTagAndLayer(int ownerID, int layer, string tag)
        {
            // Joints without a collider are skipped. A null or empty tag leaves tags as they are,
            // and the aim root gets the owner id and layer but no tag.
            int len = joints.Length;
            for (int i = 0; i < len; i++)
            {
                if (joints[i].col != null)
                {
                    joints[i].ownerID = ownerID;
                    joints[i].col.gameObject.layer = layer;
                    if (!string.IsNullOrEmpty(tag))
                    {
                        joints[i].col.tag = tag;
                    }
                }
            }
            if (aim.root != null)
            {
                aim.ownerID = ownerID;
                aim.root.gameObject.layer = layer;
            }
        }

        /// <summary>
        /// 获取JointInfo
        /// </summary>
        /// <returns>The joint info.</returns>
        /// <param name="jointName">变量名.</param>
        public JointInfo GetJointInfo(string jointName)
        {
            // Returns the first joint whose name equals jointName exactly, or null when none
            // matches.
            int len = joints.Length;
            for (int i = 0; i < len; i++)
            {
                if (joints[i].name.Equals(jointName))
                {
                    return joints[i];
                }
            }
            return null;
        }
    }
}
