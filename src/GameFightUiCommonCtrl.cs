/*
 * Connects the fight screen's buttons to GameFightUiManager by GameObject name, places the virtual
 * joystick and its knob in UI space, and keeps a C4 marker over a world position reported through
 * event 91. GetUI finds the manager by tag on first use and caches it, and every button handler
 * goes through it. The class also opens and closes a settings overlay by turning the parent UI
 * camera off and on. It loads the infection-mode panel on demand, and that panel's setters do
 * nothing until it is loaded.
 */
using System;
using UnityEngine;

public class GameFightUiCommonCtrl : BaseWin
{
	public const string FIGHT_INPUT = "FIGHT_INPUT";

	public const string FIGHT_C4 = "FIGHT_C4";

	public GameObject SettingBtn;

	public GameObject TabBtn;

	public GameObject StoreBtn;

	public GameObject ChatBtn;

	public GameObject FightUiDunSprite;

	public GameObject FightUiJumpButton;

	public GameObject FightUiBulletButton;

	public GameObject FightUiOpenFieldButton;

	public GameObject FightUiCloseFieldButton;

	public GameObject FightUiReturnButton;

	public UISprite joybg;

	public UISprite joytouch;

	public UIWidget uic4;

	public GameObject guideIconByCurGunBtn;

	public GameObject guideIconByGunSubBtn;

	public GameObject guideIconByPickGunBtn;

	public GameObject guideIconByShootGunBtn;

	public GameObject SpeedUpEffect;

	private GameFightUiManager uiManager;

	private UnityEngine.Camera uicamera;

	public GameObject GameInfoUiForSettingPrefab;

	private GameObject GameInfoUiForSetting;

	public BattleRadioNew minmap;

	public GameObject gobjUIFightInfo;

	private UIInf uiInf;

	private void Start()
	{
		this.initEvent();
		this.TouchPosition(Vector3.zero, Vector3.zero, false);
		// The joystick's screen start point is taken from where its background sits under this
		// child camera.
		this.uicamera = base.transform.FindChild("Camera").camera;
		TouchMobileMove.BeginPosition = this.uicamera.WorldToScreenPoint(this.joybg.transform.position);
		EventNotify.Add<bool, FightTeam, Vector3>(91, new Callback<bool, FightTeam, Vector3>(this.C4FallOverGround));
	}

	private void Update()
	{
	}

	private void OnDestroy()
	{
		EventNotify.Release<bool, FightTeam, Vector3>(91, new Callback<bool, FightTeam, Vector3>(this.C4FallOverGround));
	}

	private void initEvent()
	{
		UIEventListener.Get(this.SettingBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickButton);
		UIEventListener.Get(this.TabBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickButton);
		UIEventListener.Get(this.StoreBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickButton);
		UIEventListener.Get(this.ChatBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickButton);
		UIEventListener.Get(this.FightUiDunSprite).onClick = new UIEventListener.VoidDelegate(this.OnClickButton);
		UIEventListener.Get(this.FightUiJumpButton).onPress = new UIEventListener.BoolDelegate(this.OnPressButton);
		UIEventListener.Get(this.FightUiBulletButton).onClick = new UIEventListener.VoidDelegate(this.OnClickButton);
		UIEventListener.Get(this.FightUiOpenFieldButton).onClick = new UIEventListener.VoidDelegate(this.OnClickButton);
		UIEventListener.Get(this.FightUiCloseFieldButton).onClick = new UIEventListener.VoidDelegate(this.OnClickButton);
		UIEventListener.Get(this.FightUiReturnButton).onClick = new UIEventListener.VoidDelegate(this.OnClickButton);
	}

	private void OnPressButton(GameObject go, bool press)
	{
		// Only the press-down reacts; the release is ignored.
		if (!press)
		{
			return;
		}
		string name = go.name;
		if (name != null)
		{
			if (name == "FightUiJumpButton")
			{
				this.GetUI().ClickJumpBtn();
			}
		}
	}

