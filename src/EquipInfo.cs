/*
 * Drives an equipment comparison panel. chageLeftInfoGreen stores a baseline item id in m_DataId
 * and fills the first bar group. changeLeftInfoOrange stores a clicked id and either shows that
 * item alone or compares it against the baseline. Both read item data through
 * GameProData.Inst().ItemsDataManager.GetCurClickEquipData and write five stat bars through the
 * GunItemAttribute on m_GunItem. vgunItembar entries 0 and 1 toggle the two bar groups,
 * RefershButton enables or greys the equip button, and UpdateVSweapons writes the title label.
 */
using UnityEngine;

public class EquipInfo : MonoBehaviour
{
		public GameObject[] vgunItembar;
		private GunItemAttribute _gunItem;
		public Transform m_GunItem;
		public GameObject m_button;
		public GameObject m_Label;
		/// <summary>
		/// Id of the baseline item; stays -1 until the id overload of chageLeftInfoGreen sets it.
		/// </summary>
		protected int m_DataId = -1;
		/// <summary>
		/// Id of the item last clicked for comparison, set by changeLeftInfoOrange.
		/// </summary>
		protected int m_ClickEquipGunId = -1;
		public GameObject mVSname;

		public void changeLeftInfoOrange (int vDataId)
		{
				m_ClickEquipGunId = vDataId;
				DataItemForEquip vdata = GameProData.Inst ().ItemsDataManager.GetCurClickEquipData (m_ClickEquipGunId);
				if (vdata == null) {
						return;
				}
				// The component is looked up again on every call, and if it is missing the method
				// ends before any bar or button is touched.
				_gunItem = m_GunItem.GetComponent<GunItemAttribute> ();
				if (_gunItem == null) {
						return;
				}
				DataItemForEquip vdataClieck = GameProData.Inst ().ItemsDataManager.GetCurClickEquipData (m_DataId);
				//对比的宝物不存在
				if (vdataClieck == null) {
						// With no baseline found, only the first group is visible. The second
						// group's five bars are reset, the clicked item fills the first group, and
						// the equip button is enabled.
						vgunItembar [0].SetActive (true);
						vgunItembar [1].SetActive (false);
						for (int i = 0; i < 5; i++) {
								_gunItem.SetBarTozero (i);
						}
						SetBarInfo (vdata);		
						RefershButton (true);
				} else if (m_DataId != m_ClickEquipGunId) {
						//不是同一个宝物
						vgunItembar [0].SetActive (true);
						vgunItembar [1].SetActive (true);
						// Both groups show. The clicked item's values go to the second group with
						// coloured differences against the baseline, and the title reads baseline
						// base name, VS, clicked name at quality 1.
						SetBarInfo2 (vdataClieck, vdata);	
						RefershButton (true);
						UpdateVSweapons (vdataClieck.baseItemData.name, vdata.curItemData.name, 1);
				} else {
						// Clicking the baseline item itself shows it alone, with the second group
						// reset and the equip button disabled.
						vgunItembar [0].SetActive (true);
						vgunItembar [1].SetActive (false);
						for (int i = 0; i < 5; i++) {
								_gunItem.SetBarTozero (i);
						}
						SetBarInfo (vdataClieck);		
						RefershButton (false);
						UpdateVSweapons (vdataClieck.curItemData.name, null, vdataClieck.curItemData.quality);
				}
		}

		/// <summary>
		/// Writes index 0 to 4 as hurt, accurate, stabilize, range, weight, passing Data1 to Data5
		/// as label text; changeItemShow parses that text as the bar fill.
		/// </summary>
		public void SetBarInfo (DataItemForEquip vData)
		{
				if (vData == null) {
						return;
				}
				_gunItem.changeItemShow (0, vData.curItemData.hurt, vData.curItemData.Data1.ToString ());
				_gunItem.changeItemShow (1, vData.curItemData.accurate, vData.curItemData.Data2.ToString ());
				_gunItem.changeItemShow (2, vData.curItemData.stabilize, vData.curItemData.Data3.ToString ());
				_gunItem.changeItemShow (3, vData.curItemData.range, vData.curItemData.Data4.ToString ());
				_gunItem.changeItemShow (4, vData.curItemData.weight, vData.curItemData.Data5.ToString ());
		}

