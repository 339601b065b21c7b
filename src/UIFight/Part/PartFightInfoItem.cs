/*
 * Fills one line of a fight scoreboard with two player rows, left and right, each a Part bound to
 * one DataFightInfo. SetLeftData and SetRightData pass through to Part.SetData. SetData stores the
 * info and callback, wires the row's click handlers once, and then either blanks every widget for
 * null data or fills the weapon, drone and rank icons. With data present, SetData goes on to
 * SetLabelColor, which writes the text labels in a colour chosen by game mode and team, sets the
 * flag and state text, and ends with RefreshSpByInfo re-enabling the sprites. Select marks the
 * row's toggle and reports the info and row root to the stored callback.
 */
using UnityEngine;
using static Common;
using System;

namespace UIFight.Part
{
    public class PartFightInfoItem : MonoBehaviour 
    {
        /// <summary>
        /// One player row. Widget fields come from the inspector, except toggle, which is fetched
        /// from root in SetData; addFriendSp and lState are also looked up under root when not
        /// assigned.
        /// </summary>
        [System.Serializable]
        public class Part : PartBase
        {
            public string SecletedColor = "[000000]";

            public GameObject root;

            public UILabel lRank;

            public UILabel lPlayer;

            public UILabel lResult;

            public UILabel lSocre;

            public UISprite rankBG;

            public UISprite BestSprite;


            /// <summary>
            /// Assigned only in SetData, so Select depends on SetData having run first for this
            /// row.
            /// </summary>
            UIToggle toggle;

            /// <summary>
            /// Null means an empty row; SetLabelColor then only hides the checkmark.
            /// </summary>
            DataFightInfo info;

            /// <summary>
            /// Invoked by Select with the row's info and root; may be null.
            /// </summary>
            Callback<DataFightInfo, GameObject> callback;

            public UISprite faceSp; //头像
            public UISprite addFriendSp;//添加好友
            public UILabel lLevel;//等级
            public UISprite wponSp;//武器图标
            public UISprite wponBkSp;//武器底框
            public UISprite oneselfSp;//自己
            public GameObject otherBackground;//其他背景
            public GameObject checkmark;//前景
            public GameObject baseBackground;//底框

            public UILabel lState;//状态

            public UISprite infSp;//生存模式头衔

            public UISprite countryflag;//国家旗帜

            public UILabel txtDmgRaid; //对敌人造成的副本总伤害

            public UISprite uavTag;// 无人机称号
            public UISprite uavFly;

            public UIAtlas pcomm;

            /// <summary>
            /// Registered as root's click handler in SetData.
            /// </summary>
            void OnClick(GameObject go)
            {
                Select();
            }

            public void Refresh()
            {
                SetLabelColor();
            }

            /// <summary>
            /// The toggle is set before recolouring, and the callback runs last, so the listener
            /// sees the row already selected.
            /// </summary>
            public void Select()
            {
                toggle.value = true;
                SetLabelColor();
                if (callback != null)
                {
                    callback(info, root);
                }
            }

