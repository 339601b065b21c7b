/*
 * Displays one reward slot (name, icon, quality background, count or time, fragment and skill
 * markers) and turns presses on it into item detail views. Three Init overloads fill the slot from
 * a Uibase, from an item ID looked up through EquipTool, or from a shop currency type.
 * InitPlayerInfo adds a drop count, a team-coloured player name and a sound. Start wires press and
 * click through UIEventListener: LongPress records when a press starts, and Update opens the
 * warehouse pop-up once the press has lasted past delay. Other item types, and presses on some
 * screens, go to SuspensionInfoQueue instead.
 */
using UnityEngine;

public class RewardItem : MonoBehaviour
{
    public UILabel TitleName;
    public UISprite ItemPic;
    public UISprite UavSkillIcon;
    public UISprite BgColor;
    public UILabel TimeLbl;
    public UILabel DayLbl;
    public GameObject ClipIcon;
    /// <summary>
    /// Count passed to Init; DrawUI turns it into TimeLbl text through ParseDataToTimes, so it must
    /// be stored before DrawUI runs.
    /// </summary>
    private int _num;
    private AudioSource AudioMusic;
    public UILabel number;
    public UILabel playername;
    /// <summary>
    /// Invoked by OnClickBack with ui.id when the slot is clicked; if it is left null, clicks do
    /// nothing.
    /// </summary>
    public Callback<int> callback;
    public UISprite nlight;
    /// <summary>
    /// Seconds a press must last before Update opens the warehouse pop-up.
    /// </summary>
    private float delay = 0.25f;
    public float lastIsDownTime = 0;
    bool _isPress = false;
    /// <summary>
    /// Starts as an empty Uibase so Update, LongPress and OnClickBack can read ui before any Init
    /// call; Init(int, int) passes this field by ref to GetUIBaseByID.
    /// </summary>
    public Uibase ui = new Uibase();

    public void Init(Uibase ui, int num)
    {
        this.ui = ui;
        _num = num;
        DrawUI();
    }

    void Start()
    {
        _isPress = false;

        if (nlight != null)
        {
            if (nlight.gameObject != null)
            {
                nlight.gameObject.SetActive(false);
            }
        }
        // Plain assignment replaces any press or click handler already set on this object's
        // listener.
        UIEventListener.Get(gameObject).onPress = this.LongPress;
        UIEventListener.Get(gameObject).onClick = this.OnClickBack;
    }

    /// <summary>
    /// 仓库
    /// </summary>
    public void Init(int ID, int num)
    {
        EquipTool.GetUIBaseByID(ID, ref ui);
        // ui was just filled by GetUIBaseByID, so this stores the same field again and then draws.
        Init(ui, num);
    }

    public void InitPlayerInfo(int num, int playerId)
    {
        if (number != null)
        {
            number.text = num.ToString();
        }
        if (playername != null)
        {
            Fighting.FightPlayerData data = Combat.CombatTool.playerCache.GetPlayerByPlayerId(playerId);
            if (data != null)
            {
                if (data.team == FightTeam.TeamA)
                {
                    playername.text = string.Format(
                        "[89ccfb]{0}[-]"
                        , data.playerName);
                }
                else if (data.team == FightTeam.TeamB)
                {
                    playername.text = string.Format(
                        "[f7a0a0]{0}[-]"
                        , data.playerName);
                }
            }
            // Scaling and the drop sound run only when playername is assigned; DrawUIScale reads
            // ui.type, so an Init call should come first.
            DrawUIScale();
            AudioMusic = transform.GetComponent<AudioSource>();
            if (AudioMusic != null)
            {
                // The local player's own drops play a different clip from other players' drops.
                if (playerId == GameProData.Inst().player.me.playerID)
                {
                    AudioMusic.clip = (AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, "pvp_drop_personal");
                }
                else
                {
                    AudioMusic.clip = (AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, "pvp_drop");
                }
                AudioMusic.Play();
            }
        }
    }

    /// <summary>
    /// 商城
    /// </summary> 
    public void Init(BuyType type, int num)
    {
        _num = num;
        if (TimeLbl != null)
        {
            TimeLbl.gameObject.SetActive(true);
            TimeLbl.text = "X" + num;
            TimeLbl.color = Color.white;
        }
        if (UavSkillIcon != null)
        {
            UavSkillIcon.gameObject.SetActive(false);
        }
        TitleName.transform.localPosition = new Vector3(8, 0, 0);
        if (nlight != null)
        {
            nlight.gameObject.SetActive(false);
        }
        // Goes through the virtual GetRewardItemBgQuality so a subclass can change the shop
        // background; DrawUI calls UIHandle directly instead.
        BgColor.spriteName = GetRewardItemBgQuality(2);
        // Other BuyType values leave ItemPic and TitleName as they were; ui is not touched here,
        // so presses still act on the last Uibase.
        switch (type)
        {
            case BuyType.Exp:
                ItemPic.spriteName = "icon_5_exp";
                ItemPic.atlas = UITools.UpdateAtlas(ItemPic.spriteName);
                ItemPic.gameObject.SetActive(true);
                TitleName.text = "EXP";
                break;
            case BuyType.Gold:
                ItemPic.spriteName = "icon_5_icon_coin_big";
                ItemPic.atlas = UITools.UpdateAtlas(ItemPic.spriteName);
                ItemPic.gameObject.SetActive(true);
                TitleName.text = LanguageManager.GetText("WINTASK_BUYTYPE_GOLD");
                break;
            case BuyType.Diamond:
                ItemPic.spriteName = "comm_1_icon_diamond_s";
                ItemPic.gameObject.SetActive(true);
                TitleName.text = LanguageManager.GetText("WINTASK_BUYTYPE_DIAMOND");
                break;
        }
        ItemPic.MakePixelPerfect();
    }

