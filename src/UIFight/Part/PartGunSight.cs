using UnityEngine;
using System.Collections.Generic;

namespace UIFight.Part
{
    /// <summary>
    /// Sniper scope of the fight controller: the open/close field buttons and the scope overlays
    /// (CrosshairSnipe), which are kept by prefab name under root.
    /// </summary>
    [System.Serializable]
    public class PartGunSight : PartBase
    {
        /// <summary>
        /// NONE (0) means no scope state is set yet; EMPTY is the scope closed.
        /// </summary>
        public enum FOVType
        {
            NONE = 0,
            EMPTY = 1,
            TWICE = 2,
            DOUBLE = 3,
        }

        public GameObject root;
        public GameObject btnSnipe;
        public GameObject btnCloseField;

        [System.NonSerialized]
        public FOVType fovType = FOVType.NONE;

        private Dictionary<string, CrosshairSnipe> _snipes = new Dictionary<string, CrosshairSnipe>();
        private CrosshairSnipe _cur;

        public PartGunSight()
        {
        }

        public bool activeSight
        {
            get { return fovType == FOVType.TWICE || fovType == FOVType.DOUBLE; }
        }

        public void Init(UIEventListener.VoidDelegate callback)
        {
            if (btnSnipe != null)
            {
                UIEventListener.Get(btnSnipe).onClick = callback;
                btnSnipe.transform.localPosition = LoadObjectAdaptivePosition(btnSnipe.transform);
            }
            if (btnCloseField != null)
            {
                UIEventListener.Get(btnCloseField).onClick = callback;
                btnCloseField.transform.localPosition = LoadObjectAdaptivePosition(btnCloseField.transform);
                btnCloseField.SetActive(false);
            }
        }

        /// <summary>
        /// The overlay already loaded under this prefab name, or null.
        /// </summary>
        public CrosshairSnipe GetCrosshairSnipe(string name)
        {
            CrosshairSnipe snipe;
            _snipes.TryGetValue(name, out snipe);
            return snipe;
        }

        public void CloseSightMask(FOVType type)
        {
            fovType = type;
            if (_cur != null)
            {
                _cur.Close(this);
                _cur = null;
            }
            if (btnCloseField != null)
                btnCloseField.SetActive(false);
        }

        /// <summary>
        /// Loads and shows the overlay of the current weapon at the zoom in fovType; with open false
        /// the scope is closed.
        /// </summary>
        public void RefreshGunSightMask(bool open)
        {
            if (!open)
            {
                if (activeSight)
                    CloseSightMask(FOVType.EMPTY);
                return;
            }
            if (activeSight)
                CrosshairSnipe.RefreshUseMask(this, OnSnipeLoaded);
        }

        /// <summary>
        /// Loads the overlay of a watched player's weapon form (the observer view); the form id
        /// alone picks the prefab, and the overlay opens or closes with fovType.
        /// </summary>
        public void InitSnipeUIData(int wponID, int formID)
        {
            CrosshairSnipe.RefreshUseMaskByFormId(formID, this, OnSnipeLoaded);
        }

        public void HShoot(bool bShoot)
        {
            if (_cur != null)
                _cur.HShoot(bShoot);
        }

        private void OnSnipeLoaded(string name, CrosshairSnipe snipe)
        {
            _snipes[name] = snipe;
            if (_cur != null && _cur != snipe)
                _cur.Close(this);
            _cur = snipe;
            if (activeSight)
                _cur.Open(this);
            else
                _cur.Close(this);
        }

        public override void Clear()
        {
            foreach (CrosshairSnipe snipe in _snipes.Values)
            {
                if (snipe != null)
                    snipe.Clear(this);
            }
            _snipes.Clear();
            _cur = null;
            fovType = FOVType.NONE;
        }
    }
}
