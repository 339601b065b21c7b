using UnityEngine;

namespace UIFight.Part
{
    /// <summary>
    /// Left and right buttons that switch the watched team mate while the player is dead.
    /// </summary>
    [System.Serializable]
    public class PartObserverPerspective : PartBase
    {
        public GameObject root;
        public GameObject btnLeft;
        public GameObject btnRight;

        /// <summary>
        /// False in modes where watching others is not allowed; SetActive then keeps the part hidden.
        /// </summary>
        [System.NonSerialized]
        public bool enableOB = true;

        private bool _active;

        public PartObserverPerspective()
        {
        }

        public void Init(UIEventListener.VoidDelegate callback)
        {
            if (btnLeft != null)
                UIEventListener.Get(btnLeft).onClick = callback;
            if (btnRight != null)
                UIEventListener.Get(btnRight).onClick = callback;
            SetActive(false);
        }

        /// <summary>
        /// Without an argument the last state is shown again.
        /// </summary>
        public void SetActive()
        {
            SetActive(_active);
        }

        public void SetActive(bool active)
        {
            _active = active;
            if (root != null)
            {
                root.SetActive(active && enableOB);
            }
        }

        public void OnUpdate()
        {
            if (root != null && root.activeSelf && !enableOB)
            {
                root.SetActive(false);
            }
        }
    }
}
