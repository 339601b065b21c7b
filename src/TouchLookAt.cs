/*
 * Drives a camera look from touch input. Awake routes the sibling TouchInput callbacks to this
 * component. Each Update turns the tracked finger's offset from its start point into pitch and yaw
 * on top of beginRotation, then adds recoil pitch and a smoothed dartle yaw offset. It clamps the
 * pitch, slerps the transform toward the result and places it behind a follow point.
 * RecoilCallback pushes recoil pitch negative and ReSetRotation moves it back each frame; once it
 * is no longer negative, recoil.reset makes the next TouchBegan rebase from the transform's
 * current angles.
 */
using Combat.Define;
using Fighting;
using Mobile.Touch;
using System;
using UnityEngine;

public class TouchLookAt : MonoBehaviour, ITouch
{
	public enum RotationAxes { MouseXAndY = 0, MouseX = 1, MouseY = 2 }
	[System.Serializable]
	public class Follow
	{
		public float right;
		public float minFOV = 25.0f;
		public float maxFOV = 60.0f;
		public float height = 1.7f;
		public float forward = -1f;
		public float distance = 1;
		[NonSerialized] public float preheight = 1.7f;
	}
	public class Recoil
	{
		public float rotationY = 0f;
		public float orgRotationY = 0;
		public float reFreshRotationPerTimeY = 0f;
		public float amount;
		public float defaultAmount;
		public Vector2 dartlecurve;
		public bool reset;
	}
	public enum RotationSpace { None = 0, Fixed = 1, Stake = 2, Forward = 3 }

	/// <summary>
	/// Slerp factor per frame is Time.deltaTime * 30, so at 60 fps the rotation covers about half
	/// the remaining angle each frame.
	/// </summary>
	private const float timerate = 30.0f;

	[NonSerialized] public float screenScaleH;
	[NonSerialized] public float screenScaleW;

	private Transform self;
	private Vector3 prePosition;
    private Vector2 beginRotation = Vector3.zero;
	private Vector2 mdartle = new Vector2();
	/// <summary>
	/// The (pitch, yaw) offset of the current or last drag. The next TouchBegan folds it into
	/// beginRotation unless recoil.reset is set.
	/// </summary>
	private Vector2 endDelta = Vector2.zero;
	private Vector2 preTouch = new Vector2();
	private float sensitivityX = 30;
	private float sensitivityY = 30;
	/// <summary>
	/// sleep is set by a fast move and clears after 0.5 s. aiming clears 2 s after the last begin,
	/// move or stationary event. ForceRotation acts only while aiming is true and sleep is false.
	/// </summary>
	private float sleepTime;
	private bool sleep;
	private float aimTime;
	private bool aiming;
    private float nextFireTime;
    private float rotationX;
    private float rotationY;
	public Camera Camera;
	public Camera WponCamera;

	private Fighting.FightRunData data;
	bool isSnipe = false;

	public float minimumX = -90f;
	public float maximumX = 90f;
	public float minimumY = -80f;
	public float maximumY = 80f;

	public bool _pause;
	public Recoil recoil = new Recoil();
	public Follow follow = new Follow();
    public bool enableUpDown = true;

	public bool pause
	{
		get { return _pause; }
		set
		{
			// On pausing, the current local angles become the new base and the touch is ended, so
			// a stale drag offset is not applied after resuming.
			if (value)
			{
				this.endDelta = Vector2.zero;
				this.recoil.reset = false;
				beginRotation.x = this.transform.localEulerAngles.x;
				beginRotation.y = this.transform.localEulerAngles.y;
				this._RotationX = beginRotation.x;
				this._RotationY = beginRotation.y;
				TouchEnded(0, null);
			}
			this._pause = value;
		}
	}

	public Vector2 touchPos
	{
		get
		{
			// With no finger down, returns the last position seen instead of zero.
			if (this.finger == null) return this.preTouch;
			preTouch = this.finger.position;
			return preTouch;
		}
	}

	public float _RotationX
	{
		get { return rotationX; }
		set
		{
			rotationX = value;
		}
	}

	/// <summary>
	/// y
	/// </summary>
	public float _RotationY
	{
        get { return rotationY; }
		set
		{
			rotationY = value;
		}
	}

	public void SetFightRunData(Fighting.FightRunData data)
    {
        isSnipe = false;
		if (data == null) return;
		this.data = data;
        // isSnipe is true only for a gun whose subclass is S0, and Update then uses JUJIcontrol
        // for horizontal sensitivity. Null data leaves the previous data in place but still clears
        // isSnipe.
        isSnipe = data.classType == (int)EquipClass.GUN ? data.subClass == (int)GunType.S0 : false;
    }
	private Finger finger;