            public void SetData(DataFightInfo data, Callback<DataFightInfo, GameObject> callback = null)
            {
                // With no root, nothing is stored, so the previous info and callback stay in
                // place.
                if (root == null)
                {
                    return;
                }
                this.info = data;
                this.callback = callback;
                // The toggle doubles as a first-call marker: the root click handler is wired and
                // the toggle fetched only once per row.
                if (toggle == null)
                {
                    UIEventListener.Get(root).onClick = OnClick;
                    toggle = root.GetComponent<UIToggle>();
                }

                if (this.addFriendSp == null)
                {
                    // Falls back to the child at PlayerInfo/AddFriend when the inspector left this
                    // field empty.
                    this.addFriendSp = root.transform.FindChild("PlayerInfo/AddFriend").GetComponent<UISprite>();
                }

                if (this.addFriendSp != null)
                {
                    // Plain assignment replaces any earlier handler, so repeated SetData calls do
                    // not stack clicks.
                    UIEventListener.Get(this.addFriendSp.gameObject).onClick = this.OnAddFriendClick;
                }

                // Resets the row to the non-self look; SetLabelColor switches it back when the
                // info belongs to the local player.
                otherBackground.SetActive(false);
                baseBackground.SetActive(true);
                if (oneselfSp != null)
                {
                    oneselfSp.enabled = false;
                }

                // An empty slot: each optional widget is blanked or hidden on its own, so a
                // missing field is simply skipped.
                if (data == null)
                {
                    if (lRank != null)
                    {
                        lRank.text = string.Empty;
                    }
                    if (lPlayer != null)
                    {
                        lPlayer.text = string.Empty;
                    }
                    if (lResult != null)
                    {
                        lResult.text = string.Empty;
                    }
                    if (lSocre != null)
                    {
                        lSocre.text = string.Empty;
                    }

                    if (rankBG != null)
                    {
                        rankBG.enabled = false;
                    }

                    if (BestSprite != null)
                    {
                        BestSprite.gameObject.SetActive(false);
                    }

                    if (faceSp != null)
                    {
                        faceSp.gameObject.SetActive(false);
                    }

                    if (addFriendSp != null)
                    {
                        addFriendSp.enabled = false;
                    }
                    
                    if (lLevel != null)
                    {
                        lLevel.text = string.Empty;
                    }

                    if (wponSp != null)
                    {
                        wponSp.enabled = false;
                    }

                    if (wponBkSp != null)
                    {
                        wponBkSp.enabled = false;
                    }

                    if (oneselfSp != null)
                    {
                        oneselfSp.enabled = false;
                    }

                    if (infSp != null)
                    {
                        infSp.gameObject.SetActive(false);
                    }
                    if (countryflag != null)
                    {
                        countryflag.enabled = false;
                    }
                    if (uavTag != null)
                    {
                        uavTag.enabled = false;
                    }
                    if (uavFly != null)
                    {
                        uavFly.enabled = false;
                    }
                    
                    if (txtDmgRaid != null)
                    {
                        txtDmgRaid.text = string.Empty;
                    }

                    // lState is looked up lazily under PlayerInfo/InfLabel and cached; if the
                    // child is absent, it stays null.
                    if (lState == null)
                    {
                        var tmp = root.transform.FindChild("PlayerInfo/InfLabel");
                        if (tmp != null)
                        {
                            lState = tmp.GetComponent<UILabel>();
                        }
                    }
                    if (lState != null)
                    {
                        lState.text = string.Empty;
                    }
                    
                }
                else
                {
                    int wponid = 0;
                    wponid = data.wponId;

                    int uavId = 0;
                    uavId = data.UavId;

                    // A weapon id of 0 hides the weapon icon and its banner.
                    if (wponid != 0)
                    {
                        object[] newAttribute = UITools.GetWeaponsSpNameById(wponid);
                        // The lookup's array is read as index 0 = quality and index 2 = sprite
                        // name. Any length other than 3 hides the weapon, flag, banner and drone
                        // widgets.
                        if (newAttribute.Length == 3)
                        {
                            wponSp.gameObject.SetActive(true);
                            wponSp.spriteName = newAttribute[2].ToString();
                            wponSp.atlas = UITools.UpdateAtlas(newAttribute[2].ToString());
                            wponSp.MakePixelPerfect();
                            // MakePixelPerfect resizes to the sprite's native size first; the 0.42
                            // scale then shrinks it to fit the row.
                            wponSp.transform.localScale = UnityEngine.Vector3.one * 0.42f;
                            // Quality picks the banner colour; see ChangeBackgrounpByQuality.
                            ChangeBackgrounpByQuality((int)newAttribute[0]);
                            wponBkSp.gameObject.SetActive(true);
                        }
                        else
                        {
                            wponSp.gameObject.SetActive(false);
                            countryflag.gameObject.SetActive(false);
                            wponBkSp.gameObject.SetActive(false);
                            if (uavFly != null)
                            {
                                uavFly.gameObject.SetActive(false);
                            }
                            if (uavTag != null)
                            {
                                uavTag.gameObject.SetActive(false);
                            }
                        }
                        if (infSp != null)
                        {
                            infSp.gameObject.SetActive(false);
                        }

                    }
                    else
                    {
                        wponSp.gameObject.SetActive(false);
                        wponBkSp.gameObject.SetActive(false);

                    }

                    if (uavId > 0)
                    {
                        object[] newAttribute = UITools.GetUavSpNameById(uavId);

                        // The drone array is read as index 0 = quality and index 1 = sprite name,
                        // and is used only when it has exactly 2 entries.
                        if (newAttribute.Length == 2)
                        {
                            if (uavFly != null)
                            {
                                uavFly.gameObject.SetActive(true);
                            }
                            if (uavTag != null)
                            {
                                uavTag.gameObject.SetActive(true);
                            }
                            if (uavFly != null)
                            {
                                uavFly.spriteName = newAttribute[1].ToString();
                            }
                            if (uavFly != null)
                            {
                                uavFly.atlas = UITools.UpdateAtlas(newAttribute[1].ToString());
                            }
                            if (uavFly != null)
                            {
                                uavFly.MakePixelPerfect();
                            }
                            if (uavFly != null)
                            {
                                uavFly.transform.localScale = UnityEngine.Vector3.one * 0.5f;
                            }

                            // Quality picks the drone title sprite; see ChangeTitleByQuality.
                            ChangeTitleByQuality((int)newAttribute[0]);
                        }
                        else
                        {
                            if (uavFly != null)
                            {
                                uavFly.gameObject.SetActive(false);
                            }
                            if (uavTag != null)
                            {
                                uavTag.gameObject.SetActive(false);
                            }
                        }
                    }
                    else
                    {
                        if (uavFly != null)
                        {
                            uavFly.gameObject.SetActive(false);
                        }
                        if (uavTag != null)
                        {
                            uavTag.gameObject.SetActive(false);
                        }
                    }

                    // Runs before the rank icon is set, so the labels, flag and state text are
                    // already filled when the icon changes.
                    SetLabelColor();
                    if (rankBG != null)
                    {
                        rankBG.enabled = true;
                        // A rank level of 0 or below falls back to level 1, so the icon lookup
                        // always gets a positive level.
                        Levelup dt = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(data.RankLevel > 0 ? data.RankLevel : 1);
                        updateSpriteImage(rankBG,dt.icon, false, UITools.UpdateAtlas(dt.icon));
                    }
                    // Both branches test BestSprite for null, so a row without the sprite skips
                    // this entirely.
                    if (data.isTheBest && BestSprite != null)
                    {
                        BestSprite.gameObject.SetActive(true);

                    }
                    else if (!data.isTheBest && BestSprite != null)
                    {
                        BestSprite.gameObject.SetActive(false);
                    }
                }
            }

