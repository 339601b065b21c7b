/*
 * Holds the settings that SetCrosshairShow fills one field per call and then reads as a whole.
 */
using UnityEngine;

public class NoneCrosshairType
{
	public bool _crosshair;

	public float _distance;

	public CrosshairColorType _ColorType;

	public CrosshairStyleType _StyleType;
}