    void DrawUIScale()
    {

        if (ui.type == CUSTOMTYPE.EQUIP)
        {
            ItemPic.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else if (ui.type == CUSTOMTYPE.DEBRIS)
        {
                ItemPic.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                ClipIcon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
    }

    void DrawUI()
    {
              TitleName.text = UIHandle.GetWeaponQualityColor(ui.quality, ui.name);
            ItemPic.atlas = UITools.UpdateAtlas(ui.spriteid);
            // Example: a sprite id "box_ns" uses the atlas looked up for "box_ns" but draws the
            // sprite named "box".
            ItemPic.spriteName = ui.spriteid.Replace("_ns", string.Empty);
            ItemPic.MakePixelPerfect();
            // Items with id 1 or 2 are doubled in scale after pixel-perfect sizing.
            if (ui.id == 1 || ui.id == 2)
            {
                ItemPic.transform.localScale = new Vector3(2f, 2f, 2f);
            }
        BgColor.spriteName = UIHandle.GetRewardItemBgQuality(ui.quality);
        if (TimeLbl != null)
        {
            TimeLbl.text = UITools.ParseDataToTimes(_num, ui.type, TimeLbl);
        }
        if (ClipIcon != null)
        {
            // The fragment marker shows only for DEBRIS items.
            ClipIcon.SetActive(ui.type == CUSTOMTYPE.DEBRIS ? true : false);
        }

        if (UavSkillIcon != null)
        {
            UavSkillIcon.gameObject.SetActive(ui.type == CUSTOMTYPE.UAVSKILLMATERIAL ? true : false);
            // The skill sprite is set from quality even when the icon is hidden.
            UavSkillIcon.spriteName = UITools.GetSpriteBySkill(ui.quality);
        }
        if (nlight != null)
        {
            nlight.gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// Used only by the shop Init; DrawUI bypasses it.
    /// </summary>
    public virtual string GetRewardItemBgQuality(int quality)
    {
        return UIHandle.GetRewardItemBgQuality(quality);
    }

    void Update()
    {
        // Example: pressed at 10.0 s, the check passes on the first frame after 10.25 s while the
        // press is still held; a release clears _isPress first, so short taps never get here.
        if (Time.time - lastIsDownTime >delay && _isPress)
        {
            if (ui.type == CUSTOMTYPE.EQUIP || ui.type == CUSTOMTYPE.FIGHTITEM || ui.type == CUSTOMTYPE.SKIN || ui.type == CUSTOMTYPE.UAV)
            {
                CSUI.Core.UIBaseWindow curShownNormalWindow = CSUI.Core.UIManager.GetInstance().curShownNormalWindow;
				// Return target for the warehouse window: the current normal window, or the main
				// menu when none is shown.
				HudType lastHud = HudType.WinMainMenu;
				if(curShownNormalWindow != null){
					lastHud = curShownNormalWindow.GetID;
				}
                CSUI.Core.UIManager.GetInstance().ShowWindow(HudType.NewWinWarehouse,lastHud);
                UIWarehouseManager uiwarehouseWindow = CSUI.Core.UIManager.GetInstance().GetGameWindow(HudType.NewWinWarehouse) as UIWarehouseManager;
                if (uiwarehouseWindow != null)
                {
                    // Clearing _isPress here stops the pop-up from reopening every frame; if the
                    // window lookup fails, the press stays armed and this is tried again next
                    // frame.
                    lastIsDownTime = Time.time;
                    _isPress = false;
                    UIModelManager.Instance.SetModelActive(true);
                    UIModelManager.Instance.ToPositionAndScale(-0.65f, 0.04f, 1f, 0.5f);
                    uiwarehouseWindow.ShowPopRoot(ui);
                    uiwarehouseWindow.windowData.HudName = LanguageManager.GetText("LOGIN_RETURN");
                    // The model is loaded in its first form and then hidden again for UAV items.
                    UIModelManager.Instance.UpdateModel(ui.id, EquipformType.Form1);

                    if (ui.type == CUSTOMTYPE.UAV)
                    {
                        UIModelManager.Instance.SetModelActive(false);
                    }
                    else
                    {
                        UIModelManager.Instance.SetModelActive(true);
                    }
                }
            }
        }
    }
    void LongPress(GameObject obj, bool isPress)
    {
        bool _activityOpen = false;
        if (UIFightBatlleReport.Inst != null && UIFightBatlleReport.Inst.mUIFightBattleResultReward != null)
        {
            _activityOpen = true;
        }
        // In the shop comparison view, or while the battle result reward screen exists, every
        // press and release goes to SuspensionInfoQueue and the long-press path is skipped.
        if (WarehouseUtility.conType == ContrastPanelType.SHOPTYPE || _activityOpen)
        {
            SuspensionInfoQueue.I.Enqueue(ui, isPress);
            return;
        }
        WarehouseUtility.IsactivityOpen = true;
        _isPress = isPress;
        // Only these four types use the timed warehouse pop-up; a release sets _isPress false
        // without touching lastIsDownTime.
        if (ui.type == CUSTOMTYPE.EQUIP || ui.type == CUSTOMTYPE.FIGHTITEM || ui.type == CUSTOMTYPE.SKIN || ui.type == CUSTOMTYPE.UAV)
        {
            if (_isPress)
            {
                lastIsDownTime = Time.time;
            }        
        }
        else
        {
            // Other item types pass both press and release straight to SuspensionInfoQueue.
            SuspensionInfoQueue.I.Enqueue(ui, isPress);
        }
    }

    void OnClickBack(GameObject obj)
    {
        if (callback != null)
        {
            callback(ui.id);
        }
    }

}
