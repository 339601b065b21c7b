/*
 * Shows and counts a grenade-throw tip for the "Ath" game mode, using the "PlayerGrenadeGuide"
 * PlayerPrefs value as a counter in which exactly 3 means finished. OnKillBuleTarget shows the
 * tip, or hides the guide icon once the counter is finished. OnSniperGuide switches the tip text
 * while the fire control is pressed or released. OnShootTimes adds one to the counter per call in
 * "Ath" mode. The tip label is kept in the shared PVPGuide.guideText, so this class and
 * PvpSniperGuide reuse whichever instance was created first.
 */
using UnityEngine;

/*
 * 投掷物引导
 */

public class PVPGrenadeGuide : MonoBehaviour
{
    private UIPVPController pvp;
    private bool isGrenadeGuide;
    private int weaponShootTimes;
    private PVPGuide _pvpguide;

    public void Init(UIPVPController pvp,PVPGuide pvpguide)
    {
        this.pvp = pvp;
        _pvpguide = pvpguide;
    }

    public void OnKillBuleTarget()
    {
        // The counter is read fresh on every call, and only the exact value 3 counts as done, so
        // values 0 to 2 keep showing the tip.
        isGrenadeGuide = PlayerPrefs.GetInt("PlayerGrenadeGuide") == 3;
        if (!isGrenadeGuide)
        {
            ShowShootEffect(LanguageManager.GetText(LanguageKey.GUIDE_TIP_GRENADE1));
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
                isGrenadeGuide = PlayerPrefs.GetInt("PlayerGrenadeGuide") == 3;
                if (isGrenadeGuide)
                {
                    pvp.uimode.uictrl.baseGroup.guideIcon.SetActive(false);
                }
                else
                {
                    if (_pvpguide.guideText != null)
                    {
                        _pvpguide.guideText.show(press ? LanguageManager.GetText(LanguageKey.GUIDE_TIP_GRENADE2) : LanguageManager.GetText(LanguageKey.GUIDE_TIP_GRENADE1));
                    }
                }
            }
        }
    }

    private void ShowShootEffect(string str)
    {
        pvp.uimode.uictrl.baseGroup.guideIcon.SetActive(true);
        // A GuideText is instantiated only while guideIcon has at most one child; each new label
        // is parented under the icon, which raises that count and stops further copies.
        if (pvp.uimode.uictrl.baseGroup.guideIcon.transform.childCount <= 1)
        {
            GameObject prefab = Resources.Load("Hud/Tip/GuideText", typeof(GameObject)) as GameObject;
            if (prefab != null)
            {
                prefab = Instantiate(prefab) as GameObject;
                // The label is stored on the shared PVPGuide, so OnSniperGuide and the sniper
                // guide can update the same label later.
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
            isGrenadeGuide = PlayerPrefs.GetInt("PlayerGrenadeGuide") == 3;
            // The counter is read again as a number. For example, 2 becomes 3 in "Ath" mode and is
            // saved, and the check below then hides the icon on that same shot.
            weaponShootTimes = PlayerPrefs.GetInt("PlayerGrenadeGuide");
            if (!isGrenadeGuide)
            {
                string gameMode = PhotonTool.lastRoomData.gameMode;
                if (gameMode.Equals("Ath"))
                {
                    weaponShootTimes++;
                    PlayerPrefs.SetInt("PlayerGrenadeGuide", weaponShootTimes);
                }
            }

            // Once the counter is already 3, no increment happens, but this check still hides the
            // icon on every later shot.
            if (weaponShootTimes >= 3)
            {
                pvp.uimode.uictrl.baseGroup.guideIcon.SetActive(false);
            }
        }
    }
}
