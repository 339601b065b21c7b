/*
 * Places four stretched strips around a central background sprite to fill the space outside it on
 * each side. In Start each strip is set at the sprite's edge, sized to half its stretch container
 * along its axis, and padded by half the sprite's size.
 */
using UnityEngine;

/// <summary>
/// Fill back ground.
/// </summary>
public class FillBackGround : MonoBehaviour
{
    public UISprite backGround;

    public UIStretch upBG;
    public UIStretch downBG;
    public UIStretch leftBG;
    public UIStretch rightBG;

    private float _bgWidth;
    private float _bgHeight;

    void Start()
    {
        _bgWidth = backGround.width;
        _bgHeight = backGround.height;
        ////上
        upBG.transform.localPosition = new Vector3(0, _bgHeight / 2, 0);
        // Example: a background 400 high puts the top strip at y=200 with 200 of border padding.
        upBG.relativeSize.y = 0.5f;
        upBG.borderPadding.y = _bgHeight / 2;

        //下
        downBG.transform.localPosition = new Vector3(0, -_bgHeight / 2, 0);
        downBG.relativeSize.y = 0.5f;
        downBG.borderPadding.y = _bgHeight / 2;

        //左
        leftBG.transform.localPosition = new Vector3(-_bgWidth / 2, 0, 0);
        leftBG.relativeSize.x = 0.5f;
        leftBG.borderPadding.x = _bgWidth / 2;

        //右
        rightBG.transform.localPosition = new Vector3(_bgWidth / 2, 0, 0);
        rightBG.relativeSize.x = 0.5f;
        rightBG.borderPadding.x = _bgWidth / 2;
    }

}
