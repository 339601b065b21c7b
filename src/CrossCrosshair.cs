/*
 * Positions the four arms of a cross-shaped crosshair around its center according to a spread
 * distance, and colors every listed sprite from the game options. Init caches the transform and
 * applies a named style. After that, SetCrosshair is called with a spread, each frame through the
 * base class's DrawCrosshair while the crosshair is active, and it does nothing until Init has
 * run.
 */
using Combat.Controller;
using Combat.Enum;
using System;
using UnityEngine;

public class CrossCrosshair : Crosshair
{
    public UISprite LeftSprite;
    public UISprite TopSprite;
    public UISprite RightSprite;
    public UISprite BottomSprite;
    public UISprite CenteredSprite;
    public string[] nameList;
    public UISprite[] items;
    private string[] types;
    private CrosshairColorType type;
    private Transform self;
    public override void Init(string style)
    {
        self = base.transform;
        CrosshairStyle.SetCrosshairStyle(this, style);
    }

    public override void SetCrosshair(CrosshairColorType vType, float distance)
    {
        if (self == null)
            return;
        if (types == null)
            types = Enum.GetNames(typeof(CrosshairStyle.Anchor));
        if ((CombatViewerManager.Instance.ViewType == ViewerType.First))
            self.localPosition = Vector3.right * -10000f;
        else
            self.localPosition = Vector3.zero;
        // Arms sit half the spread from center. A spread of 28 puts the item named types[0] at
        // y=14, types[1] at y=-14, types[2] at x=-14 and types[3] at x=14. Items with other names
        // keep their position but are still recolored.
        for (int i = 0, length = items.Length; i < length; i++)
        {
            UISprite sp = items[i];
            Transform tr = sp.transform;
            string name = sp.name;
            if (name.Equals(types[0]))
                tr.localPosition = new Vector3(0, distance / 2f, 0);
            else if (name.Equals(types[1]))
                tr.localPosition = new Vector3(0, -distance / 2f, 0);
            else if (name.Equals(types[2]))
                tr.localPosition = new Vector3(-distance / 2f, 0, 0);
            else if (name.Equals(types[3]))
                tr.localPosition = new Vector3(distance / 2f, 0, 0);
            if (vType == CrosshairColorType.White)
                sp.color = GameOption.Inst.crosshairColor1;
            else
                sp.color = GameOption.Inst.crosshairColor2;
        }
    }

    protected override void SetActive(bool active)
    {
        if (self == null)
            return;
        // Disabling the component stops its per-frame Update. The x offset moves it out of view
        // while y and z are kept.
        enabled = active;
        Vector3 v = self.transform.localPosition;
        v.x = active ? 0 : 10000;
        self.transform.localPosition = v;
    }
}
