/*
 * Builds the heads-up display for a mode with two control layouts: the role control inherited as
 * uictrl and a second controller, infCtrl. Events 86, 87 and 88 switch between them, and the
 * layout that is not in use is moved far off-screen rather than deactivated. vrCtrl points at the
 * active controller, and the move callbacks and joystick buttons are forwarded to it. The class
 * also owns a score panel, an optional tip label fed by event 84, and a speed-up effect toggled by
 * event 81.
 */
using System;
using Combat.Enum;
using UnityEngine;
using Combat.Data;
using Combat.Controller;
using Combat.Game;
using UIFight.Part;

public class UIFightModeINF : UIFightModeATH
{	
	[NonSerialized]
	public UIInf inf;
	[NonSerialized]
	public UIFightScore score;
	[NonSerialized]
	public PartTextItem tip;
	
	[NonSerialized]
	public UIFightController infCtrl;

	private GameObject SpeedUpEffect;

	public static GameObject Load(GameObject root)
	{
		var instance = Resources.Load("Hud/UIFightComponent/UIFightMode/UIFightModeINF", typeof(GameObject)) as GameObject;
		instance = (GameObject)GameObject.Instantiate(instance);
		instance.transform.parent = root.transform;
		instance.transform.Reset();
		return instance;
	}
	
	public override void Init(GameObject ctrlRoot)
	{

		// The handlers are registered and infCtrl is loaded and set up before base.Init, so
		// infCtrl exists before the base class runs. ToCtrlRole further down needs both infCtrl
		// and uictrl.
		EventNotify.Add(86, ToCtrlInf);
		EventNotify.Add(88, ToCtrlRole);
		EventNotify.Add(87, ToCtrlNone);

        EventNotify.Add<bool>((ushort)81, ShowSpeedUpEffect);
		
		infCtrl = UIFightControllerInf.Load (ctrlRoot).GetComponent<UIFightControllerInf> ();

		infCtrl.Init();
		
		base.Init (ctrlRoot);
		
		inf = UIInf.Load (gameObject).GetComponent<UIInf> ();

		inf.Init ();

		score  = new UIFightScore (gameObject);

		score.Init ();
		// The HUD starts with the role control active.
		ToCtrlRole ();

		Transform self=progress.lRound.transform.parent;

		self.Find("other/TeamASprite").GetComponent<UISprite>().spriteName= "mult_word_human_s";
		self.Find("other/TeamBSprite").GetComponent<UISprite>().spriteName= "mult_word_variant_s";

		// The tip is optional. It is wired only when a child named Label exists, and the update
		// loop and TipHide both check it for null.
		var labelTr=	transform.FindChild("Label");
		if (labelTr!=null)
		{
			tip = labelTr.gameObject.AddComponent<PartTextItem>();
			tip.leftName = labelTr.GetComponent<UILabel>();
			
			
			tip.Init(TipHide);
			
			EventNotify.Add<string,int>(84,tip.SetElement);
		}
	}

	/// <summary>
	/// Left empty so this mode skips the base class setup of that panel.
	/// </summary>
	protected override void InitFightSkada()
	{
		
	}

	public override void SetMoveDirectionCallback(MoveDirection dir, float euler, ref Vector3[] touchs)
	{
		if(vrCtrl == uictrl)
		{
			base.SetMoveDirectionCallback(dir, euler, ref touchs);
		}
		
		if(vrCtrl == infCtrl)
		{
			infCtrl.touchMove.SetMoveDirectionCallback(dir, euler, ref touchs);
		}
	}

	protected void TipHide()
	{
		if (tip != null)
		{
			// The text stays while the tip's time is above 1, and is blanked only after that.
			if (tip.time>1)
			{
				return;
			}
			
			tip.leftName.text = string.Empty;
		}

	}
	
