/*
 * Shows one honor-level row. InitItem hides GetBtn, the state label and the buff label, then shows
 * the name as "name Lv level", such as "Name Lv3". It sets the icon and binds GetBtn to
 * ButtonClick, whose body is empty. CullingIcon is left for PlayerRankManager to hide.
 */
using UnityEngine;

public class RankItem : MonoBehaviour
{
    public UILabel NameLbl;
    public UISprite RankIcon;
    public UILabel RankBuffLbl;
    public UILabel StateLbl;
    public GameObject GetBtn;    
    public UISprite CullingIcon;

    public void InitItem(Levelup data)
    {
        GetBtn.SetActive(false);
        StateLbl.gameObject.SetActive(false);
        RankBuffLbl.gameObject.SetActive(false);
        NameLbl.text = data.name+" Lv"+data.level;
        RankIcon.spriteName = data.icon;
        // The sprite name is set first because the atlas is looked up from that name.
        RankIcon.atlas = UITools.UpdateAtlas(RankIcon.spriteName);
        UIEventListener.Get(GetBtn).onClick = ButtonClick;
    }

    public void ButtonClick(GameObject go)
    {

    }
}
