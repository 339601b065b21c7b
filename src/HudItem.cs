/*
 * Base class for HUD elements: an ID slot, an empty overridable Clear for resetting, and a helper
 * that sets a sprite's name, optionally swapping its atlas first and resizing it pixel-perfect.
 */
using UnityEngine;
using Interface;

public abstract class HudItem : MonoDebug, IClear
{
    [HideInInspector]
    public int ID;

    public virtual void Clear()
    {

    }

    protected void updateSpriteImage(UISprite obj, string showImageName, bool makePerfect = false, UIAtlas atlas=null)
    {
        UISprite sp = obj;
        if (sp == null) return;
        if (atlas != null)
            sp.atlas = atlas;
        sp.spriteName = showImageName;
        if (makePerfect)
            sp.MakePixelPerfect();
    }
}
