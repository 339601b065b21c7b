/*
 * Shows a shooting hint prefab during the first five fights, counted through PlayerPrefs. Init
 * decides whether to load the prefab for the current mode and records the fight. Tick hides the
 * hint once ten seconds have passed since Init.
 */
using System;
using UnityEngine;

public class PartAthShootTip : UIFight.Part.PartBase
{
    public GameObject root;
    private float tick;

    public void Init(Transform parent)
    {
        int val = PlayerPrefs.GetInt(SystemSetStaticData.AutoFireCount, 0);
        // The counter goes up on every Init while it is below 5, whether or not a hint was loaded,
        // so hints stop after five such Inits.
        if (val < 5)
        {
            if(ProxyPlayer.Instance.AutoFire)
            {
                // These modes show the hint only while auto fire is on, whereas "Ath" shows it
                // regardless.
                if (PhotonTool.lastRoomData.gameMode == "GAth"
                    || PhotonTool.lastRoomData.gameMode == "Gtrb"
                    || PhotonTool.IsInSingleMission())
                {
                    Load(parent);
                }
            }
            
            if (PhotonTool.lastRoomData.gameMode == "Ath")
            {
                Load(parent);
            }
            PlayerPrefs.SetInt(SystemSetStaticData.AutoFireCount, ++val);
        }
        tick = Time.time;
    }

    public void Tick()
    {
        // Callers invoke this repeatedly. Hide ignores a missing or already hidden root, so calls
        // after the timeout do nothing more.
        if (Time.time - tick > 10)
        {
            Hide();
        }
    }

    public void SetPosition(Vector3 position)
    {
        if (root != null)
        {
            root.transform.localPosition = position;
        }
    }

    public void Hide()
    {
        if (root != null && root.activeSelf)
        {
            root.SetActive(false);
        }
    }

    protected void Load(Transform parent)
    {
        GameObject prefab = Resources.Load("Hud/UIFightComponent/UIFightPart/PartAthShootTip", typeof(GameObject)) as GameObject;
        prefab = UnityEngine.Object.Instantiate(prefab) as GameObject;
        root = prefab;
        
        Transform tran = root.transform;
        tran.parent = parent;
        tran.Reset();

        UILabel lab = prefab.GetComponentInChildren<UILabel>();
        if (lab != null)
        {
            // The "Ath" mode gets the manual-shot text, and every other mode that loads the hint
            // gets the auto-fire text.
            if (PhotonTool.lastRoomData.gameMode == "Ath")
                lab.text = LanguageManager.GetText(LanguageKey.GUIDE_TIP_PARTSHOOT);
            else
                lab.text = LanguageManager.GetText(LanguageKey.GUIDE_TIP_PARTSHOOTAUTO);
        }
    }
}
