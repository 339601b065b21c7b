/*
 * Shows the local player's total qualifying score as the sum of scoreList. It also sets the slider
 * to a fixed half and picks the rank sprite's atlas, but only when QualifyingPersonData exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class PersonQInfoPanel : MonoBehaviour {

    public UILabel score;            //总分
    public UISlider slider;
    public UISprite Rank;             //排名

    public void InitPanel(WinQualifyingPersonPanel PanelManager)
    {
        QualifyingPersonData data = GameProData.Inst().player.me.QualifyingPersonData;
        if (data != null)
        {
            List<int> scor = data.scoreList;
            int num = 0;
            // Sums every entry; with scores 10, 20, 0, 5, 0, 0 the label reads 35.
            for(int id = 0;id < scor.Count;id++)
            {
                num += scor[id];
            }
            score.text = num.ToString();
            slider.value = 0.5f;
            Rank.atlas = UITools.UpdateAtlas(Rank.spriteName);
        }
        
    }

    public void RefreshData(QualifyingPersonData data)
    {
        if (data != null)
        {
        }
    }
}
