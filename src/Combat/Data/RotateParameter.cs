/*
 * Holds the aiming rotation state as target, touch and initial orientations, each kept as Euler
 * angles and a quaternion. The NonSerialized fields are left out of Unity serialization.
 */
using UnityEngine;

namespace Combat.Data
{
    [System.Serializable]
    public class RotateParameter
    {
        [System.NonSerialized]
        public Vector2 keepEuler;
        [System.NonSerialized]
        public Vector2 aimEuler;

        [System.NonSerialized]
        public Vector3 targEuler;
        [System.NonSerialized]
        public Quaternion targQua;

        [System.NonSerialized]
        public Vector3 touchEuler;
        [System.NonSerialized]
        public Quaternion touchQua;

        [System.NonSerialized]
        public Vector3 touchPosition;

        Vector3 _initEuler;
        public Vector3 initEuler
        {
            get { return _initEuler; }
            set
            {
                // Setting initEuler keeps initQua in step, which is why initQua has no setter.
                _initQua = Quaternion.Euler(value);
                _initEuler = value;
            }
        }

        Quaternion _initQua;
        public Quaternion initQua
        {
            get { return _initQua; }
        }

        public void Clear()
        {
            // Init is zeroed first, so the touch and target Euler angles and quaternions all
            // become the identity rotation; aimEuler is left unchanged.
            touchPosition = Vector3.zero;
            initEuler = Vector3.zero;
            touchEuler = initEuler;
            touchQua = initQua;
            targEuler = initEuler;
            targQua = initQua;
            keepEuler = Vector2.zero;
        }
    }
}
