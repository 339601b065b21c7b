/*
 * Shows one map choice: SetData sets the icon's atlas and sprite from the map's minimap name and
 * stores its id as a string, and null data leaves everything unchanged.
 */
using UnityEngine;


public class SetMapItem : MonoBehaviour
{
    public UISprite mapIcon;
    public UISprite selectStateIcon;
    public string mapId;

    #region InitData

    public void SetData(XmlMap data)
    {
        if (data != null)
        {
            mapIcon.atlas = UITools.UpdateAtlas(data.minimapName);
            mapIcon.spriteName = data.minimapName;

            mapId = data.id.ToString();
        }
    }

    #endregion
}
