/*
 * Shows the local player's rank. RefreshPlayerRank clears the digit sprites and stores the text,
 * and the next Update copies it to RankLabel. A rank above 1000, or a rank of 0, shows "1000+", so
 * 1500 gives "1000+" and 42 gives "42".
 */
using UnityEngine;

public class RankListPlayerRankManager : MonoBehaviour
{
    public UISprite[] sprites;
    public UILabel RankLabel;

    /// <summary>
    /// RankLabel is written only after a refresh sets the flag, so this starting value is never
    /// shown by itself.
    /// </summary>
    private string RankLabelStr = "1000+";

    private bool isRefreshRank;

    void Start()
    {
        Clear();
    }

    void Update()
    {
        if (isRefreshRank)
        {
            RankLabel.text = RankLabelStr;
            isRefreshRank = false;
        }
    }

    private void Clear()
    {
        int i = sprites.Length;
        while ((--i) > -1)
        {
            sprites[i].spriteName = string.Empty;
        }
    }

    public void RefreshPlayerRank(int vPlayerRank)
    {
        Clear();
        if (vPlayerRank > 1000 || vPlayerRank == 0)
        {
            RefreshShow("1000+");
        }
        else
        {
            RefreshShow(vPlayerRank.ToString());
        }
    }

    private void RefreshShow(string vStr)
    {
        RankLabelStr = vStr;
        isRefreshRank = true;
    }
}
