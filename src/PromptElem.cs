/*
 * One queued prompt: its kind, loosely typed parameters and seconds on screen.
 */
using UnityEngine;

public class PromptElem
{
	public PromptSystemManager.PromptType type;
	public object[] param;
	public float ShowTime;
}
