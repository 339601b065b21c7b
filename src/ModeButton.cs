/*
 * Widget references for a mode item's sub-mode button.
 */
using UnityEngine;

public class ModeButton : MonoBehaviour
{
    public UISprite ModeLabel_Icon;
    public UITexture CullingIcon;
    public UISprite ModeName;
}