		/// <summary>
		/// Only vData is null-checked, so before must be non-null. For index 0 the label compares
		/// the damage fields, while the bar value uses hurt.
		/// </summary>
		public void SetBarInfo2 (DataItemForEquip before, DataItemForEquip vData)
		{
				if (vData == null) {
						return;
				}
				_gunItem.changeItemShowOrange (0, vData.curItemData.hurt, showFormulaColor (before.curItemData.damage, vData.curItemData.damage));
				_gunItem.changeItemShowOrange (1, vData.curItemData.accurate, showFormulaColor (before.curItemData.accurate, vData.curItemData.accurate));
				_gunItem.changeItemShowOrange (2, vData.curItemData.stabilize, showFormulaColor (before.curItemData.stabilize, vData.curItemData.stabilize));
				_gunItem.changeItemShowOrange (3, vData.curItemData.range, showFormulaColor (before.curItemData.range, vData.curItemData.range));
				_gunItem.changeItemShowOrange (4, vData.curItemData.weight, showFormulaColor (before.curItemData.weight, vData.curItemData.weight));
		}
		
		/// <summary>
		/// Returns B minus A wrapped in colour tags, green with a plus sign when positive,
		/// otherwise red; e.g. A=30, B=45 gives "[00FF00]+15[-]", and equal values give
		/// "[FF0000]0[-]".
		/// </summary>
		private string showFormulaColor (int vDataA, int vDataB)
		{
				string datastr = null;
				if (vDataB - vDataA > 0) {
						datastr = "[00FF00]+" + (vDataB - vDataA).ToString () + "[-]";
				} else {
						datastr = "[FF0000]" + (vDataB - vDataA).ToString () + "[-]";
				}
				return datastr;
		}


		/// <summary>
		/// With a second name the label shows the quality-coloured first name, then VS, then the
		/// second name; with only a first name, that name alone; with neither, empty text. Nothing
		/// changes when mVSname is null.
		/// </summary>
		private void UpdateVSweapons (string vDataStr = null, string vWeaponName = null, int quality = 1)
		{
				if (mVSname != null && vWeaponName != null) {
						mVSname.GetComponent<UILabel> ().text = UIHandle.GetWeaponQualityColor (quality, vDataStr) + "VS" + vWeaponName;
				} else if (vDataStr != null && mVSname != null) {
						mVSname.GetComponent<UILabel> ().text = UIHandle.GetWeaponQualityColor (quality, vDataStr);
				} else if (mVSname != null) {
						mVSname.GetComponent<UILabel> ().text = string.Empty;
				}
		}

		/// <summary>
		/// The baseline id is stored even when no data is found, in which case both groups hide and
		/// the title clears.
		/// </summary>
		public void chageLeftInfoGreen (int vDataId)
		{
				m_DataId = vDataId;
				DataItemForEquip vdata = GameProData.Inst ().ItemsDataManager.GetCurClickEquipData (vDataId);
				if (vdata == null) {
						vgunItembar [0].SetActive (false);
						vgunItembar [1].SetActive (false);
						UpdateVSweapons (null, null, 1);
						return;
				}
				_gunItem = m_GunItem.GetComponent<GunItemAttribute> ();
				if (_gunItem == null) {
						return;
				}
				SetBarInfo (vdata);	
				RefershButton (false);
				vgunItembar [0].SetActive (true);
				vgunItembar [1].SetActive (false);
				UpdateVSweapons (vdata.curItemData.name, null, vdata.curItemData.quality);
		}

		/// <summary>
		/// Works like the id overload but takes the data directly and leaves m_DataId unchanged, so
		/// later comparisons still use the previously stored id.
		/// </summary>
		public void chageLeftInfoGreen (DataItemForEquip data)
		{
				if (data == null) {
						vgunItembar [0].SetActive (false);
						vgunItembar [1].SetActive (false);
						UpdateVSweapons (null, null, 1);
						return;
				}
				_gunItem = m_GunItem.GetComponent<GunItemAttribute> ();
				if (_gunItem == null) {
						return;
				}
				SetBarInfo (data);	
				RefershButton (false);
				vgunItembar [0].SetActive (true);
				vgunItembar [1].SetActive (false);
				UpdateVSweapons (data.curItemData.name, null, data.curItemData.quality);
		}

		/// <summary>
		/// true gives a white, clickable button with the equip-yes text; false gives a black,
		/// unclickable one with the equip-no text. Nothing happens unless both m_button and m_Label
		/// are assigned.
		/// </summary>
		public void RefershButton (bool ishow)
		{
				if (m_button != null && m_Label != null) {
						if (ishow) {
								UISprite sprite = m_button.GetComponent<UISprite> ();
								sprite.color = Color.white;
								m_button.GetComponent<BoxCollider> ().enabled = true;
								m_Label.GetComponent<UILabel> ().text = LanguageManager.GetText(LanguageKey.WEAPONS_EQUIP_YES);
						} else {
								UISprite sprite = m_button.GetComponent<UISprite> ();
								sprite.color = Color.black;
								m_button.GetComponent<BoxCollider> ().enabled = false;
								m_Label.GetComponent<UILabel> ().text = LanguageManager.GetText(LanguageKey.WEAPONS_EQUIP_NO);
						}
				}
		}




}
