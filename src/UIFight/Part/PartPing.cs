/*
 * Shows the Photon round-trip time as text such as "85ms", plus a three-step signal icon. Init
 * places the root with PartBase's adaptive position and hides it. NetworkTimerCallback shows the
 * root and refreshes both widgets, but only while PhotonNetwork reports a connection. So the part
 * stays hidden until the first tick after connecting.
 */
using UnityEngine;

namespace UIFight.Part
{
    /// <summary>
    /// Ping shown on the fight screen; UIFightBase calls NetworkTimerCallback every 2 seconds.
    /// </summary>
    [System.Serializable]
    public class PartPing : PartBase
    {
        public GameObject root;
        public UILabel label;
        public UISprite wifi;

        public PartPing()
        {
        }

        public void Init()
        {
            if (root == null)
                return;
            root.transform.localPosition = LoadObjectAdaptivePosition(root.transform);
            root.SetActive(false);
        }

        public void NetworkTimerCallback()
        {
            // While disconnected, the callback leaves root as it was: hidden after Init, or still
            // showing the last reading.
            if (root == null || !PhotonNetwork.connected)
                return;

            root.SetActive(true);
            int t = PhotonNetwork.GetPing();
            if (label != null)
            {
                label.text = t + "ms";
            }
            if (wifi != null)
            {
                // Under 120 gives the _01 sprite, 120 to 198 gives _02, and 199 or more gives _03.
                // For example, a ping of 150 shows _02.
                if (t < 120)
                {
                    wifi.spriteName = "batt_6_icon_wifi_01";
                }
                else if (t < 199)
                {
                    wifi.spriteName = "batt_6_icon_wifi_02";
                }
                else
                {
                    wifi.spriteName = "batt_6_icon_wifi_03";
                }
            }
        }
    }
}
