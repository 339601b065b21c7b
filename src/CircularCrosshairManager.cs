/*
 * Picks one of five sprite names for the circular crosshair from the spread distance as a fraction
 * of screen width. The names come from the white or red set, according to the color type.
 */
using UnityEngine;

public class CircularCrosshairManager : MonoBehaviour
{
	public UISprite showSprite;

	public string[] WhiteSprites;

	public string[] RedSprites;

	private CrosshairColorType _type;

	private float distance;

	private float[] vDis = new float[]
	{
		0.01f,
		0.02f,
		0.03f,
		0.04f,
		0.05f
	};

	private bool crosshair = true;

	private string[] vIndex;

	private void Start()
	{
		this.vIndex = this.WhiteSprites;
	}

	public void SetCrosshairValue(CrosshairColorType vType, float vDistance, bool vCrosshair)
	{
		// Only White and Red switch sets; any other color keeps the previous set. Before Start
		// runs, vIndex is null, so nothing is drawn.
		if (this._type != vType)
		{
			this._type = vType;
			if (this._type == CrosshairColorType.White)
			{
				this.vIndex = this.WhiteSprites;
			}
			if (this._type == CrosshairColorType.Red)
			{
				this.vIndex = this.RedSprites;
			}
		}
		this.distance = vDistance;
		this.crosshair = vCrosshair;
		if (this.crosshair && this.vIndex != null)
		{
			// Example: distance 30 on a screen 1280 pixels wide gives about 0.023, above 0.02 and
			// at most 0.03, so vIndex[2] is used. Anything above 0.04 uses vIndex[4], so each set
			// needs five names.
			if (this.distance / Screen.width <= this.vDis[0])
			{
				this.showSprite.spriteName = this.vIndex[0];
			}
			else if (this.distance / Screen.width <= this.vDis[1])
			{
				this.showSprite.spriteName = this.vIndex[1];
			}
			else if (this.distance / Screen.width <= this.vDis[2])
			{
				this.showSprite.spriteName = this.vIndex[2];
			}
			else if (this.distance / Screen.width <= this.vDis[3])
			{
				this.showSprite.spriteName = this.vIndex[3];
			}
			else
			{
				this.showSprite.spriteName = this.vIndex[4];
			}
			this.showSprite.MakePixelPerfect();
		}
	}
}
