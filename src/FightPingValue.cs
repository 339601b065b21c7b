/*
 * Network-quality badge for the fight HUD. Start hides the badge, caches the label and wifi
 * sprite, and schedules a repeating check. The check shows the badge while Photon is connected and
 * maps the current ping to one of three wifi icons and a number.
 */
using UnityEngine;

public class FightPingValue : MonoBehaviour
{
		[System.NonSerialized]
		UILabel pinglab;
		UISprite sprite;
		static FightPingValue _instance;
		public static FightPingValue Instance
		{ get { return _instance; } }


		public virtual void Awake()
		{
			if (_instance == null)
				_instance = this;
		}



		// Use this for initialization  
		void Start()
		{
				this.gameObject.SetActive(false);
				pinglab = transform.FindChild("Label").GetComponent<UILabel>();
				sprite = transform.FindChild("wifi").GetComponent<UISprite>();
            
				// The first check runs after 1 second, then every 10 seconds; each check that
				// finds a connection reactivates this object.
				InvokeRepeating("NetworkTimerCallback", 1, 10);
        
        
		}

		private void NetworkTimerCallback()
		{
				
                if (PhotonNetwork.connected)
				{

		
						this.gameObject.SetActive(true);
						int t = PhotonNetwork.GetPing();
						if (sprite != null)
						{
								// Bands are ping below 120, 120 to 198, and 199 or more. For
								// example, a ping of 150 selects the second icon. The label is
								// only updated inside this sprite check.
								if (t < 120)
								{
										sprite.spriteName = "batt_6_icon_wifi_01";
								}
								else if (t < 199)
								{
										sprite.spriteName = "batt_6_icon_wifi_02";
								}
								else
								{
										sprite.spriteName = "batt_6_icon_wifi_03";
								}
				
                            
								pinglab.text = t.ToString();
						}
				}
		}
}
