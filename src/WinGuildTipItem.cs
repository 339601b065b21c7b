/*
 * A log row that alternates its background by position and shows a GuildLogBook entry's time and
 * text.
 */
using UnityEngine;
using System;

public class WinGuildTipItem : MonoBehaviour {

    public UISprite BgWhite;
    public UISprite BgBlack;

    public UILabel Time;
    public UILabel Value;
	// Use this for initialization
    public void Init(GuildLogBook data)
    {
        // The GameObject name must be an integer string set by the owner. An odd index such as "3"
        // shows the black background, and an even one shows the white.
        var index = Int32.Parse(this.gameObject.name);
        if (index % 2 == 1)
        {
            BgWhite.gameObject.SetActive(false);
            BgBlack.gameObject.SetActive(true);
        }
        else
        {
            BgWhite.gameObject.SetActive(true);
            BgBlack.gameObject.SetActive(false);
        }
        Time.text = data.GetTimeValue();
        Value.text = data.GetValue();
     }
	
}