	private void OnClickButton(GameObject go)
	{
		// The strings must match the objects' names in the scene, not the field names, so renaming
		// an object disconnects its button. Unknown names do nothing.
		switch (go.name)
		{
		case "FightUiStoreButton":
			this.GetUI().OpenWinByName(FightUIWinName.winBuyGuns);
			break;
		case "FightUiTabButton":
			this.GetUI().ClickTabButton();
			break;
		case "FightUiSettingButton":
			this.GetUI().OpenWinByName(FightUIWinName.winFightSetting);
			break;
		case "FightUiChatButton":
			this.GetUI().OpenWinByName(FightUIWinName.winChatInput);
			break;
		case "FightUiDunSprite":
			this.GetUI().ClickDunBtn();
			break;
		case "FightUiBulletButton":
			this.GetUI().ClickBulletBtn();
			break;
		case "FightUiOpenFieldButton":
			this.GetUI().ClickOpenFieldBtn();
			break;
		case "FightUiCloseFieldButton":
			this.GetUI().ClickCloseFieldBtn();
			break;
		case "FightUiReturnButton":
			this.GetUI().ClickReturnBtn();
			break;
		}
	}

	private void SwapBulletButtonShow(bool b)
	{
		if (GuideManager.Inst.IsGuideScene())
		{
			return;
		}
		if (this.FightUiBulletButton != null)
		{
			this.FightUiBulletButton.gameObject.SetActive(b);
		}
		if (this.FightUiReturnButton != null)
		{
			this.FightUiReturnButton.gameObject.SetActive(b);
		}
		this.GetUI().isShowAimedCameraMask = this.GetUI().isShowAimedCameraMask;
	}

	private void openFUISetting()
	{
		if (this.GameInfoUiForSetting != null)
		{
			UnityEngine.Object.Destroy(this.GameInfoUiForSetting);
		}
		this.GameInfoUiForSetting = (GameObject)UnityEngine.Object.Instantiate(this.GameInfoUiForSettingPrefab);
		// Turning off the parent's Camera and UICamera stops this UI drawing and taking input
		// while the settings object is open; closeFUISetting turns both back on.
		m_selfTransform.parent.GetComponent<UnityEngine.Camera>().enabled = false;
		m_selfTransform.parent.GetComponent<UICamera>().enabled = false;
	}

	public void closeFUISetting()
	{
		m_selfTransform.parent.GetComponent<UnityEngine.Camera>().enabled = true;
		m_selfTransform.parent.GetComponent<UICamera>().enabled = true;
		// DontRequireReceiver lets the message go out without error when no component here handles
		// SetPosition.
		base.gameObject.SendMessage("SetPosition", SendMessageOptions.DontRequireReceiver);
		this.GetUI().closeFUISetting();
	}

	private void TouchPosition(Vector3 rectJoy, Vector3 rectJoyTouch, bool isEnable)
	{
		if (this.uicamera == null)
		{
			return;
		}
		// A floating joystick moves its background to the touch start. A fixed one keeps its place
		// and refreshes BeginPosition, and when input ends its knob snaps back to the center.
		if (!TouchMobileMove.Fixed)
		{
			rectJoy = UIHandle.GetUIPositonByScreen(this.uicamera, rectJoy);
			this.joybg.transform.position = rectJoy;
		}
		else
		{
			TouchMobileMove.BeginPosition = this.uicamera.WorldToScreenPoint(this.joybg.transform.position);
			rectJoy = this.joybg.transform.position;
			if (!isEnable)
			{
				this.joytouch.transform.position = rectJoy;
			}
		}
		if (!isEnable)
		{
			return;
		}
		rectJoyTouch = UIHandle.GetUIPositonByScreen(this.uicamera, rectJoyTouch);
		Vector3 vector = rectJoyTouch - rectJoy;
		// Clamps the knob to 0.3 world units from the center: an offset of (0.4, 0, 0) has length
		// 0.4, so it becomes (0.3, 0, 0).
		vector = ((vector.magnitude <= 0.3f) ? vector : (vector.normalized * 0.3f));
		rectJoyTouch = rectJoy + vector;
		this.joytouch.transform.position = rectJoyTouch;
	}

	private void C4FallOverGround(bool isShow, UnityEngine.Camera main, Vector3 worldPos)
	{
		// Without a camera the marker is hidden. Otherwise the point is lifted one unit on y
		// before projection, so the marker sits above the spot.
		bool hasHit = true;
		if (main == null)
		{
			isShow = false;
		}
		else
		{
			worldPos.y += 1f;
			worldPos = main.WorldToScreenPoint(worldPos);
		}
		this.C4FallOverGround(isShow, worldPos, hasHit);
	}