            /// <summary>
            /// Despite the name, this fills every text label, the add-friend visibility, the GM
            /// mark or country flag, and the mode-specific state. It also records the current mode
            /// in GameProData.LastGameMode.
            /// </summary>
            public void SetLabelColor()
            {
                if (info == null)
                {
                    if (checkmark != null)
                    {
                        checkmark.SetActive(false);
                    }
                    return;
                }
                checkmark.SetActive(true);
                string lColor = string.Empty;
                if (info != null)
                {
                    // The local player is matched by either the account id or the Photon player
                    // id. Matching either one switches the row to the self background.
                    if (info.PlayerId == GameProData.Inst().player.me.playerID || info.PlayerId == ConnectMenu.mPhotonPlayerId)
                    {
                        if (oneselfSp != null)
                        {
                            oneselfSp.enabled = true;
                        }
                        otherBackground.SetActive(true);
                        baseBackground.SetActive(false);
                    }
                }


                string mode = PhotonTool.lastRoomData.gameMode;

                GameProData.Inst().LastGameMode = mode;

                // Inf mode, and any mode name containing Person or Path, use white. Otherwise team
                // A is light blue and team B light red; any other team leaves lColor empty, so the
                // text keeps the label's own colour. Example: PersonS contains Person, so it gets
                // white.
                if (mode == "Inf" || mode.Contains("Person") || mode.Contains("Path"))
                {
                    lColor = "[ffffff]";
                }
                else if (info.TeamName == FightTeam.TeamA)
                {
                    lColor = "[89ccfb]";
                }
                else if (info.TeamName == FightTeam.TeamB)
                {
                    lColor = "[f7a0a0]";
                }


                // Add friend is hidden in Bot, Person, That and Thuav; other modes show it,
                // including the variants that only contain those words.
                if (mode == "Bot" || mode == "Person" || mode == "That" || mode == "Thuav")
                {
                    addFriendSp.gameObject.SetActive(false);
                }
                else
                {
                    addFriendSp.gameObject.SetActive(true);
                }

                string result = string.Empty;
                // Example: 5 kills and 2 infection kills give 7. Inf mode then shows the survive
                // count, as in 7/4; other modes show deaths, as in 7/3.
                if (PhotonTool.lastRoomData.gameMode == "Inf")
                {
                    result = (info.Kills + info.infKills).ToString() + "/" + info.survive.ToString();
                }
                else
                {
                    result = (info.Kills + info.infKills).ToString() + "/" + info.Deaths.ToString();
                }
                
                if (lRank != null)
                {
                    // NGUI colour tags: [rrggbb] starts a colour and [-] ends it.
                    lRank.text = "[ffffff]" + info.Rank.ToString() + "[-]";
                }
                if (lPlayer != null)
                {
                    lPlayer.text = lColor + info.PlayerName + "[-]";
                }
                if (lResult != null)
                {
                    lResult.text = lColor + result + "[-]";
                }
                
                if (txtDmgRaid != null)
                {
                    txtDmgRaid.text = lColor + info.dmgInRaid + "[-]";
                }
                string score = info.Score.ToString();
                // Example: score 120 with AddScore 30 shows "120 + 30"; with AddScore 0, only
                // "120".
                if (info.AddScore > 0)
                {
                    score += " + " + info.AddScore;
                }
                if (lSocre != null)
                {
                    lSocre.text = lColor + score + "[-]";
                }
                if (lLevel != null)
                {
                    lLevel.text = lColor + "LV." + info.RankLevel + "[-]";
                }
                if (faceSp != null)
                {
                    UITools.SetHeadPortrait(faceSp, info.icon);
                }
                // A GM takes over the flag slot with the GM icon at scale 1. pcomm swaps the atlas
                // only if assigned; otherwise the sprite name is set on the current atlas.
                if (info.IsGM == 1)
                {
                    #region 添加GM标志
                    if (countryflag != null)
                    {
                        countryflag.spriteName = "comm_1_icon_gm";
                        if (pcomm != null)
                        {
                            countryflag.atlas = pcomm;
                        }
                        countryflag.gameObject.SetActive(true);
                        countryflag.MakePixelPerfect();
                        countryflag.transform.localScale = UnityEngine.Vector3.one;
                    }
                    #endregion
                }
                else
                {
                    #region 添加国家旗帜
                    if (countryflag != null)
                    {
                        // If the country id has no data, the flag keeps whatever sprite and
                        // visibility it already had.
                        Country cData = Combat.VirtualData.Inst.country.GetDataByID(info.countryFlag);
                        if (cData != null)
                        {
                            countryflag.atlas = UITools.UpdateAtlas(cData.flge);
                            countryflag.spriteName = cData.flge;
                            countryflag.gameObject.SetActive(true);
                            countryflag.MakePixelPerfect();
                            countryflag.transform.localScale = UnityEngine.Vector3.one * 0.8f;
                        }
                    }
                    #endregion
                }

                if (lState == null)
                {
                    var tmp = root.transform.FindChild("PlayerInfo/InfLabel");
                    if (tmp != null)
                    {
                        lState = tmp.GetComponent<UILabel>();
                    }
                }
                // In Person mode, the state text depends on the player's score. A score above 0
                // gives key 0; failing that, the static mWaitBuyReborn flag gives key 1; otherwise
                // key 2.
                if (PhotonTool.lastRoomData.gameMode == "Person")
                {
                    if (info.Score > 0)
                    {
                        lState.text = LanguageManager.GetText(LanguageKey.PARTFIGHTINFOITEM_0);
                    }
                    else if (Combat.Game.CombatModePerson.mWaitBuyReborn)
                    {

                        lState.text = LanguageManager.GetText(LanguageKey.PARTFIGHTINFOITEM_1);
                    }
                    else
                    {
                        lState.text = LanguageManager.GetText(LanguageKey.PARTFIGHTINFOITEM_2);
                    }

                    //去掉加好友按钮、
                    if (addFriendSp != null) addFriendSp.gameObject.SetActive(false);
                    // Person mode also matches the local player by name, in addition to the id
                    // check above.
                    if (info != null && info.PlayerName == GameProData.Inst().player.me.playerName)
                    {
                        if (oneselfSp != null)
                        {
                            oneselfSp.enabled = true;
                        }
                        otherBackground.SetActive(true);
                        baseBackground.SetActive(false);
                    }
                }
                else if (PhotonTool.lastRoomData.gameMode == "Path")
                {
                    if (lState != null)
                    {
                        lState.text = LanguageManager.GetText(LanguageKey.PARTFIGHTINFOITEM_0);
                    }
                }
                else if (PhotonTool.lastRoomData.gameMode == "That" || PhotonTool.lastRoomData.gameMode == "Thuav")
                {
                    // That and Thuav hide the weapon, flag and drone widgets and force the score
                    // label on. The gain is always appended in white, even when AddScore is 0.
                    wponSp.gameObject.SetActive(false);
                    countryflag.gameObject.SetActive(false);
                    wponBkSp.gameObject.SetActive(false);
                    lSocre.gameObject.SetActive(true);// 在这个界面需要显示分数
                    if (uavFly != null)
                    {
                        uavFly.gameObject.SetActive(false);
                    }
                    if (uavTag != null)
                    {
                        uavTag.gameObject.SetActive(false);
                    }
                    if (lSocre != null)
                    {
                        lSocre.text = lColor + info.Score 
                            + "[-]" + "[ffffff]+" + info.AddScore + "[-]";
                    }
                }
                // RefreshSpByInfo only sets enabled. Objects deactivated above with
                // SetActive(false) stay hidden; for example, the weapon icon in That mode stays
                // hidden.
                RefreshSpByInfo();
            }

