/*
 * Renders one slot of the comparison panel: a title colored by quality, an icon, one
 * ContrastAttributeItem row per attribute and an equip button. The Refresh overloads fill the slot
 * for equipment or a UAV and choose how many rows stay visible, while updataBtnState switches the
 * button between equip and unequip. Clicking the button first calls back to the owning panel with
 * the slot's server id and then builds an equip request.
 */
using System.Collections.Generic;
using Combat.Enum;
using UnityEngine;

public class ContrastGridItem : MonoBehaviour
{
	public UILabel Title;

	public UISprite ClickBg;

	public ContrastAttributeItem GoodsPrefab;

	public UIGrid ItemContain;

	public UISprite weaponImage;

	public List<ContrastAttributeItem> _list;

	public UISprite EquipButton;

	/// <summary>
	/// Set by every Refresh and read both by the equip request and by the panel's button refresh.
	/// </summary>
	public int _serverId;

	/// <summary>
	/// Invoked before the equip request so the panel knows which id to expect in the success
	/// message.
	/// </summary>
	public Callback<int> onCallback;

	public void Refresh(Equipui equipUI, bool comparison = false, int serverId = 0)
	{
		_serverId = serverId;
		if (Title != null)
		{
			Title.text = UIHandle.GetWeaponQualityColor(equipUI.quality, equipUI.name);
		}
		if (ClickBg != null)
		{
			ClickBg.spriteName = "comm_1_frame_yellow";
		}
		updataBtnState(serverId);
		if (weaponImage != null)
		{
			weaponImage.atlas = UITools.UpdateAtlas(equipUI.spriteid);
			weaponImage.spriteName = equipUI.spriteid;
			weaponImage.MakePixelPerfect();
		}
		// Row layout comes from the Uibase found under id / 10. If equipUI is null, a default
		// Uibase is used instead.
		Uibase uiBase = new Uibase();
		if (equipUI != null)
		{
			int baseID = equipUI.id / 10;
			EquipTool.GetUIBaseByID(baseID, ref uiBase);
		}
		WponSoft wponSoft = (WponSoft)uiBase.weaponsoft;
		for (int i = 0; i < _list.Count; i++)
		{
			if (!(_list[i] != null))
			{
				continue;
			}
			// Melee and throw weapons show rows 0 to 2, armor and helmets rows 0 to 3, and every
			// other category shows all rows.
			if (wponSoft == WponSoft.Melee || wponSoft == WponSoft.Throw)
			{
				if (i < 3)
				{
					_list[i].gameObject.SetActive(true);
					_list[i].UpdateUI(uiBase, i, false);
				}
				else
				{
					_list[i].gameObject.SetActive(false);
				}
			}
			else if (wponSoft == WponSoft.Armor || wponSoft == WponSoft.Helmet)
			{
				if (i < 4)
				{
					_list[i].gameObject.SetActive(true);
					_list[i].UpdateUI(uiBase, i, false);
				}
				else
				{
					_list[i].gameObject.SetActive(false);
				}
			}
			else
			{
				_list[i].gameObject.SetActive(true);
				_list[i].UpdateUI(uiBase, i, false);
			}
		}
		// Assigning onClick replaces the previous handler, so repeated refreshes do not stack
		// click handlers.
		UIEventListener.Get(EquipButton.gameObject).onClick = delegate
		{
			Invoke_equipWeapons();
		};
	}

	public void Refresh(Uavui uavUI, bool comparison = false, int serverId = 0, AttributeType atType = AttributeType.PVE)
	{
		_serverId = serverId;
		EquipButton.gameObject.SetActive(serverId > 0);
		if (Title != null)
		{
			Title.text = UIHandle.GetWeaponQualityColor(uavUI.quality, uavUI.name);
		}
		if (ClickBg != null)
		{
			ClickBg.spriteName = "comm_1_frame_yellow";
		}
		// updataBtnState then sets the button's visibility from the panel type.
		updataBtnState(serverId);
		if (weaponImage != null)
		{
			weaponImage.atlas = UITools.UpdateAtlas(uavUI.icon);
			weaponImage.spriteName = uavUI.icon;
			weaponImage.MakePixelPerfect();
		}
		for (int i = 0; i < _list.Count; i++)
		{
			if (_list[i] != null)
			{
				_list[i].InitId(_serverId);
				_list[i].UpdateUI(uavUI, i, comparison, atType);
				_list[i].gameObject.SetActive(true);
				// PVE keeps rows 0 to 5 visible and PVP rows 0 to 3, matching the rows the panel
				// fills.
				if (atType == AttributeType.PVE)
				{
					if (i > 5)
					{
						_list[i].gameObject.SetActive(false);
					}
				}
				else if (i > 3)
				{
					_list[i].gameObject.SetActive(false);
				}
			}
		}
		UIEventListener.Get(EquipButton.gameObject).onClick = delegate
		{
			Invoke_equipWeapons();
		};
	}

	public void Refresharrow()
	{
		for (int i = 0; i < _list.Count; i++)
		{
			if (_list[i] != null && _list[i].Colorarrow != null)
			{
				_list[i].Colorarrow.gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Hides the button, then shows it as an equip button in any panel type except the shop. A
	/// CheckIsInWeapons result from 0 to 5 switches it to the unequip text and blue sprite; any
	/// other result, such as a negative one, keeps the equip look.
	/// </summary>
	public void updataBtnState(int serverId)
	{
		if (EquipButton != null)
		{
			EquipButton.gameObject.SetActive(false);
			if (WarehouseUtility.conType != ContrastPanelType.SHOPTYPE)
			{
				EquipButton.gameObject.SetActive(true);
				UILabel componentInChildren = EquipButton.transform.FindChild("Label").GetComponent<UILabel>();
				componentInChildren.text = "[4d2c08]" + LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_EQUIP) + "[-]";
				EquipButton.spriteName = "comm_1_btn_yellow_S";
				int num = GameProData.Inst().equipList.CheckIsInWeapons(serverId);
				if (num >= 0 && num <= 5)
				{
					componentInChildren.text = "[0c3163]" + LanguageManager.GetText(LanguageKey.NEWWINWAREHOUSE_DOWN) + "[-]";
					EquipButton.spriteName = "comm_1_btn_blue_S";
				}
			}
		}
	}

	/// <summary>
	/// The green frame marks the compared slot, since every Refresh sets the yellow frame.
	/// </summary>
	public void SetClickBg()
	{
		if (ClickBg != null)
		{
			ClickBg.spriteName = "comm_1_frame_green";
		}
	}

	/// <summary>
	/// Does nothing when no server record exists for _serverId. Otherwise the callback runs first.
	/// The target position then comes from the currently selected group key, and the request object
	/// is built without being stored.
	/// </summary>
	private void Invoke_equipWeapons()
	{
		CSEquipData csEquipDataById = ServerEquipData.Inst().GetCsEquipDataById(_serverId);
		if (csEquipDataById != null)
		{
			if (onCallback != null)
			{
				onCallback(_serverId);
			}
			int curSecletedKey = GameProData.Inst().equipList.CurSecletedKey;
			int pos = Combat.VirtualData.Inst.Gungroup.GetPos(csEquipDataById, curSecletedKey);
			new NetSendGunGroupData(pos, _serverId);
		}
	}
}
