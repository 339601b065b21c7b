/*
 * Fills the equipment stat panel for a selected item and, when one is set, a second item to
 * compare it with. SetBarInfo2 resolves both items from ServerEquipData by id and hands them to
 * ShowInfo, which reads their Equipui stats and pushes them into the WeaponItemAtt rows by
 * weaponsoft category: seven stat rows plus a text row for category 1, and fewer for 2, 3 and 4,
 * with the remaining rows reset to 0. The current item is written first because the comparison
 * pass reads the values it cached. mUplab carries the colored item name, or both names joined by
 * "vs", while vgunItembar[0] and [1] show the current and comparison bar groups.
 */
using UnityEngine;
using CSUI.Core;

public class WeaponsBarInfo : MonoBehaviour
{
    DataItemForEquip mbeforDataData = null;
    DataItemForEquip mafterDataData = null;
    public GameObject[] vgunItembar;
    public UILabel mUplab;
    public WeaponItemAtt _WeaponsAtt;
    public GameObject mdetails;

    int _ItemId = 0;
    /// <summary>
    /// Both bar groups start hidden until ShowInfo decides which apply.
    /// </summary>
    private void Awake()
    {
        vgunItembar[0].SetActive(false);
        vgunItembar[1].SetActive(false);
    }
    /// <summary>
    /// Does nothing when mUplab is unset; otherwise forwards whether refersh is non-zero.
    /// </summary>
    void RefershButton(int refersh)
    {
        if (mUplab != null)
        {
            if (refersh==0)
            {
                ReferButtonData(false);
            }
            else
            {
                ReferButtonData(true);
            }
        }
    }
    /// <summary>
    /// While a guide is running and its current click target is "btnEquip", plays the step's sound
    /// when it has a path.
    /// </summary>
    public void ReferButtonData(bool isShow)
    {
        if (GuideManager.Inst.IsGuideRuning() && GuideManager.Inst.guideData.clickName == "btnEquip")
        {
            string soundPath = GuideManager.Inst.guideData.soundPath;
            if (soundPath != string.Empty)
            {
                GTool.PlaySoundByPath(soundPath, 1f);
            }

        }
    }
    /// <summary>
    /// upId names the item to show and downId the item to compare; an id of 0 or less means no
    /// comparison item.
    /// </summary>
    public void SetBarInfo2(int upId, int downId,int curSelectTab)
    {
        CSEquipData upData = null;
        CSEquipData db = null;
        int type = 0;
        upData = ServerEquipData.Inst().GetCsEquipDataById(upId);
        // With no record for upId, the comparison item is shown in the current slot instead.
        if (upData == null && downId > 0)
        {
            upData = new CSEquipData();
            upData = ServerEquipData.Inst().GetCsEquipDataById(downId);
        }
        type = 0;
        if (downId > 0)
        {
            // db stays a fresh, empty CSEquipData unless the open HUD is one of the four listed
            // windows, in which case it is loaded from the server data by downId.
            db = new CSEquipData();    
            HudType vCurype = HudManager.Instance.CurOpenHud.HudType;        
            if(vCurype == HudType.NewWinWarehouse || vCurype == HudType.WinExchangeGoldPanel || vCurype == HudType.ExchangeDPanel || vCurype == HudType.FightBefore)
            {                 
                db = ServerEquipData.Inst().GetCsEquipDataById(downId);          
            }    
            // type becomes 1 only when the down item exists, GetType accepts its weaponsoft for
            // the tab, and CheckIsInWeapons(downId) returns a value other than curSelectTab;
            // otherwise it is 0.
            if (!ServerEquipData.Inst().ServerDataDic.ContainsKey(downId))
            {
                type = 0;
            }
            else
            {
                CSEquipData down = ServerEquipData.Inst().GetCsEquipDataById(downId);
                if (down != null)
                {
                    type = GetType(down.weaponsoft, curSelectTab) ? 1 : 0;
                    if (type == 1)
                    {
                        if (downId != -1 && curSelectTab != GameProData.Inst().equipList.CheckIsInWeapons(downId))
                        {
                            type = 1;
                        }
                        else
                        {
                            type = 0;
                        }
                    }
                }
            }
        }

        // For a weaponsoft 5 item present in the server data, type is also set to 1 when its
        // vXmlId is not the first entry of GetWeaponsList(5, true).
        if (db != null && db.weaponsoft == 5 && ServerEquipData.Inst().ServerDataDic.ContainsKey(downId))
        {
            if (GameProData.Inst().equipList.GetWeaponsList(5, true)[0] != db.vXmlId)
            {
                type = 1;
            }
        }
        ShowInfo(upData, db);
    }
    /// <summary>
    /// Reports whether a weaponsoft fits the selected tab: tabs 0, 1 and 2 take 1 to 3, tab 3 takes
    /// 7 and 8, tab 4 takes 4 to 6, and any other tab takes none. For example, tab 4 with
    /// weaponsoft 5 gives true and tab 3 with weaponsoft 1 gives false.
    /// </summary>
    private bool GetType(int weaponsoft, int curSelectTab)
    {
        bool isWeapons = false;
        if (curSelectTab == 1 || curSelectTab == 2 || curSelectTab == 0)
        {
            if (weaponsoft == 1 || weaponsoft == 2 || weaponsoft == 3)
            {
                return !isWeapons;
            }
        }
        else if (curSelectTab == 3)
        {
            if (weaponsoft == 7 || weaponsoft == 8)
            {
                return !isWeapons;
            }
        }
        else if (curSelectTab == 4)
        {
            if (weaponsoft == 4 || weaponsoft == 5 || weaponsoft == 6)
            {
                return !isWeapons;
            }
        }
        else
        {
            return isWeapons;
        }
        return false;
    }
    /// <summary>
    /// up is written into the current rows and vdaDown into the comparison rows; a comparison is
    /// drawn only when both exist, differ in vXmlId and share a weaponsoft.
    /// </summary>
    private void ShowInfo(CSEquipData up, CSEquipData vdaDown)
    {
        // Two skins leave the panel exactly as it was.
        if (up != null && vdaDown != null)
        {
            if (up.type == CUSTOMTYPE.SKIN && vdaDown.type == CUSTOMTYPE.SKIN)
            {
                return;
            }
        }
        Equipui equipIdAfterData = null;
        Equipui equipIdBeforeData = null;
        if (up != null)
        {
            equipIdAfterData = EquipTool.GetEquipuiDataByEquip(up.vXmlId);
            if (equipIdAfterData == null)
            {
                Debug.LogError("---+--" + up.vXmlId);
            }
            // weaponsoft picks the layout; category 0 clears the title, hides both groups and
            // returns, so no comparison is drawn either.
            switch (equipIdAfterData.weaponsoft)
            {
                case 0:
                    mUplab.text = string.Empty;
                    vgunItembar[0].SetActive(false);
                    vgunItembar[1].SetActive(false);
                    return;
                case 1:
                    // Seven stat rows show data1 to data7 as both bar value and text.
                    _WeaponsAtt.changeItemShow(0, equipIdAfterData.data1, equipIdAfterData.data1.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_0));
                    _WeaponsAtt.changeItemShow(1, equipIdAfterData.data2, equipIdAfterData.data2.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_1));
                    _WeaponsAtt.changeItemShow(2, equipIdAfterData.data3, equipIdAfterData.data3.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_2));
                    _WeaponsAtt.changeItemShow(3, equipIdAfterData.data4, equipIdAfterData.data4.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_3));
                    _WeaponsAtt.changeItemShow(4, equipIdAfterData.data5, equipIdAfterData.data5.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_4));
                    _WeaponsAtt.changeItemShow(5, equipIdAfterData.data6, equipIdAfterData.data6.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_5));
                    _WeaponsAtt.changeItemShow(6, equipIdAfterData.data7, equipIdAfterData.data7.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_6));

                    // Row 7 has a zero bar and shows data13 and data14 as an "a/b" pair in NGUI
                    // color tags.
                    _WeaponsAtt.changeItemShow(7, 0, "[6adaff]" + equipIdAfterData.data13+ "[-]" + "[00c0ff]/"+ equipIdAfterData.data14 + "[-]", LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_7));
                    break;
                case 2:
                case 3:
                    _WeaponsAtt.changeItemShow(0, equipIdAfterData.data1, equipIdAfterData.data1.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_0));
                    _WeaponsAtt.changeItemShow(1, equipIdAfterData.data2, equipIdAfterData.data2.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_8));
                    // Rows 2 to 6 are reset and then filled with 0 so nothing from a previously
                    // shown item remains, and row 7 is blanked.
                    for (int i = 2; i < 7; i++)
                        _WeaponsAtt.SetBarTozero(i);
                    _WeaponsAtt.changeItemShow(2, 0, 0+"", LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_1));
                    _WeaponsAtt.changeItemShow(3, 0, 0+"", LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_3));
                    _WeaponsAtt.changeItemShow(4, 0, 0+"", LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_4));
                    _WeaponsAtt.changeItemShow(5, 0, 0+"", LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_5));
                    _WeaponsAtt.changeItemShow(6, 0, 0+"", LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_6));
                    _WeaponsAtt.changeItemShow(7, 0, string.Empty, string.Empty);
                    break;
                case 4:
                    _WeaponsAtt.changeItemShow(0, equipIdAfterData.data1, equipIdAfterData.data1.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_9));
                    _WeaponsAtt.changeItemShow(1, equipIdAfterData.data2, equipIdAfterData.data2.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_10));
                    _WeaponsAtt.changeItemShow(2, equipIdAfterData.data3, equipIdAfterData.data3.ToString(), LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_11));
                    // Same as categories 2 and 3 but with three stat rows, so the reset starts at
                    // row 3.
                    for (int i = 3; i < 7; i++)
                        _WeaponsAtt.SetBarTozero(i);
                    _WeaponsAtt.changeItemShow(3, 0, 0 + "", LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_3));
                    _WeaponsAtt.changeItemShow(4, 0, 0 + "", LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_4));
                    _WeaponsAtt.changeItemShow(5, 0, 0 + "", LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_5));
                    _WeaponsAtt.changeItemShow(6, 0, 0 + "", LanguageManager.GetText(LanguageKey.WEAPONSBARINFO_DES_6));
                    _WeaponsAtt.changeItemShow(7, 0, string.Empty, string.Empty);
                    break;
            }
            // The title is the item name colored by its quality.
            mUplab.text = UITools.ChangeLblTextRGB(equipIdAfterData.quality, equipIdAfterData.name);
            vgunItembar[0].SetActive(true);
        }
        else
        {
            // With no item to show, the title becomes a prompt and the current group is hidden.
            mUplab.text = LanguageManager.GetText(LanguageKey.WEAPONS_EQUIP_PLASE);
            vgunItembar[0].SetActive(false);
        }

        if (up != null && vdaDown != null && up.vXmlId != vdaDown.vXmlId && vdaDown.weaponsoft == up.weaponsoft)
        {
            // Rows 0 and 1 are compared for every category before the switch, each text being the
            // difference from showFormulaColor with the comparison item's value first and the
            // current item's second.
            equipIdBeforeData = EquipTool.GetEquipuiDataByEquip(vdaDown.vXmlId);
            _WeaponsAtt.changeItemShowOrange(0, equipIdBeforeData.data1, showFormulaColor(equipIdBeforeData.data1, equipIdAfterData.data1));
            _WeaponsAtt.changeItemShowOrange(1, equipIdBeforeData.data2, showFormulaColor(equipIdBeforeData.data2, equipIdAfterData.data2));
            switch (vdaDown.weaponsoft)
            {
                // A category-0 comparison item clears the title and hides both groups, undoing the
                // current-item display.
                case 0:
                    mUplab.text = string.Empty;
                    vgunItembar[0].SetActive(false);
                    vgunItembar[1].SetActive(false);
                    return;
                case 1:
                    _WeaponsAtt.changeItemShowOrange(2, equipIdBeforeData.data3, showFormulaColor(equipIdBeforeData.data3, equipIdAfterData.data3));
                    _WeaponsAtt.changeItemShowOrange(3, equipIdBeforeData.data4, showFormulaColor(equipIdBeforeData.data4, equipIdAfterData.data4));
                    _WeaponsAtt.changeItemShowOrange(4, equipIdBeforeData.data5, showFormulaColor(equipIdBeforeData.data5, equipIdAfterData.data5));
                    _WeaponsAtt.changeItemShowOrange(5, equipIdBeforeData.data6, showFormulaColor(equipIdBeforeData.data6, equipIdAfterData.data6));
                    _WeaponsAtt.changeItemShowOrange(6, equipIdBeforeData.data7, showFormulaColor(equipIdBeforeData.data7, equipIdAfterData.data7));

                    // Row 7 shows the comparison item's data13/data14 pair in its own color tags.
                    _WeaponsAtt.changeItemShowOrange(7, 0, "[ffe400]" + equipIdBeforeData.data13 + "[-]" +"[ffc600]/" +equipIdBeforeData.data14 + "[-]");
                    break;
                case 2:
                case 3:
                    // Unused rows are reset and zeroed with empty text, mirroring the current-item
                    // pass.
                    for (int i = 2; i < 7; i++)
                    {
                        _WeaponsAtt.SetBarTozero(i);
                        _WeaponsAtt.changeItemShowOrange(i, 0, string.Empty);
                    }
                    _WeaponsAtt.changeItemShowOrange(7, 0, string.Empty);
                    break;
                case 4:
                    _WeaponsAtt.changeItemShowOrange(2, equipIdBeforeData.data3, showFormulaColor(equipIdBeforeData.data3, equipIdAfterData.data3));
                    for (int i = 3; i < 7; i++)
                    {
                        _WeaponsAtt.SetBarTozero(i);
                        _WeaponsAtt.changeItemShowOrange(i, 0, string.Empty);
                    }
                    _WeaponsAtt.changeItemShowOrange(7, 0, string.Empty);
                    break;
            }
            // The title becomes both colored names joined by "  vs  ", the current item first.
            mUplab.text = UITools.ChangeLblTextRGB(equipIdAfterData.quality, equipIdAfterData.name) + "  vs  " + UITools.ChangeLblTextRGB(equipIdBeforeData.quality, equipIdBeforeData.name);
            vgunItembar[1].SetActive(true);
        }
        else
        {
            // Without a valid comparison only the current group stays visible.
            vgunItembar[1].SetActive(false);
        }
        
    }
    private void OnClickDetails(GameObject go)
    {
    }
    /// <summary>
    /// Formats vDataA minus vDataB as an NGUI color-tagged string: a positive difference gets a
    /// leading plus, equal values show 0, and a negative one keeps the minus from ToString, each
    /// with its own color tag. For example 12 and 10 give "[2aff00]+2[-]", and 8 and 10 give
    /// "[ff4800]-2[-]".
    /// </summary>
    private string showFormulaColor(int vDataA, int vDataB)
    {
        string getstr = null;
        if (vDataA - vDataB > 0)
        {
            getstr = "[2aff00]+" + (vDataA - vDataB).ToString() + "[-]";
        }
        else if (vDataA == vDataB)
        {
            getstr = "[b8fffc]" + (vDataA - vDataB).ToString() + "[-]";
        }
        else
        {
            getstr = "[ff4800]" + (vDataA - vDataB).ToString() + "[-]";
        }
        return getstr;
    }
}
