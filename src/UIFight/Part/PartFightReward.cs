/*
 * SetRoot deactivates the reward root and enables a UIGrid on it, if one is present. Nothing
 * happens when root is unassigned.
 */
using UnityEngine;

namespace UIFight.Part
{
    [System.Serializable]
    public class PartFightReward
    {
        public GameObject root;

        public void SetRoot(bool isHide)
        {
            if (root != null)
            {
                root.SetActive(false);
                UIGrid  tmpGrid = root.transform.GetComponent<UIGrid>();
                if (tmpGrid != null)
                {
                    tmpGrid.enabled = true;
                }
            }
        }
    }
}
