/*
 * Icon in the team-icon carousel. Init shows the sprite for its id and fades it by its horizontal
 * offset from the scroll view, using SelectQualifyingIconPanel.GetEffectAlphaValue. Update repeats
 * the fade every third frame. ShowCondition broadcasts the id as the selected icon.
 */
using UnityEngine;
using Broadcast;

public class QualyfingIconItem : MonoBehaviour 
{
    public UISprite Icon;
    int _id;
    SelectQualifyingIconPanel _selectIconPanel;

    public void Init(int id, SelectQualifyingIconPanel selectIconPanel)
    {
        _id = id;
        ShowSprite(_id, Icon);
        _selectIconPanel = selectIconPanel;
        Icon.alpha = _selectIconPanel.GetEffectAlphaValue( this.gameObject.transform.localPosition.x + _selectIconPanel.ScrollView.transform.localPosition.x);
    }

    public void ShowSprite(int id, UISprite icon)
    {
        string iconName = GameStaticData.GetTeamIconSprite(id);
        icon.atlas = UITools.UpdateAtlas(iconName);
        icon.spriteName = iconName;
        icon.MakePixelPerfect();
    }

    public void ShowCondition()
    {
        BroadcastMsg.Instance.Broadcast<int>(QualifuingWinMsg.GetCreateTeamPanelSelectIcon.ToString(), _id);
    }
 
    void Update()
    {
        // The fade is recomputed only when frameCount is divisible by 3; at 60 fps that is 20
        // times a second.
        if(Time.frameCount % 3 == 0)
        {
            Icon.alpha = _selectIconPanel.GetEffectAlphaValue(this.gameObject.transform.localPosition.x + _selectIconPanel.ScrollView.transform.localPosition.x);
        }
	}
}