            public void FindChildren(GameObject root)
            {
                // Resolves the six core widgets by child name under this row's root field. Nothing
                // changes when that field is unset.
                if (this.root != null)
                {
                    lRank = this.root.transform.FindChild("RankLabel").GetComponent<UILabel>();
                    lPlayer = this.root.transform.FindChild("NameLabel").GetComponent<UILabel>();
                    lResult = this.root.transform.FindChild("NumberLabel").GetComponent<UILabel>();
                    lSocre = this.root.transform.FindChild("ScoreLabel").GetComponent<UILabel>();
                    rankBG = this.root.transform.FindChild("LevelSprite").GetComponent<UISprite>();
                    BestSprite = this.root.transform.FindChild("BestSprite").GetComponent<UISprite>();
                }
            }

            //有数据了需要把标签显示出来
            public void RefreshSpByInfo()
            {
                // Undoes the disabling done by SetData for empty rows; only non-null fields are
                // touched.
                if (faceSp != null)
                {
                    faceSp.gameObject.SetActive(true);
                }
                if (addFriendSp != null)
                {
                    addFriendSp.enabled = true;
                }
                if (wponSp != null)
                {
                    wponSp.enabled = true;
                }
                if (wponBkSp != null)
                {
                    wponBkSp.enabled = true;
                }
                if (countryflag != null)
                {
                    countryflag.enabled = true;
                }
                if (uavFly != null)
                {
                    uavFly.enabled = true;
                }
                if (uavTag != null)
                {
                    uavTag.enabled = true;
                }
            }
            /// <summary>
            /// 加入好友
            /// </summary>
            void OnAddFriendClick(GameObject go)
            {
                // Ignored in Person, That and Thuav, the same modes where the button is hidden.
                if (PhotonTool.lastRoomData.gameMode == "Person" || PhotonTool.lastRoomData.gameMode == "That" || PhotonTool.lastRoomData.gameMode == "Thuav") return;
                NGUITools.PlaySound(CombatAudio.Inst.LoadAudio("ui_button"));

                if (info != null)
                {
                    // The request object is created only for its side effect, with the player id
                    // passed as a string.
                    new NeSendApplyAddFriendOther(info.PlayerId.ToString(), info.PlayerName,string.Empty,true);
                }
            }

