/*
 * Serializable data for bending a chain of joints. A BendingSegment holds an ordered joint array,
 * and each JointData pairs a transform with its angle settings and limits. Initialize records the
 * joint's starting world pose and its parent's rotation into non-serialized fields, so it must run
 * before those fields are read.
 */
using System;
using UnityEngine;
using CSUI.Core;
namespace FPS
{
	[Serializable]
	public class BendingSegment
	{
        /// <summary>
        /// Returns null for an empty array; a null array throws here instead.
        /// </summary>
        public JointData first { get { if (joint.Length <= 0) return null; return joint[0]; } }
        public JointData[] joint;
	}

    [Serializable]
    public class JointData
    {
        public string name;
        public Transform joint;
        [NonSerialized]
        public Vector3 rooteuler;
        [NonSerialized]
        public Vector3 position;
        [NonSerialized]
        public Vector3 eulerAngle;
        [NonSerialized]
        public Quaternion rotation; // 最初の回転値

        
        [Tooltip( " 角度修正 (localEuler)//")]
        public Vector3 adjustAngle = new Vector3( 0, 0, 0 );

        [Tooltip(" 上下方向 true:z朝下 ; false:z朝上//")]
        public bool updownDirection = true;

        /// <summary>
        /// 上下制限
        /// </summary>
        public float limitUpDown = 45;

        /// <summary>
        /// 左右制限
        /// </summary>
        [NonSerialized]
        public float limitLeftRight = 45;

        /// <summary>
        /// Requires joint and its parent to be set; both are read in world space.
        /// </summary>
        public void Initialize()
        {
            rooteuler = joint.parent.eulerAngles;
            eulerAngle = joint.eulerAngles;
            position = joint.position;
            rotation = joint.rotation;
        }
    }
}
