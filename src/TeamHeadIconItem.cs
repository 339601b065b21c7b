/*
 * One icon in the team icon picker. It draws its icon sprite and keeps fading the icon according
 * to its distance from the scroll view's centre, using the panel's alpha curve.
 */
using UnityEngine;
using Broadcast;
using CSUI;

public class TeamHeadIconItem : MonoBehaviour
{

    public UISprite Icon;
    private int _id;
    private SelectTeamHeadPanel _selectIconPanel;

    public void Init(int id, SelectTeamHeadPanel selectIconPanel)
    {
        _id = id;
        this.ShowSprite(_id, Icon);

        _selectIconPanel = selectIconPanel;

        Icon.alpha = _selectIconPanel.GetEffectAlphaValue(this.gameObject.transform.localPosition.x + _selectIconPanel.ScrollView.transform.localPosition.x);
    }

    public void ShowSprite(int id, UISprite icon)
    {
        string spriteName = GameStaticData.GetTeamIconSprite(id);
        icon.atlas = UITools.UpdateAtlas(spriteName);
        icon.spriteName = spriteName;
        icon.MakePixelPerfect();
    }

    /// <summary>
    /// Broadcasts this icon's id as the selected team icon.
    /// </summary>
    public void ShowCondition()
    {
        BroadcastMsg.Instance.Broadcast<int>(SeasonTeamPanelMsg.TQGetCreateTeamPanelSelectIcon.ToString(), _id);
    }

    void Update()
    {
        // The alpha is recomputed every third frame from the item's x plus the scroll view's x.
        if (Time.frameCount % 3 == 0)
        {
            Icon.alpha = _selectIconPanel.GetEffectAlphaValue(this.gameObject.transform.localPosition.x + _selectIconPanel.ScrollView.transform.localPosition.x);
        }
    }
}
