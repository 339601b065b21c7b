/*
 * Shows and counts a sniper-rifle tip for the "Ath" game mode, using the "PlayerSniperGuide"
 * PlayerPrefs value as a counter in which exactly 3 means finished. It works like the grenade tip
 * and shares PVPGuide.guideText with it. OnKillBuleTarget shows the first tip text or hides the
 * icon. OnSniperGuide switches between the two texts while the fire control is pressed or
 * released. OnShootTimes counts a shot only while the current weapon's subclass is 2.
 */
using UnityEngine;

/*
 * 狙击枪
*/
public class PvpSniperGuide : MonoBehaviour
{
    private UIPVPController pvp;
    private PVPGuide _pvpguide;
    private bool isSiniperGuide;
    private int weaponShootTimes;

	public void Init(UIPVPController pvp,PVPGuide pvpguide)
    {
        this.pvp = pvp;
        _pvpguide = pvpguide;
    }

	public void OnKillBuleTarget()
    {
        // The counter is read fresh on each call, and only the exact value 3 stops the tip.
        isSiniperGuide = PlayerPrefs.GetInt("PlayerSniperGuide") == 3;
        if (!isSiniperGuide)
        {
            ShowShootEffect(LanguageManager.GetText(LanguageKey.GUIDE_TIP_SNIPEGUN1));   
        }
        else
        {
			pvp.uimode.uictrl.baseGroup.guideIcon.SetActive(false);
        }
    }

    public void OnSniperGuide(bool press)
    {
        //非引导界面才调用
        if (GuideManager.Inst.IsGuideRuning() == false)
        {
            string gameMode = PhotonTool.lastRoomData.gameMode;
            if (gameMode.Equals("Ath"))
            {
                isSiniperGuide = PlayerPrefs.GetInt("PlayerSniperGuide") == 3;
                if (isSiniperGuide)
                {
                    pvp.uimode.uictrl.baseGroup.guideIcon.SetActive(false);
                }
                else
                {
                    if (_pvpguide.guideText != null)
                    {
                        // Pressed shows the second sniper text and released shows the first. A
                        // label that has not been created yet is skipped.
                        _pvpguide.guideText.show(press ? LanguageManager.GetText(LanguageKey.GUIDE_TIP_SNIPEGUN2) : LanguageManager.GetText(LanguageKey.GUIDE_TIP_SNIPEGUN1));
                    }
                }
            }
        }
    }

    private void ShowShootEffect(string str)
    {
        pvp.uimode.uictrl.baseGroup.guideIcon.SetActive(true);
		// A label is created only while guideIcon has at most one child. Whichever of the sniper
		// or grenade guides runs first creates it, and both then write to it.
		if (pvp.uimode.uictrl.baseGroup.guideIcon.transform.childCount <= 1)
        {
            GameObject prefab = Resources.Load("Hud/Tip/GuideText", typeof(GameObject)) as GameObject;
            if (prefab != null)
            {
                prefab = Instantiate(prefab) as GameObject;
                _pvpguide.guideText = prefab.GetComponent<GuideText>();
                _pvpguide.guideText.transform.parent = pvp.uimode.uictrl.baseGroup.guideIcon.transform;
                _pvpguide.guideText.transform.localScale = new Vector3(1, 1, 1);
                _pvpguide.guideText.transform.localPosition = new Vector3(0, 120, 0);
            }
        }
       
        if (_pvpguide.guideText != null)
        {
            _pvpguide.guideText.show(str);
        }
    }

    public void OnShootTimes()
    {
        //非引导界面才调用
        if (GuideManager.Inst.IsGuideRuning() == false)
        {
            isSiniperGuide = PlayerPrefs.GetInt("PlayerSniperGuide") == 3;
            // The counter is loaded for the increment below. For example, a saved 1 becomes 2
            // after one sniper shot, and a third shot saves 3, which hides the icon.
            weaponShootTimes = PlayerPrefs.GetInt("PlayerSniperGuide");
            if (!isSiniperGuide)
            {
                string gameMode = PhotonTool.lastRoomData.gameMode;
                if (gameMode.Equals("Ath"))
                {
                    // The shot counts only while the current weapon in firstCache is a sniper
                    // rifle (subclass 2); other weapons leave the counter unchanged.
                    Combat.Data.FightRunData equip = Combat.CombatTool.firstCache.curWeaponItem;
                    Equipui equipData = EquipTool.GetEquipuiDataByEquip(equip.baseID);
                    // 狙击枪
                    if (equipData.subclass == 2)
                    {
                        weaponShootTimes++;
                        PlayerPrefs.SetInt("PlayerSniperGuide", weaponShootTimes);
                    }
                }
            }

            // After the counter reaches 3 there is no increment, but every shot outside a running
            // guide keeps the icon hidden.
            if (weaponShootTimes >= 3)
            {
				pvp.uimode.uictrl.baseGroup.guideIcon.SetActive(false);
            }
        }      
    }
} 
