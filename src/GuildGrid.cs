/*
 * Pairs a UIGrid with its selection frame and the sprite cells built inside it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GuildGrid
{
    public UIGrid grid;
	public UISprite frame;
    [NonSerialized]
    public List<UISprite> items = new List<UISprite>();
}
