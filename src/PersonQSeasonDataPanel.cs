/*
 * Calls CreateItem once per rank slot, RankLength (6) times with the same data, and only when
 * QualifyingPersonData exists. CreateItem and RefreshData write nothing.
 */
using UnityEngine;

public class PersonQSeasonDataPanel : MonoBehaviour {

    int RankLength = 6;

    public void InitPanel(WinQualifyingPersonPanel PanelManager)
    {
       
        QualifyingPersonData data = GameProData.Inst().player.me.QualifyingPersonData;

        if (data != null)
        {
            for (int i = 0; i < RankLength; i++)
            {
               CreateItem(data);
            }
        }
    }

    void CreateItem(QualifyingPersonData data)
    {
    }
    
    public void RefreshData(QualifyingPersonData data)
    {
        if (data != null)
        {
        }
    }
}
