/*
 * Holds labels for fight statistics such as wins, matches, enemies, headshots and deaths; neither
 * InitPanel nor RefreshData writes to them.
 */
using UnityEngine;

public class PersonQFightInfoPanel : MonoBehaviour {

    public UILabel winMatch;
    public UILabel fightMatch;
    public UILabel fightEnemy;
    public UILabel Headshots;
    public UILabel Death;

    public void InitPanel(WinQualifyingPersonPanel PanelManager)
    {
    }

    public void RefreshData(QualifyingPersonData data)
    {
        if (data != null)
        {
        }
    }
      
}