            /// <summary>
            /// Quality 0 to 5 maps to white, green, blue, purple, orange and gold banners. Any
            /// other value sets an empty sprite name.
            /// </summary>
            void ChangeBackgrounpByQuality(int quality)
            {
                string luaAtlas = string.Empty;

                switch (quality)
                {
                    case 0:
                        luaAtlas = "batt_6_quality_banner_pws_white";
                        break;
                    case 1:
                        luaAtlas = "batt_6_quality_banner_pws_green";
                        break;
                    case 2:
                        luaAtlas = "batt_6_quality_banner_pws_blue";
                        break;
                    case 3:
                        luaAtlas = "batt_6_quality_banner_pws_purple";
                        break;
                    case 4:
                        luaAtlas = "batt_6_quality_banner_pws_orange";
                        break;
                    case 5:
                        luaAtlas = "batt_6_quality_banner_pws_gold";
                        break;
                }
                this.wponBkSp.spriteName = luaAtlas;
            }

            /// <summary>
            /// Quality 0 to 4 maps to white, green, blue, purple and orange titles. Any other value
            /// sets an empty sprite name; nothing happens without uavTag.
            /// </summary>
            void ChangeTitleByQuality(int quality)
            {
                string luaAtlas = string.Empty;

                switch (quality)
                {
                    case 0:
                        luaAtlas = "batt_6_class_pet_white";
                        break;
                    case 1:
                        luaAtlas = "batt_6_class_pet_green";
                        break;
                    case 2:
                        luaAtlas = "batt_6_class_pet_blue";
                        break;
                    case 3:
                        luaAtlas = "batt_6_class_pet_purple";
                        break;
                    case 4:
                        luaAtlas = "batt_6_class_pet_orange";
                        break;
                }

                if (uavTag != null)
                {
                    this.uavTag.spriteName = luaAtlas;
                }
            }
        }
       

