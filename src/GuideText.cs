/*
 * Holds a guide tip's background and label; show replaces the label's text.
 */
using UnityEngine;

public class GuideText : MonoBehaviour {

    public UISprite bg;

    public UILabel text;

    public int CellHight = 188;

    public int Wide = 66;

    public void show(string str) 
    {
        text.text = str;
    }
}