	private void C4FallOverGround(bool isShow, Vector3 screenPos, bool hasHit)
	{
		if (isShow)
		{
			// A positive z means the point lies in front of the camera; points behind it are
			// hidden with alpha 0 instead of being placed.
			if (screenPos.z > 0f)
			{
				// z is zeroed before the screen point is converted to UI world space.
				screenPos.z = 0f;
				if (this.uic4.alpha != 1f)
				{
					this.uic4.alpha = 1f;
				}
				Vector3 uIPositonByScreen = UIHandle.GetUIPositonByScreen(this.uicamera, screenPos);
				this.uic4.transform.position = uIPositonByScreen;
			}
			else
			{
				this.uic4.alpha = 0f;
			}
		}
		else
		{
			this.uic4.alpha = 0f;
		}
	}

	private void C4FallOverGround(bool hide, FightTeam team, Vector3 worldPos)
	{
		// Handler for event 91. The marker is shown only for TeamB while the local Photon player's
		// IsDead property is false, and never when hide is set. The property must be present and
		// boxed as bool for the cast to succeed.
		bool flag = team == FightTeam.TeamB && !(bool)PhotonNetwork.player.customProperties[NormalConstCustom.IsDead];
		flag = (hide ? false : flag);
		this.C4FallOverGround(flag, UnityEngine.Camera.main, worldPos);
	}

	public void ShowGuideIcon(int type)
	{
		// Types 1, 3 and 4 each show one icon and hide the other two; any other value hides all
		// three.
		this.guideIconByCurGunBtn.SetActive((type != 1) ? false : true);
		this.guideIconByPickGunBtn.SetActive((type != 3) ? false : true);
		this.guideIconByShootGunBtn.SetActive((type != 4) ? false : true);
	}

	public void ShowSpeedUpEffect(bool vIsShow)
	{
		// The effect is created once and removed by destroying it, so the next show loads a new
		// copy.
		if (vIsShow)
		{
			if (this.SpeedUpEffect == null)
			{
				this.SpeedUpEffect = GTool.ShowEffAtGobj("Prefabs/effect/jiasu_uitx", base.gameObject, Vector3.zero, Vector3.zero, Vector3.one, 0f, "_eff");
			}
		}
		else if (this.SpeedUpEffect != null)
		{
			UnityEngine.Object.DestroyObject(this.SpeedUpEffect);
		}
	}

	private GameFightUiManager GetUI()
	{
		// The manager is looked up only while uiManager is null, and the tag used depends on
		// Utility.NewFightModel at that first lookup. If no object has the tag, GetComponent runs
		// on null and throws.
		if (Utility.NewFightModel)
		{
			if (this.uiManager == null)
			{
				this.uiManager = GameObject.FindGameObjectWithTag("GameFightUiManager").GetComponent<GameFightUiManager>();
			}
		}
		else if (this.uiManager == null)
		{
			this.uiManager = GameObject.FindGameObjectWithTag("Network").GetComponent<GameFightUiManager>();
		}
		return this.uiManager;
	}

	public void ShowTipBioCannotRevive(float dur, string tip)
	{
		// The tip is added under gobjUIFightInfo, its "txt" label gets the text, and dur is handed
		// to a UIGobjLife added to it.
		GameObject gameObject = NGUITools.AddChild(this.gobjUIFightInfo, Resources.Load<GameObject>("Prefabs/UI/UITipBioCannotRevive"));
		if (gameObject != null)
		{
			UILabel componentInChildByPath = GTool.GetComponentInChildByPath<UILabel>(gameObject, "txt");
			componentInChildByPath.text = tip;
			UIGobjLife uIGobjLife = gameObject.AddComponent<UIGobjLife>();
			uIGobjLife.StartLifeTime(dur);
		}
	}

	public void LoadUIInf()
	{
		// Loaded once into gobjUIFightInfo; later calls reuse the same instance.
		if (this.uiInf == null)
		{
			this.uiInf = NGUITools.AddChild(this.gobjUIFightInfo, Resources.Load<GameObject>("Prefabs/UI/ui_inf")).GetComponent<UIInf>();
		}
	}

	public void SetUIInfVisible(bool visible)
	{
		if (this.uiInf != null)
		{
			this.uiInf.SetVisible(visible);
		}
	}

	public void SetUIInfType(EInfType infType)
	{
		if (this.uiInf == null)
		{
			return;
		}
		this.uiInf.SetByInfType(infType);
	}

	public void UISetInfHumanAtkPer(float perVal)
	{
		if (this.uiInf == null)
		{
			return;
		}
		this.uiInf.SetHumanAtkPer(perVal);
	}
}