	public void TouchBegan(int fingerID, Finger f)
	{
		this.finger = f;
		aimTime = 0;
		aiming = true;
		// If recoil has fully returned, restart from the transform's angles. Otherwise carry over
		// the last drag so the view continues from where it was. For example, begin (10, 20) with
		// endDelta (5, 30) gives (5, 50): pitch is subtracted because the drag applied it as
		// begin.x - offset.
		if (this.recoil.reset)
		{
            this.recoil.dartlecurve = Vector2.zero;
            this.endDelta = Vector2.zero;
			this.recoil.reset = false;
			beginRotation.x = this.self.localEulerAngles.x;
			beginRotation.y = this.self.localEulerAngles.y;
		}
		else
		{
			beginRotation.x -= endDelta.x;
			beginRotation.y += endDelta.y;
		}

		_RotationX = beginRotation.x;
		_RotationY = beginRotation.y;
	}

	public void TouchMoved(int fingerID, Finger f)
	{
        if (pause) return;
		this.finger = f;
		aimTime = 0;
		aiming = true;
		// A move larger than aimstoppixel pixels in one event starts a 0.5 s sleep that blocks
		// ForceRotation.
		if (f.delta.magnitude > GameOption.Inst.aimstoppixel) { sleep = true; sleepTime = 0; }
	}


	public void TouchEnded(int fingerID, Finger f)
	{
		this.finger = null;
		sleep = false;
	}

	public void TouchStationary(int fingerID, Finger f)
	{
		aimTime = 0;
		aiming = true;
	}

	private void Awake()
	{
		this.self = this.transform;
		prePosition = this.self.position;
        var tempi = this.GetComponent<TouchInput>();
        tempi.onBegan = TouchBegan;
        tempi.onMoved = TouchMoved;
        tempi.onEnded = TouchEnded;
        tempi.onStationary = TouchStationary;
        this.follow.preheight = this.follow.height;
    }

	void Start()
	{
        // Scales are relative to a 1280x720 reference. At 1024x768 the 0.75 aspect branch gives H
        // = 0.9375 + 0.25 = 1.1875 and W = 1.25 + 0.25 = 1.5. At 1920x1080, W = 0.667, which is
        // below 0.668, so both become 0.9. At 1280x720 both are 1.
        screenScaleH = 720 / (float)Screen.height;
        screenScaleW = 1280 / (float)Screen.width;
        if (screenScaleW > 1 || (((float)Screen.height) / Screen.width) == 0.75f)
            { screenScaleH += 0.25f; screenScaleW += 0.25f; }
        else if (screenScaleW < 0.668f)
        { screenScaleH = 0.9f; screenScaleW = 0.9f; }
        else
        { screenScaleH = 1; screenScaleW = 1; }
        beginRotation.x = this.self.localEulerAngles.x;
        beginRotation.y = this.self.localEulerAngles.y;
		_RotationX = beginRotation.x;
		_RotationY = beginRotation.y;
	}

	private void Update()
	{
		if (pause) return;

        if (aiming)
		{
			aimTime += Time.deltaTime;
			if (aimTime > 2) aiming = false;
		}
		if (sleep)
		{
			sleepTime += Time.deltaTime;
			if (sleepTime > 0.5f) sleep = false;
		}
        // Saved so that the assignment at the end of Update restores the current position when
        // LocalHorizontalAndVertical is skipped. When it does run, it overwrites prePosition with
        // the follow position.
        prePosition = this.self.localPosition;

        // While still inside the fire interval set by RecoilCallback, recoil moves by
        // recoil.amount per frame; afterwards it moves by defaultAmount.
        if (Time.time < nextFireTime)recoil.reFreshRotationPerTimeY=recoil.amount;
        else recoil.reFreshRotationPerTimeY =recoil.defaultAmount;

        if (isSnipe)
        {
            // Sensitivity is the option value times a per-player multiplier times a fixed factor
            // times the screen scale. Snipe mode only changes the horizontal multiplier.
            sensitivityX = GameOption.Inst.senshorizontal * SystemSetStaticData.JUJIcontrol * 0.00052f * screenScaleW;
            sensitivityY = GameOption.Inst.sensvertical * SystemSetStaticData.PlayerSetYcontrol * 0.00092f * screenScaleH;
        }
        else
        {
            sensitivityX = GameOption.Inst.senshorizontal * SystemSetStaticData.PlayerSetXcontrol * 0.00052f * screenScaleW;
            sensitivityY = GameOption.Inst.sensvertical * SystemSetStaticData.PlayerSetYcontrol * 0.00092f * screenScaleH;
        }
		// Look and follow positioning run only while the PvP state is CAN_CTRL. Recoil still
		// decays in every state.
		if (PhotonTool.pvp.GetCurState() == UIPVPController.State.CAN_CTRL)
			LocalHorizontalAndVertical(0, finger == null ? Vector2.zero : finger.position);
		ReSetRotation();
		this.self.localPosition = prePosition;
	}

	/// <summary>
	/// Passing false (the default) pauses look control and disables both cameras. WponCamera is
	/// touched only when Camera is assigned.
	/// </summary>
	public void OnThirePersonHide(bool isEnable = false)
	{
		this.pause = !isEnable;
		if (this.Camera != null)
		{
			this.Camera.enabled = isEnable;
			this.WponCamera.enabled = isEnable;
		}
	}

