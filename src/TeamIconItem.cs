/*
 * Shows one team icon sprite whose alpha follows its horizontal place in a SelectTeamIconPanel.
 * Init must run first, since Update uses the panel reference it stores.
 */
using UnityEngine;

public class TeamIconItem : MonoBehaviour {
    public UISprite Icon;

    private int _id;
    private SelectTeamIconPanel _selectIconPanel;

    public void Init(int id, SelectTeamIconPanel selectIconPanel)
    {
        _id = id;
        ShowSprite(_id, Icon);

        _selectIconPanel = selectIconPanel;
        // Adds the scroll view's offset to the item's own x, so the fade is measured from the
        // visible centre rather than the grid origin.
        Icon.alpha = _selectIconPanel.GetEffectAlphaValue(gameObject.transform.localPosition.x + _selectIconPanel.ScrollView.transform.localPosition.x);
    }

    public void ShowSprite(int id, UISprite icon)
    {
        string str = GameStaticData.GetTeamIconSprite(id);
        // The atlas is loaded from the same name as the sprite before the sprite is set.
        icon.atlas = UITools.UpdateAtlas(str);
        icon.spriteName = str;
        icon.MakePixelPerfect();
    }

    void Update()
    {
        // Alpha is recomputed only every third frame (frames 9 and 12, but not 10 or 11) to cut
        // work while scrolling.
        if (Time.frameCount % 3 == 0)
        {
            Icon.alpha = _selectIconPanel.GetEffectAlphaValue(gameObject.transform.localPosition.x + _selectIconPanel.ScrollView.transform.localPosition.x);
        }
    }

}
