/*
 * Shows a pick-up button for a weapon. Init wires the click and parks the button off screen.
 * SetData fills in the weapon's icon and quality-colored name, and for a Pick state adds the text
 * and brings the button on screen. IsShowing reports visibility from the button's position.
 */
using UnityEngine;

namespace UIFight.Part
{
    [System.Serializable]
    public class BtnPick : PartBase
    {
        [System.NonSerialized]
        public PickAndThrow PickData;
		public GameObject root;
		
		public UILabel des;
		public UISprite icon;
		public UILabel weaponName;
        public GameObject guideIcon;

        public void Init(UIEventListener.VoidDelegate callback)
        {
            if (root == null)
                return;

            UIEventListener.Get(root).onClick = callback;
            // The button is hidden by moving it to x = 10000 rather than deactivating it.
            // IsShowing treats any x of 9000 or more as hidden.
            root.transform.localPosition = Vector3.right * 10000;
        }
        public override void Clear()
        {
        }
        
        public bool IsShowing()
        {
            bool b = true;
            if (root.transform.localPosition.x >= 9000)
                b = false;
            return b;
        }
        
        public void SetData(PickAndThrow state, int wponID)
        {
            PickData = state;
            if (state == PickAndThrow.None)
            {
                root.transform.localPosition = Vector3.right * 10000;
            }
            else
            {
				Equipui u = EquipTool.GetEquipuiDataByEquip(wponID);
                SetSpriteAtlasAndImage(icon, u.spriteid);
                UITools.SetMakePixelPerfect(icon);
                icon.transform.localScale = Vector3.one * 0.8f;

                // Only Pick moves the button on screen. Other non-None states update the icon and
                // name but keep the current position.
                if (state == PickAndThrow.Pick)
                {
                    des.text = LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI5);
                    root.transform.localPosition = LoadObjectAdaptivePosition(root.transform);
                    root.transform.localScale = LoadObjectAdaptiveScale(root.transform);
                }
                weaponName.text = UITools.ChangeLblTextRGB(u.quality, u.name);
            }

            //新手引导高亮
            guideIcon.SetActive(PhotonTool.pvp.guide.OnGuideCombatByScript(GuideCallBackType.PickUpWeapon));
        }
    }
}
