/*
 * Lazily created singleton holding screen, touch, aiming and sensitivity tuning values with
 * built-in defaults. Parse overwrites them from XML whose ROWDATA node holds ROW elements. Each
 * child present replaces its field, so later rows override earlier ones. Most integers are stored
 * in thousandths and scaled by 0.001, while screen size and sensitivities stay whole and zones and
 * syncrate are invariant-culture floats. moveMode is loaded lazily from PlayerPrefs, and
 * SetMoveMode writes PlayerPrefs without changing the cached value.
 */
using System;
using System.Globalization;
using UnityEngine;

public class GameOption
{
	private static GameOption mInst;
	public float standardscreenwidth = 1920f;
	public float standardscreedheight = 1080f;
	public float syncrate = 0.15f;
	public int moveframe = 40;
	public float mintouchmove = 12f;
	/// <summary>
	/// None means the mode has not yet been loaded from PlayerPrefs.
	/// </summary>
	private MoveMode _moveMode = MoveMode.None;
	public float jumpweaken = 1f;
	public float aimsleep = 0.05f;
	public float aimstoppixel = 1f;
	public float silentrunsleep = 1f;
	public float walkBobbingSpeed = 0.13f;
	public float silentrun = 15f;
	public float compassarea = 40f;
	/// <summary>
	/// Rects are (x, y, width, height). The defaults span x 0 to 0.45 for moving and 0.475 to 0.975
	/// for looking.
	/// </summary>
	public Rect moveZone = new Rect(0f, 0f, 0.45f, 1f);
	public Rect lookZone = new Rect(0.475f, 0f, 0.5f, 1f);
	public float dpirate = 480f;
	public string crosshairStyle = "comm_1_icon_aimfire_2";
	public Color crosshairColor1 = Color.green;
	public Color crosshairColor2 = Color.red;
	public float sensvertical = 540f;
	public float senshorizontal = 850f;
	public static GameOption Inst
	{
		get
		{
			if (GameOption.mInst == null)
			{
				GameOption.mInst = new GameOption();
			}
			return GameOption.mInst;
		}
	}
	public MoveMode moveMode
	{
		get
		{
			if (this._moveMode == MoveMode.None)
			{
				// A stored 0 gives Free. Any other value, or the default of 1 when the key is
				// missing, gives Fixed.
				this._moveMode = ((PlayerPrefs.GetInt(SystemSetStaticData.ShootButtonType.ToString(), 1) == 0) ? MoveMode.Free : MoveMode.Fixed);
			}
			return this._moveMode;
		}
		set
		{
			this._moveMode = value;
		}
	}
	public void SetMoveMode(MoveMode mode)
	{
		// Only persists the choice. The moveMode property keeps its cached value until it is
		// assigned.
		PlayerPrefs.SetInt(SystemSetStaticData.ShootButtonType.ToString(), (mode == MoveMode.Free) ? 0 : 1);
	}
	public void Parse(string content)
	{
		// Null or empty text leaves every value unchanged.
		if (string.IsNullOrEmpty(content))
		{
			return;
		}
		var xMLManager = new System.Xml.XmlDocument();
		xMLManager.LoadXml(content);
		var xmlNode = xMLManager.SelectSingleNode("ROWDATA");
		foreach (System.Xml.XmlNode xmlNode2 in xmlNode)
		{
			if (xmlNode2.Name == "ROW")
			{
				string text = null;
				string[] array = null;
				if (xmlNode2.SelectSingleNode("standardscreen") != null)
				{
					text =xmlNode2.SelectSingleNode("standardscreen").InnerText;
					// Expects width|height, for example 1920|1080. int.Parse here uses the current
					// culture.
					array = text.Split(new char[]
					{
						'|'
					});
					this.standardscreenwidth = int.Parse(array[0]);
					this.standardscreedheight = int.Parse(array[1]);
				}
				if (xmlNode2.SelectSingleNode("moveframe") != null)
				{
					text =xmlNode2.SelectSingleNode("moveframe").InnerText;
					this.moveframe = int.Parse(text);
				}
				if (xmlNode2.SelectSingleNode("mintouchmove") != null)
				{
					text =xmlNode2.SelectSingleNode("mintouchmove").InnerText;
					// Thousandths: a stored 12000 becomes 12.
					this.mintouchmove = int.Parse(text) * 0.001f;
				}
				if (xmlNode2.SelectSingleNode("moveZone") != null)
				{
					text =xmlNode2.SelectSingleNode("moveZone").InnerText;
					array = text.Split(new char[]
					{
						'|'
					});
					// Four '|'-separated floats in x|y|width|height order.
					this.moveZone = new Rect(float.Parse(array[0], CultureInfo.InvariantCulture), float.Parse(array[1], CultureInfo.InvariantCulture), float.Parse(array[2], CultureInfo.InvariantCulture), float.Parse(array[3], CultureInfo.InvariantCulture));
				}
				if (xmlNode2.SelectSingleNode("lookZone") != null)
				{
					text =xmlNode2.SelectSingleNode("lookZone").InnerText;
					array = text.Split(new char[]
					{
						'|'
					});
					this.lookZone = new Rect(float.Parse(array[0], CultureInfo.InvariantCulture), float.Parse(array[1], CultureInfo.InvariantCulture), float.Parse(array[2], CultureInfo.InvariantCulture), float.Parse(array[3], CultureInfo.InvariantCulture));
				}
				if (xmlNode2.SelectSingleNode("jumpweaken") != null)
				{
					text =xmlNode2.SelectSingleNode("jumpweaken").InnerText;
					this.jumpweaken = int.Parse(text) * 0.001f;
				}
				if (xmlNode2.SelectSingleNode("dpirate") != null)
				{
					text =xmlNode2.SelectSingleNode("dpirate").InnerText;
					// Also scaled, so a stored 480000 reproduces the 480 default.
					this.dpirate = int.Parse(text) * 0.001f;
				}
				if (xmlNode2.SelectSingleNode("aimsleep") != null)
				{
					text =xmlNode2.SelectSingleNode("aimsleep").InnerText;
					this.aimsleep = int.Parse(text) * 0.001f;
				}
				if (xmlNode2.SelectSingleNode("aimstoppixel") != null)
				{
					text =xmlNode2.SelectSingleNode("aimstoppixel").InnerText;
					this.aimstoppixel = int.Parse(text) * 0.001f;
				}
				if (xmlNode2.SelectSingleNode("silentrun") != null)
				{
					text =xmlNode2.SelectSingleNode("silentrun").InnerText;
					this.silentrun = int.Parse(text) * 0.001f;
				}
				if (xmlNode2.SelectSingleNode("compassarea") != null)
				{
					text =xmlNode2.SelectSingleNode("compassarea").InnerText;
					this.compassarea = int.Parse(text) * 0.001f;
				}
				if (xmlNode2.SelectSingleNode("senshorizontal") != null)
				{
					text =xmlNode2.SelectSingleNode("senshorizontal").InnerText;
					// Sensitivities are stored as whole numbers and are not scaled.
					this.senshorizontal = int.Parse(text);
				}
				if (xmlNode2.SelectSingleNode("sensvertical") != null)
				{
					text =xmlNode2.SelectSingleNode("sensvertical").InnerText;
					this.sensvertical = int.Parse(text);
				}
				if (xmlNode2.SelectSingleNode("syncrate") != null)
				{
					text =xmlNode2.SelectSingleNode("syncrate").InnerText;
					// The one scalar read as a decimal float, for example 0.15.
					this.syncrate = float.Parse(text, CultureInfo.InvariantCulture);
				}
			}
		}
	}
}