        //左方
        public Part left = new Part();
        //右方
        public Part right = new Part();

        /// <summary>
        /// 定位选中的TOGLE
        /// </summary>
        public void SelectTo(UIFightBatlleInfo.Horizontal selectHor)
        {
            // Any value other than LEFT selects the right row.
            if (selectHor == UIFightBatlleInfo.Horizontal.LEFT)
            {
                left.Select();
            }
            else
            {
                right.Select();
            }
        }

        /// <summary>
        /// 设置左方数据
        /// </summary>
        public void SetLeftData(DataFightInfo left, Callback<DataFightInfo, GameObject> callback = null)
        {
            // The parameter shadows the left field; the field is reached through this.
            this.left.SetData(left, callback);
        }

        /// <summary>
        /// 设置右方数据
        /// </summary>
        public void SetRightData(DataFightInfo right, Callback<DataFightInfo, GameObject> callback = null)
        {
            this.right.SetData(right, callback);
        }

        /// <summary>
        /// 设置显示左方玩家状态
        /// </summary>
        public void SetLeftVisible(bool visible)
        {
            // Shows or hides the whole left row, including every widget under its root.
            left.root.SetActive(visible);
        }

        /// <summary>
        /// 设置显示右方玩家状态
        /// </summary>
        public void SetRightVisible(bool visible)
        {
            right.root.SetActive(visible);
        }

        /// <summary>
        /// Exposed in the inspector's context menu so both rows' widgets can be bound in the
        /// editor; each row searches under its own root.
        /// </summary>
        [ContextMenu("LoadPartElement")] 
        public void LoadPartElement()
        {
            left.FindChildren(gameObject);
            right.FindChildren(gameObject);
        }
    }
}
