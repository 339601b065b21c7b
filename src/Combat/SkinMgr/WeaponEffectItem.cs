using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Combat.SkinMgr
{
    /// <summary>
    /// A weapon effect played on one or more bones of a first-person weapon model. Next() queues
    /// one more play; the next FixedUpdate (any step length) puts a copy of the effect prefab
    /// under each bone.
    /// </summary>
    public class WeaponEffectItem
    {
        private Object _prefab;
        private Transform[] _bones;
        private Action<GameObject> _onShow;
        private int _pending;

        /// <param name="prefab">Effect prefab; nothing is shown when it is null.</param>
        /// <param name="bones">Bones the effect is put under; null entries are skipped.</param>
        /// <param name="onShow">Called with each copy put under a bone; may be null.</param>
        public WeaponEffectItem(Object prefab, Transform[] bones, Action<GameObject> onShow)
        {
            _prefab = prefab;
            _bones = bones;
            _onShow = onShow;
        }

        public void Next()
        {
            _pending++;
        }

        public void FixedUpdate(float deltaTime)
        {
            if (_pending == 0)
            {
                return;
            }
            _pending = 0;
            if (_prefab == null || _bones == null)
            {
                return;
            }
            for (int i = 0; i < _bones.Length; i++)
            {
                Transform bone = _bones[i];
                if (bone == null)
                {
                    continue;
                }
                GameObject go = Object.Instantiate(_prefab) as GameObject;
                if (go == null)
                {
                    continue;
                }
                go.transform.SetParent(bone, false);
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                if (_onShow != null)
                {
                    _onShow(go);
                }
            }
        }
    }
}