	public void ForceRotation(float x, float y)
	{
		if (this.pause) return;
		if (!aiming || sleep) return;
		// y is negated before use. While a finger is down the shift goes into beginRotation,
		// because the drag formula recomputes _RotationX/_RotationY from it every frame; with no
		// finger it goes straight into the current rotation. Pitch changes only while recoil pitch
		// is exactly zero.
		Vector2 delta = new Vector2(x, -y);
		Vector2 amount = delta;
		if (delta.magnitude < amount.magnitude) { amount = delta; }
		if (this.finger != null)
		{
            if (Mathf.Abs(this.recoil.rotationY) == 0) this.beginRotation.x += amount.y;
			this.beginRotation.y += amount.x;
		}
		else
		{
			if (Mathf.Abs(this.recoil.rotationY) == 0) this._RotationX += amount.y;
			this._RotationY += amount.x;
		}
	}

	private void SetFollowHeight(float height)
	{
		this.follow.height = height;
	}


	/// <summary>
	/// Turns the finger offset into angles: the horizontal offset times sensitivityX becomes yaw,
	/// and the vertical offset times sensitivityY becomes pitch. For example, an offset of (100,
	/// 50) px with sensitivities 0.02 and 0.03 gives yaw +2 and pitch -1.5 on top of beginRotation.
	/// The position argument is read; fingerID is not.
	/// </summary>
	private void LocalHorizontalAndVertical(int fingerID, Vector2 position)
	{
		Vector2 rotation = Vector2.zero;

        
        if (finger != null)
		{
            
			var curentposition = position - finger.began;
			var rotationX = curentposition.x * sensitivityX;
			var rotationY = curentposition.y * sensitivityY;

            // The vertical term is clamped with minimumX/maximumX, and a minimumX of -1 turns the
            // clamp off.
            if (this.minimumX != -1)
				rotationY = Mathf.Clamp(rotationY, this.minimumX, this.maximumX);
            _RotationX = beginRotation.x + (rotationY * -1);
            _RotationY = beginRotation.y + rotationX;

			// While touching, dartle eases 10% per frame toward recoil.dartlecurve; with no finger
			// it halves toward zero each frame.
			mdartle = Vector2.Lerp(mdartle, recoil.dartlecurve, 0.1f);

            endDelta = new Vector2(rotationY, rotationX);
		}
		else
			mdartle = Vector2.Lerp(mdartle, Vector2.zero, 0.5f);

		recoil.orgRotationY = _RotationX;
        rotation.y = _RotationY + mdartle.x;
		rotation.x = recoil.orgRotationY + recoil.rotationY;
		// Euler pitch arrives in 0..360, so angles above 180 are wrapped to negative before the
		// clamp. For example, 350 becomes -10, which fits inside -80..80.
		if (rotation.x > 180)
		{
			rotation.x -= 360;
		}
		rotation.x = ClampFloat(rotation.x, this.minimumY, this.maximumY);

        Quaternion yQuaternion = Quaternion.Euler(new Vector3(rotation.x, rotation.y, 0));
		// With enableUpDown false, the rotation is left as is, but the follow position below is
		// still computed from it.
		if (enableUpDown) this.self.rotation = Quaternion.Slerp(this.self.rotation, yQuaternion, Time.deltaTime * timerate);

		// Height eases toward follow.height at 7 × deltaTime per frame. The position lies
		// follow.distance behind the center along the current forward axis, and Update applies it.
		float height = Mathf.Lerp(this.self.localPosition.y, this.follow.height, (Time.deltaTime * 7));
		Vector3 center = new Vector3(this.follow.right, height, 0);
		Vector3 temporary = (this.self.localRotation * Vector3.forward) * -this.follow.distance + center;
		this.prePosition = temporary;
	}

    public void SetToNormal()
    {
        // Levels the view to yaw only and zeroes the stored pitch. beginRotation is left
        // unchanged.
        this.self.rotation = Quaternion.Euler(0, _RotationY, 0);
        _RotationX = 0;
    }

    public void Clear()
    {
        _RotationX = 0;
        _RotationY = 0;
        this.self.localRotation = Quaternion.identity;
    }

    public void RecoilCallback(float amount, float maxAmount, float nextFireTime)
	{
		// Recoil accumulates as negative pitch kept within [-maxAmount, 0]. For example, -1 with
		// amount 2 and maxAmount 2.5 gives -3, which is clamped to -2.5.
		recoil.rotationY -= amount;
		recoil.rotationY = Mathf.Clamp(recoil.rotationY, -maxAmount, 0);
        this.nextFireTime = nextFireTime;
	}

	private void ReSetRotation()
	{
		// Each frame, recoil pitch is shifted by -reFreshRotationPerTimeY and capped at 0. Once it
		// is no longer negative, reset is raised so the next TouchBegan rebases on the transform.
		if (recoil.rotationY < 0)
			recoil.rotationY = Mathf.Min(0, recoil.rotationY - this.recoil.reFreshRotationPerTimeY);
		else
			this.recoil.reset = true;
	}

	private float ClampFloat(float val, float min, float max)
	{
		// Max is tested first, so if min > max the result is max.
		if (val > max) val = max;
		else if (val < min) val = min;
		return val;
	}
}
