using UnityEngine;

namespace UIFight.Part
{
    /// <summary>
    /// The player's own attribute panel of the mode HUD. Opening another window parks root off
    /// screen; RefreshPosition puts it back at its saved layout place.
    /// </summary>
    [System.Serializable]
    public class PartPlayerAtt : PartBase
    {
        public GameObject root;

        private Vector3 _origin;

        public PartPlayerAtt()
        {
        }

        public void Init()
        {
            if (root != null)
            {
                _origin = root.transform.localPosition;
            }
            RefreshPosition();
        }

        public override void RefreshPosition()
        {
            if (root != null)
            {
                root.transform.localPosition = UIDefault.GetLocalPosition(root.name, _origin);
            }
        }
    }
}
