/*
 * A Button variant whose three label markup overrides all wrap the text in the same white color
 * tag.
 */
using UnityEngine;
using Logic;

[RequireComponent(typeof(BoxCollider))]
[ExecuteInEditMode]
public class ButtonWhite : Button
{
    protected override string labelNormalColor
    {
        get { return "[ffffff]{0}[-]"; }
    }

    protected override string labelHoverColor
    {
        get { return "[ffffff]{0}[-]"; }
    }

    protected override string labelGrayColor
    {
        get { return "[ffffff]{0}[-]"; }
    }
}
