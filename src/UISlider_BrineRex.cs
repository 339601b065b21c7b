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
}
