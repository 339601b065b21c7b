/*
 * Title entry with an icon sprite and a text label.
 */
using UnityEngine;

public class TitleItem : MonoBehaviour {
    public UISprite TiTleIcon;
    public UILabel TitleLbl;
    public void InitTitleItem()
    {
        
    }
}