	public override void OnUpdate()
	{
		if (score != null)
		{
			score.OnUpdate();
		}
		
		// Only the controller that vrCtrl currently points at is updated each frame.
		if(vrCtrl == uictrl)
		{
			uictrl.OnUpdate();
		}
		
		if(vrCtrl == infCtrl)
		{
			infCtrl.OnUpdate();
		}
		
		if (tip != null)
		{
			tip.Refresh();
		}
	}

	public override void OnSelfDie()
	{
		base.OnSelfDie();
	}
	
	public override void OnSelfReborn()
	{
		base.OnSelfReborn();
	}

	
	void ToCtrlInf()
	{
		// Moving a controller to x = 10000 hides it while keeping it active. The touch flags
		// decide which one receives movement.
		vrCtrl = infCtrl;
		infCtrl.touchMove.IsOpen = true;
		uictrl.touchMove.IsOpen = false;
		infCtrl.transform.localPosition = Vector3.zero;
		uictrl.transform.localPosition = Vector3.right * 10000;
	}

	/// <summary>
	/// Both layouts are moved off-screen, but vrCtrl and the touch flags keep their previous
	/// values, so buttons still reach the last active controller.
	/// </summary>
	void ToCtrlNone()
	{
		infCtrl.transform.localPosition = Vector3.right * 10000;
		uictrl.transform.localPosition = Vector3.right * 10000;
	}

	void ToCtrlRole()
	{
		vrCtrl = uictrl;
		uictrl.touchMove.IsOpen = true;
		infCtrl.touchMove.IsOpen = false;
		
		// Outside the Normal VR mode the role control stays off-screen even though it is the
		// active controller.
		if(VRManager._Mode == EVRMode.Normal)
		{
			uictrl.transform.localPosition = Vector3.zero;
		}
		else
		{
			uictrl.transform.localPosition = Vector3.right * 10000;
		}
		infCtrl.transform.localPosition = Vector3.right * 10000;
	}

    protected void ShowSpeedUpEffect(bool vIsShow)
	{
        if (SpeedUpEffect == null)
		{
            // The effect is created on first use and reused afterwards, and only its active state
            // changes.
            SpeedUpEffect = GTool.ShowEffAtGobj("Prefabs/effect/jiasu_uitx", gameObject, Vector3.zero, Vector3.zero, Vector3.one, 0, "_eff");
        }

        SpeedUpEffect.SetActive(vIsShow);
	}

	[ContextMenu("InitPartTeamPlayer")]
	void InitPartTeamPlayer()
	{
		teamPlayer.EditorAutoGetAtt(transform);
		progress.EditorAutoGetAtt(transform);
	}
	
	public override void AButton(EJoyBtnAct joyAct)
	{
		if (vrCtrl != null)
			vrCtrl.AButton (joyAct);
	}
	
	public override void XButton(EJoyBtnAct joyAct)
	{
		if (vrCtrl != null)
			vrCtrl.XButton (joyAct);
	}
	
	public override void BButton(EJoyBtnAct joyAct)
	{
		if (vrCtrl != null)
			vrCtrl.BButton (joyAct);
	}
	
	public override void YButton(EJoyBtnAct joyAct)
	{
		if (vrCtrl != null)
			vrCtrl.YButton (joyAct);
	}
	
	public override void LBButton(EJoyBtnAct joyAct)
	{
		if (vrCtrl != null)
			vrCtrl.LBButton (joyAct);
	}
	
	public override void RTButton(EJoyBtnAct joyAct)
	{
		// Only the press-down and press-up actions are forwarded for this button, and every other
		// action is dropped.
		if (joyAct != EJoyBtnAct.PressDown && joyAct != EJoyBtnAct.PressUp)
			return;
		if (vrCtrl != null)
			vrCtrl.RTButton (joyAct);
	}
	
	public override void RBButton(EJoyBtnAct joyAct)
	{
		if (vrCtrl != null)
			vrCtrl.RBButton (joyAct);
	}
}
