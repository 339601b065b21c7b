/*
 * Pairs a tip's description text with a float duration value.
 */
using UnityEngine;

public struct UITipsNode {
	public string desc;
	public float dur;

	public UITipsNode( string desc, float dur)
    {
		this.desc = desc;
		this.dur = dur;
	}
}
