/*
 * Keeps the Input Manager button and axis names in one place, so code such as VRFOVAdjust passes
 * these fields to Input instead of literal strings.
 */
using UnityEngine;


public static class GamePadConfig
{
	/// <summary>
	/// These are mutable statics, so any assignment changes the name that every later reader uses.
	/// </summary>
	public static string BtnA = "BtnA";
	public static string BtnB = "BtnB";
	public static string BtnX = "BtnX";
	public static string BtnY = "BtnY";
	public static string BtnLB = "BtnLB";
	public static string BtnLT = "BtnLT";
	public static string BtnRT = "BtnRT";
	public static string BtnRB = "BtnRB";
	public static string AxisHorCro = "HorCro";
	public static string AxisVerCro = "VerCro";

	public static string BtnLB_PC = "BtnLB_PC";
	public static string BtnRB_PC = "BtnRB_PC";
	public static string AxisT = "AxisT_PC";
	public static string HorizontalR_PC = "HorizontalR_PC";
	public static string VerticalR_PC = "VerticalR_PC";

}
