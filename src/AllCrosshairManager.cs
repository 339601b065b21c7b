/*
 * Keeps at most one crosshair under _parent at a time, built from either the normal or the
 * circular prefab, and drives it from settings that SetCrosshairShow merges into a
 * NoneCrosshairType one field per call. Each call works out the visible state again from all
 * stored settings. Any hide flag destroys every crosshair, the style picks which prefab lives, and
 * the chosen manager then receives color, distance and show flag. DestroyAllButName removes
 * whichever instance the style does not use. ShowHitOtherUIEffect separately replaces a one-off
 * hit effect under the same parent.
 */
using System;
using UnityEngine;

public class AllCrosshairManager : MonoBehaviour
{
	public Transform _parent;

	public GameObject NormalCrosshairPrefab;

	private GameObject NormalCrosshair;

	private NormalCrosshairManager _normalCrosshairManager;

	public GameObject CircularCrosshairPrefab;

	private GameObject CircularCrosshair;

	private CircularCrosshairManager _circularCrosshairManager;

	private NoneCrosshairType _data;

	public HitOtherEffectType _type;

	private FightUIHitOther _uiHitOther;

	public GameObject HitOtherPrefab;

	public bool isShowCrosshair = true;

	private void Start()
	{
	}

	public void InitNormalCrosshair()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Any earlier effect is destroyed first, so repeated hits never stack; with _type None the
	/// call only clears it. The new instance is parented to _parent at unit scale and the local
	/// origin, and receives the current _type.
	/// </summary>
	public void ShowHitOtherUIEffect()
	{
		if (this._uiHitOther != null)
		{
			UnityEngine.Object.Destroy(this._uiHitOther.gameObject);
		}
		if (this._type == HitOtherEffectType.None)
		{
			return;
		}
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.HitOtherPrefab);
		gameObject.transform.parent = this._parent;
		gameObject.transform.localScale = Vector3.one;
		gameObject.transform.localPosition = Vector3.zero;
		this._uiHitOther = gameObject.GetComponent<FightUIHitOther>();
		this._uiHitOther._type = this._type;
	}

	/// <summary>
	/// vData must box the type each case reads: bool for IsShow, float for Distance, int for both
	/// enum cases; any other boxed type throws InvalidCastException when unboxed. Fields not named
	/// by vType keep their earlier values, and _data is created on the first call.
	/// </summary>
	public void SetCrosshairShow(CrosshairValueType vType, object vData)
	{
		if (this._data == null)
		{
			this._data = new NoneCrosshairType();
		}
		switch (vType)
		{
		case CrosshairValueType.IsShow:
			this._data._crosshair = (bool)vData;
			break;
		case CrosshairValueType.Distance:
			this._data._distance = (float)vData;
			break;
		case CrosshairValueType.ColorType:
			this._data._ColorType = (CrosshairColorType)((int)vData);
			break;
		case CrosshairValueType.StyleType:
			this._data._StyleType = (CrosshairStyleType)((int)vData);
			break;
		}
		// If any of these three flags is false, everything is hidden, whatever the style.
		if (!this._data._crosshair || !GameStaticData.IsOverFightTimeDown || !this.isShowCrosshair)
		{
			this.DestroyAllButName(string.Empty);
			return;
		}
		if (this._data._StyleType == CrosshairStyleType.None)
		{
			if (this.NormalCrosshair == null)
			{
				this.NormalCrosshair = (GameObject)UnityEngine.Object.Instantiate(this.NormalCrosshairPrefab);
				this.NormalCrosshair.transform.parent = this._parent;
				this.NormalCrosshair.transform.localScale = Vector3.one;
				this.NormalCrosshair.transform.localPosition = Vector3.zero;
				this._normalCrosshairManager = this.NormalCrosshair.GetComponent<NormalCrosshairManager>();
			}
			// Example: with style None and a circular instance present, the circular one is
			// destroyed and the normal one kept, then color, distance and show flag are passed to
			// it.
			this.DestroyAllButName(this.NormalCrosshair.name);
			this._normalCrosshairManager.SetCrosshairValue(this._data._ColorType, this._data._distance, this._data._crosshair);
		}
		else if (this._data._StyleType == CrosshairStyleType.Circular)
		{
			if (this.CircularCrosshair == null)
			{
				this.CircularCrosshair = (GameObject)UnityEngine.Object.Instantiate(this.CircularCrosshairPrefab);
				this.CircularCrosshair.transform.parent = this._parent;
				this.CircularCrosshair.transform.localScale = Vector3.one;
				this.CircularCrosshair.transform.localPosition = Vector3.zero;
				this._circularCrosshairManager = this.CircularCrosshair.GetComponent<CircularCrosshairManager>();
			}
			this.DestroyAllButName(this.CircularCrosshair.name);
			this._circularCrosshairManager.SetCrosshairValue(this._data._ColorType, this._data._distance, this._data._crosshair);
		}
		else
		{
			this.DestroyAllButName(string.Empty);
		}
	}

	/// <summary>
	/// Compares by GameObject name, so string.Empty matches neither instance and destroys both,
	/// since Instantiate names clones with a "(Clone)" suffix and never leaves them empty.
	/// </summary>
	private void DestroyAllButName(string vButName)
	{
		if (this.NormalCrosshair != null && this.NormalCrosshair.name != vButName)
		{
			UnityEngine.Object.Destroy(this.NormalCrosshair);
		}
		if (this.CircularCrosshair != null && this.CircularCrosshair.name != vButName)
		{
			UnityEngine.Object.Destroy(this.CircularCrosshair);
		}
	}
}
