using UnityEngine;

/// <summary>
/// The project's slider for experience bars: NGUI's UISlider, plus an Offset in pixels by which
/// the foreground is kept from the ends of the bar.
/// </summary>
public class UISlider_BrineRex : UISlider
{
    /// <summary>
    /// Pixels between the bar's ends and the foreground.
    /// </summary>
    public int Offset = 0;

    /// <summary>
    /// Draws the foreground from Offset pixels after its start to Offset pixels before its end, as
    /// much of that as value says.
    /// </summary>
    void LateUpdate()
    {
        UIBasicSprite fg = foregroundWidget as UIBasicSprite;
        if (fg == null || fg.width <= 0)
        {
            return;
        }
        float inset = Mathf.Clamp((float)Offset / fg.width, 0f, 0.5f);
        fg.drawRegion = new Vector4(inset, 0f, inset + value * (1f - 2f * inset), 1f);
    }
}
