/*
 * Shows a controller-button hint icon. The icon is hidden when VRManager's mode is Normal;
 * otherwise Start shows it with the sprite for the configured EJoyBtn.
 */
using UnityEngine;

public class JoyBtn : MonoBehaviour {
    public UISprite icon;
    public EJoyBtn joy;

	// Use this for initialization
	void Start () {
        if (VRManager._Mode == EVRMode.Normal) 
            icon.gameObject.SetActive(false);
        else
        {
            icon.gameObject.SetActive(true);
            // Each listed button maps to its own sprite. Any other value keeps the icon's existing
            // sprite but still shows it.
            switch(joy)
            {
                case EJoyBtn.A:
                    icon.spriteName = "batt_6_icon_optvr_a";
                    break;
                case EJoyBtn.B:
                    icon.spriteName = "batt_6_icon_optvr_b";
                    break;
                case EJoyBtn.X:
                    icon.spriteName = "batt_6_icon_optvr_x";
                    break;
                case EJoyBtn.Y:
                    icon.spriteName = "batt_6_icon_optvr_y";
                    break;
                case EJoyBtn.LB:
                    icon.spriteName = "batt_6_icon_optvr_lb";
                    break;
                case EJoyBtn.RB:
                    icon.spriteName = "batt_6_icon_optvr_rb";
                    break;
                case EJoyBtn.LT:
                    icon.spriteName = "batt_6_icon_optvr_lt";
                    break;
                case EJoyBtn.RT:
                    icon.spriteName = "batt_6_icon_optvr_rt";
                    break;
                default:
                    break;
            }
        }
	}
}
