/*
 * Holds the UI references for one pool entry: an icon, a name label and two background sprites,
 * plus a private RanageData field.
 */
using UnityEngine;

public class RangeItem : MonoBehaviour {
    public UISprite iconSp;
    public UILabel rangeNameLabel;
    public UISprite rangeBackByType1;
    public UISprite rangeBackByType2;
    private RanageData _data;
}
