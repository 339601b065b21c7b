/*
 * Shows one match entry: its name, its Unix time formatted as MM/dd HH:mm, and a background chosen
 * by quality.
 */
using UnityEngine;

public class ESReportMatchItem : MonoBehaviour 
{
    public UILabel nameLab;
    public UILabel timeLab;
    public UISprite qualitySp;

    private ESMatchData _vData;
    public ESMatchData Data { get { return _vData; } }

    public void OnInitItem(ESMatchData vData)
    {
        _vData = vData;
        nameLab.text = vData.name;
        timeLab.text = GTool.UnixToDateTime(vData.time).ToString("MM/dd HH:mm");
        InitQualityBG(qualitySp, vData.quality);
    }

    public void InitQualityBG(UISprite txu,int quality)
    {
        // Qualities 1 to 4 map to green, blue, purple and orange tabs; any other value leaves the
        // current sprite unchanged.
        if (quality == 1)
        {
            txu.spriteName = "comm_1_board_tab_green_dj";
        }
        else if (quality == 2)
        {
            txu.spriteName = "comm_1_board_tab_blue_dj";
        }
        else if (quality == 3)
        {
            txu.spriteName = "comm_1_board_tab_purple_dj";
        }
        else if (quality == 4)
        {
            txu.spriteName = "comm_1_board_tab_orange_dj";
        }
    }
}
