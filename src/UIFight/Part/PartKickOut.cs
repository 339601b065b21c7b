using UnityEngine;

namespace UIFight.Part
{
    /// <summary>
    /// Vote-kick notices on the fight screen: the UIFightKickOut view under root lists them.
    /// </summary>
    [System.Serializable]
    public class PartKickOut : PartBase
    {
        public GameObject root;
        [System.NonSerialized]
        public UIFightKickOut view;

        public PartKickOut()
        {
        }

        public void Init()
        {
            UIFightKickQueue.Inst.Clear();
            if (root == null)
                return;
            view = root.GetComponent<UIFightKickOut>();
            if (view == null)
            {
                view = root.AddComponent<UIFightKickOut>();
            }
            root.transform.localPosition = LoadObjectAdaptivePosition(root.transform);
        }
    }
}
