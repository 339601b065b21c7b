/*
 * Looks up fight HUD elements by GameObject name and passes show, hide, text, sprite, fill and
 * position changes to the FightUI wrapper built for each one. Awake fills the name dictionary from
 * vPerentObjs. In the "Inf" and "Vinf" modes it also creates the score panel and listens on event
 * 94 to flash the recover-HP effect for one second. The SetUi methods set the visibility of a
 * fixed group of panels for each fight phase. Every lookup does nothing for a name that is not in
 * the dictionary.
 */
using NewRoom;
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameFightUICtr : BaseWin
{
	private Dictionary<string, FightUI> _uidic;

	public GameObject[] vPerentObjs;

	/// <summary>
	/// These keys have their own value set directly; any other key passed to
	/// RefreshUiValueForOutside has its child named "Label" set instead.
	/// </summary>
	private List<string> _refreshSelfValueList;

	public UIFightScore score;

	public GameObject recoverHpEffect;

	/// <summary>
	/// Seconds left before Update hides recoverHpEffect.
	/// </summary>
	private float time;

	private void Awake()
	{
		this._refreshSelfValueList = new List<string>();
		this._refreshSelfValueList.Add(FightUIEnum.TeamAWinLab);
		this._refreshSelfValueList.Add(FightUIEnum.TeamBWinLab);
		this._refreshSelfValueList.Add(FightUIEnum.GameRoundLab);
		this._refreshSelfValueList.Add(FightUIEnum.RoundTimeLab);
		this._refreshSelfValueList.Add(FightUIEnum.PlayerNameLabel);
		this._refreshSelfValueList.Add(FightUIEnum.WaittingOtherLabel);
		// Both the key list and the dictionary must exist before any refresh call, since only
		// RefreshChildSpriteAmount checks _uidic for null.
		this.InitGameObject();
		if (CreateAndFastJoinManager.GameMode == "Inf" || CreateAndFastJoinManager.GameMode == "Vinf")
		{
			this.score = new UIFightScore(base.gameObject);
			this.score.Init();
			EventNotify.Add<bool>(94, new Callback<bool>(this.InfShowRecoverHp));
		}
	}

	private void Update()
	{
		// Counts down only while the effect is visible; once time drops below zero it is hidden
		// and stays hidden until the next event 94.
		if (this.recoverHpEffect.activeSelf)
		{
			this.time -= Time.deltaTime;
			if (this.time < 0f)
			{
				this.recoverHpEffect.SetActive(false);
			}
		}
	}

	private void OnDestroy()
	{
		if (this.score != null)
		{
			this.score.Close();
		}
		EventNotify.Release<bool>(94, new Callback<bool>(this.InfShowRecoverHp));
	}

	private void InitGameObject()
	{
		this._uidic = new Dictionary<string, FightUI>();
		// Keys are the GameObjects' names. Null slots are skipped, and two objects with the same
		// name make Dictionary.Add throw ArgumentException.
		int i = this.vPerentObjs.Length;
		while (--i > -1)
		{
			GameObject gameObject = this.vPerentObjs[i];
			if (!(gameObject == null))
			{
				FightUI fightUI = new FightUI();
				fightUI._ui = gameObject;
				this._uidic.Add(gameObject.name, fightUI);
			}
		}
	}

	private void ReFreshUIValue(string vKey, string value)
	{
		if (this._uidic.ContainsKey(vKey))
		{
			this._uidic[vKey].RefreshUIValue(value);
		}
	}

	public void EffectTxt(string vKey, string sound)
	{
		if (this._uidic.ContainsKey(vKey))
		{
			this._uidic[vKey].EffectTxt(sound);
		}
	}

	/// <summary>
	/// Each event shows the effect and resets the timer to one second, so events close together
	/// keep it visible longer.
	/// </summary>
	private void InfShowRecoverHp(bool active)
	{
		this.recoverHpEffect.SetActive(true);
		this.time = 1f;
	}

	private void RefreshUIChildValue(string vKey, string vChildName, string value)
	{
		if (this._uidic.ContainsKey(vKey))
		{
			this._uidic[vKey].RefreshUIChildValue(vChildName, value);
		}
	}

	public void RefreshUIActive(string vKey, bool value)
	{
		if (this._uidic.ContainsKey(vKey))
		{
			this._uidic[vKey].RefreshUIActive(value);
		}
	}

	public void RefreshUIChildActive(string vKey, string vChildName, bool value)
	{
		if (this._uidic.ContainsKey(vKey))
		{
			this._uidic[vKey].RefreshUIChildActive(vChildName, value);
		}
	}

	public void RefreshUISprite(string vKey, string vSpriteName)
	{
		if (this._uidic.ContainsKey(vKey))
		{
			this._uidic[vKey].RefreshUISprite(vSpriteName);
		}
	}

	/// <summary>
	/// vW and vH default to -1 and are passed on to the size call unchanged.
	/// </summary>
	public void RefreshUIChildSprite(string vKey, string vChildName, string vSpriteName, int vW = -1, int vH = -1)
	{
		if (this._uidic.ContainsKey(vKey))
		{
			this._uidic[vKey].RefreshUIChildSprite(vChildName, vSpriteName);
			this.ChangeSpriteSize(this._uidic[vKey], vW, vH, vChildName);
		}
	}

	/// <summary>
	/// An empty child name resizes the element's own sprite instead of a child's.
	/// </summary>
	private void ChangeSpriteSize(FightUI vUi, int vW, int vH, string vChildName = "")
	{
		if (vChildName != string.Empty)
		{
			vUi.RefreshUIChildSpriteSize(vChildName, vW, vH);
		}
		else
		{
			vUi.RefreshUISpriteSize(vW, vH);
		}
	}

	/// <summary>
	/// Returns null for an unknown key, so callers need to check the result.
	/// </summary>
	public GameObject GetGameObject(string vKey)
	{
		if (this._uidic.ContainsKey(vKey))
		{
			return this._uidic[vKey]._ui;
		}
		return null;
	}

	public void RefreshPosition(string vKey, Vector3 vPosition)
	{
		if (this._uidic.ContainsKey(vKey))
		{
			this._uidic[vKey].RefreshPosition(vPosition);
		}
	}

	/// <summary>
	/// Each SetUi method below sets the same panels for one phase of a fight; a panel a method does
	/// not name keeps its current state.
	/// </summary>
	public void SetUiInit()
	{
		this.RefreshUIActive(FightUIEnum.ChatMessagePanel, true);
		this.RefreshUIActive(FightUIEnum.WhoKillWhoPanel, false);
		this.RefreshUIActive(FightUIEnum.FightChatObject, true);
		this.RefreshUIActive(FightUIEnum.TouchInput, false);
		this.RefreshUIActive(FightUIEnum.Radio, true);
		this.RefreshUIActive(FightUIEnum.C4Prompt, false);
		this.RefreshUIActive(FightUIEnum.AimeCameraMaskd, false);
	}

	public void SetUiFightReadyFirst()
	{
		this.RefreshUIActive(FightUIEnum.FightChatObject, true);
		this.RefreshUIActive(FightUIEnum.Radio, false);
		this.RefreshUIActive(FightUIEnum.ChatMessagePanel, true);
		this.RefreshUIActive(FightUIEnum.WhoKillWhoPanel, true);
		this.RefreshUIActive(FightUIEnum.TouchInput, false);
		this.RefreshUIActive(FightUIEnum.C4Prompt, true);
		this.RefreshUIActive(FightUIEnum.AimeCameraMaskd, false);
	}

	public void SetUiFightStart()
	{
		this.RefreshUIActive(FightUIEnum.ChatMessagePanel, true);
		this.RefreshUIActive(FightUIEnum.Radio, true);
		this.RefreshUIActive(FightUIEnum.FightChatObject, true);
		this.RefreshUIActive(FightUIEnum.WhoKillWhoPanel, true);
		this.RefreshUIActive(FightUIEnum.TouchInput, true);
		this.RefreshUIActive(FightUIEnum.C4Prompt, true);
		this.RefreshUIActive(FightUIEnum.AimeCameraMaskd, true);
	}

	public void SetUiPlayerDead()
	{
		this.RefreshUIActive(FightUIEnum.C4Prompt, false);
		this.RefreshUIActive(FightUIEnum.Radio, true);
		this.RefreshUIActive(FightUIEnum.FightChatObject, true);
		this.RefreshUIActive(FightUIEnum.ChatMessagePanel, true);
		this.RefreshUIActive(FightUIEnum.WhoKillWhoPanel, true);
		this.RefreshUIActive(FightUIEnum.TouchInput, false);
		this.RefreshUIActive(FightUIEnum.AimeCameraMaskd, false);
	}

	public void SetUiPlayerForObserve()
	{
		this.RefreshUIActive(FightUIEnum.C4Prompt, false);
		this.RefreshUIActive(FightUIEnum.FightChatObject, true);
		this.RefreshUIActive(FightUIEnum.Radio, true);
		this.RefreshUIActive(FightUIEnum.ChatMessagePanel, true);
		this.RefreshUIActive(FightUIEnum.WhoKillWhoPanel, true);
		this.RefreshUIActive(FightUIEnum.TouchInput, false);
		this.RefreshUIActive(FightUIEnum.AimeCameraMaskd, false);
	}

	public void SetUiResurrection()
	{
		this.RefreshUIActive(FightUIEnum.C4Prompt, true);
		this.RefreshUIActive(FightUIEnum.Radio, true);
		this.RefreshUIActive(FightUIEnum.FightChatObject, true);
		this.RefreshUIActive(FightUIEnum.ChatMessagePanel, true);
		this.RefreshUIActive(FightUIEnum.WhoKillWhoPanel, true);
		this.RefreshUIActive(FightUIEnum.TouchInput, false);
		this.RefreshUIActive(FightUIEnum.AimeCameraMaskd, true);
	}

	public void SetUiRoundOver()
	{
		this.RefreshUIActive(FightUIEnum.FightChatObject, true);
		this.RefreshUIActive(FightUIEnum.Radio, true);
		this.RefreshUIActive(FightUIEnum.ChatMessagePanel, true);
		this.RefreshUIActive(FightUIEnum.WhoKillWhoPanel, true);
		// During the round-over screen, touch input stays on only while the room's watch is
		// paused.
		if (!NewRoom.RoomManager.Inst.watch.pause)
		{
			this.RefreshUIActive(FightUIEnum.TouchInput, false);
		}
		else
		{
			this.RefreshUIActive(FightUIEnum.TouchInput, true);
		}
		this.RefreshUIActive(FightUIEnum.C4Prompt, false);
		this.RefreshUIActive(FightUIEnum.AimeCameraMaskd, false);
	}

	public void SetUiWaitForOther()
	{
		this.RefreshUIActive(FightUIEnum.FightChatObject, true);
		this.RefreshUIActive(FightUIEnum.Radio, true);
		this.RefreshUIActive(FightUIEnum.ChatMessagePanel, true);
		this.RefreshUIActive(FightUIEnum.WhoKillWhoPanel, true);
		this.RefreshUIActive(FightUIEnum.TouchInput, true);
		this.RefreshUIActive(FightUIEnum.C4Prompt, true);
		this.RefreshUIActive(FightUIEnum.AimeCameraMaskd, false);
	}

	public void SetUiForWinDefult()
	{
		this.RefreshUIActive(FightUIEnum.Radio, false);
		this.RefreshUIActive(FightUIEnum.FightChatObject, true);
		this.RefreshUIActive(FightUIEnum.ChatMessagePanel, true);
		this.RefreshUIActive(FightUIEnum.WhoKillWhoPanel, true);
		this.RefreshUIActive(FightUIEnum.TouchInput, false);
		this.RefreshUIActive(FightUIEnum.C4Prompt, false);
		this.RefreshUIActive(FightUIEnum.AimeCameraMaskd, false);
	}

	/// <summary>
	/// Unlike the other phase methods, this one leaves WhoKillWhoPanel and C4Prompt as they are;
	/// isShow controls both Radio and TouchInput.
	/// </summary>
	public void SetUiForGuideState(bool isShow = true)
	{
		this.RefreshUIActive(FightUIEnum.AimeCameraMaskd, true);
		this.RefreshUIActive(FightUIEnum.Radio, isShow);
		this.RefreshUIActive(FightUIEnum.FightChatObject, false);
		this.RefreshUIActive(FightUIEnum.ChatMessagePanel, false);
		this.RefreshUIActive(FightUIEnum.TouchInput, isShow);
	}

	public void SetShowByPlayerType(GameFightUiEmnu.PlayerTeamEnum _playerType)
	{
		// Compares against the enum's zero value. That team gets the fire sprite on the shoot
		// button's "Background" child, and every other value gets the attack sprite.
		if (_playerType == 0)
		{
			this.RefreshUIChildSprite(FightUIEnum.FightUiShootButton, "Background", "batt_6_btn_fire", -1, -1);
		}
		else
		{
			this.RefreshUIChildSprite(FightUIEnum.FightUiShootButton, "Background", "batt_6_btn_varient_attack", -1, -1);
		}
	}

	public void RefreshUiValueForOutside(string vKey, string value)
	{
		// Returns early if Awake has not built the list yet.
		if (this._refreshSelfValueList == null)
		{
			return;
		}
		if (this._refreshSelfValueList.Contains(vKey))
		{
			this.ReFreshUIValue(vKey, value);
		}
		else
		{
			this.RefreshUIChildValue(vKey, "Label", value);
		}
	}

	public void RefreshChildSpriteAmount(string vKey, int value, int totle)
	{
		if (this._uidic == null)
		{
			return;
		}
		if (this._uidic.ContainsKey(vKey))
		{
			// Sets the fill of the child named "Sprite" from value out of totle.
			this._uidic[vKey].RefreshChildSpriteAmount("Sprite", value, totle);
		}
	}

	public void RefreshSpriteAmount(string vKey, int value, int totle)
	{
		// Only the HPPerent and DesPerent keys are accepted; others are ignored.
		if (vKey == FightUIEnum.HPPerent || vKey == FightUIEnum.DesPerent)
		{
			this.RefreshChildSpriteAmount(vKey, value, totle);
		}
	}
}
