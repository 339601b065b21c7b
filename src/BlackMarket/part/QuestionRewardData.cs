/*
 * Fills one reward cell with a name, quality frame, icon and count. Init looks up the item by id
 * through EquipTool, then formats the count. Non-weapons show "xN" at size 24. Weapons go through
 * UITools.ParseDataToTimes and are shown in an orange tint at size 20.
 */
using UnityEngine;

namespace BlackMarket.part
{
    [System.Serializable]
    public class QuestionRewardData
    {
        public UILabel itemName;
        public UISprite lvSp;
        public UISprite rewardSp;
        public UILabel countLab;
        /// 是否是武器
        private bool isWeapons = false;
        /// 武器类型
        private int weaponsType = 0;

        public void Init(int rewardId, int rewardNum)
        {
            GetInfoById(rewardId);
            if (!isWeapons)
            {
                countLab.text = "x" + rewardNum.ToString();
                countLab.fontSize = 24;
            }
            else
            {
                UITools.ParseDataToTimes(rewardNum, countLab);

                countLab.color = new Color(1, 188.0f / 255.0f, 0);
                countLab.fontSize = 20;
            }
        }
        private void GetInfoById(int sId)
        {
            // A weapon id is one above 6 whose first digit is 1 to 5. So 3105 counts as a weapon,
            // while 6001 and 5 do not.
            string pName = sId.ToString().Substring(0, 1);
            if (sId > 6)
            {
                if (pName == "1" || pName == "2" || pName == "3" || pName == "4" || pName == "5") { isWeapons = true; }
            }

            Uibase tempweaponUIBase = new Uibase();
            EquipTool.GetUIBaseByID(sId, ref tempweaponUIBase);
            SetData(tempweaponUIBase.name, tempweaponUIBase.spriteid, tempweaponUIBase.quality);
        }
        private void SetData(string name, string spriteName, int quality)
        {
            itemName.text = name;
            lvSp.spriteName = UITools.GetSpriteByQuality(quality);
            rewardSp.spriteName = spriteName;
            rewardSp.atlas = UITools.UpdateAtlas(spriteName);
            rewardSp.MakePixelPerfect();
            // Scaling comes after MakePixelPerfect, so the icon shows at 60 percent of its native
            // pixel size.
            rewardSp.transform.localScale = Vector3.one * 0.60f;
        }
    }
}
