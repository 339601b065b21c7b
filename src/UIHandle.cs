/*
 * Turns game data into UI strings and applies them to widgets. Quality numbers become colour tags
 * and banner, board and background sprite names; weapon soft and type codes become type icon
 * sprites; menu ids become HudType values; a prop id becomes a reward description array. The
 * setters check their arguments for null, get the string from the matching getter and write it to
 * a UILabel or UISprite. Item quality 0 to 5 runs white, green, blue, purple, orange, gold. The
 * Uav methods spread advance levels over the same colours: 1-2, 3-4 and 5-6 in pairs, then 7, 8
 * and 9 alone.
 */
using UnityEngine;
using Combat;
using Combat.Enum;

public static class UIHandle
{

    /// <summary>
    /// 设置枪的材质
    /// </summary>
    /// <param name="skin"></param>
    /// <param name="material"></param>
    public static void SetWponSkin(SkinWeaponForItem skin, Material material)
    {
        // Both arrays get the same Material object through sharedMaterial. A null array or element
        // throws NullReferenceException.
        int weaponMaterialLength = skin.weaponMaterial.Length;
        for (int i = 0; i < weaponMaterialLength; i++)
        {
            skin.weaponMaterial[i].sharedMaterial = material;
        }
        weaponMaterialLength = skin.weaponMaterialSkin.Length;
        for (int i = 0; i < weaponMaterialLength; i++)
        {
            skin.weaponMaterialSkin[i].sharedMaterial = material;
        }
    }

    public static Vector3 GetUIPositonByScreen(Camera camera, Vector3 srceen)
    {
        // ScreenToWorldPoint reads srceen.z as the distance in front of the camera.
        return camera.ScreenToWorldPoint(srceen);
    }

    public static Vector3 GetUIPositonByScreen(Camera camera,Vector2 srceen) {
       // The Vector2 cast sets z to 0.
       return GetUIPositonByScreen(camera,(Vector3)srceen);
    }
    /// <summary>
    /// 设置武器品质的颜色
    /// </summary>
    /// <param name="vData"></param>
    /// <param name="text"></param>
    public static void SetWeaponQualityColor(DataItemForEquip vData, UILabel text)
    {

        if (vData != null && text != null)
        {

            // The label gets the item name wrapped in its quality colour tag.
            text.text = GetWeaponQualityColor(vData);

        }

    }
    /// <summary>
    /// 设置武器品质颜色
    /// </summary>
    /// <param name="vData"></param>
    /// <param name="spriteColor"></param>
    public static void SetWeaponQualityTitleColor(Uibase vData, UISprite spriteColor)
    {

        if (spriteColor != null && vData != null)
        {
            // The banner sprite follows vData.quality; out-of-range values get the white banner.
            spriteColor.spriteName = GetWeaponQualityTitleColor(vData);
        }
    }

    /// <summary>
    /// 设置武器类型
    /// </summary>
    /// <param name="vData"></param>
    /// <param name="spriteTitle"></param>
    public static void SetWeaponQualityTitleType(Uibase vData, UISprite spriteTitle)
    {
        if (spriteTitle != null && vData != null)
        {
            // Uses the same quality banner lookup as SetWeaponQualityTitleColor, so the sprite
            // depends only on vData.quality.
            spriteTitle.spriteName = GetWeaponQualityTitleColor(vData);
        }
    }
    /// <summary>
    /// 设置武器类型图标
    /// </summary>
    /// <param name="soft"></param>
    /// <param name="type"></param>
    /// <param name="spriteIcon"></param>
    public static void SetWeaponTypeIcon(WponSoft soft, WponType type, UISprite spriteIcon)
    {
        if (spriteIcon != null)
        {
            // A Main weapon gets its icon from its WponSoft type through
            // GetWeaponQualityTitleIcon. Melee, Throw, Armor and FightItem get fixed sprites, and
            // any other value gets the blank name " ".
            if (soft == WponSoft.Main)
            {
                spriteIcon.spriteName = GetWeaponQualityTitleIcon((int)type);
            }
            else if (soft == WponSoft.Melee)
            {
                spriteIcon.spriteName = "comm_1_icon_wponType_bs";
            }
            else if (soft == WponSoft.Throw)
            {
                spriteIcon.spriteName = "comm_1_icon_wponType_tz";
            }
            else if (soft == WponSoft.Armor)
            {
                spriteIcon.spriteName = "comm_1_icon_wponType_fj";
            }
            else if (soft == WponSoft.FightItem)
            {
                spriteIcon.spriteName = "comm_1_icon_wponType_dj";
            }
            else
            {
                spriteIcon.spriteName = " ";
                spriteIcon.gameObject.SetActive(false);
            }
            spriteIcon.gameObject.SetActive(true);
            // MakePixelPerfect resizes the widget to the chosen sprite's native pixel size.
            spriteIcon.MakePixelPerfect();
        }
    }
    /// <summary>
    /// 设置武器类型
    /// </summary>
    /// <param name="vData"></param>
    /// <param name="spriteIcon"></param>
    public static void SetWeaponTypeIcon(Uibase vData, UISprite spriteIcon)
    {
        if (vData != null && spriteIcon != null)
        {
            // Matches raw numbers. 1 picks the icon by vData.subclass, while 2, 3, 4 and 8 give
            // the same sprite names the WponSoft overload uses for Melee, Throw, Armor and
            // FightItem.
            int soft = vData.weaponsoft;

            if (soft == 1)
            {
                spriteIcon.spriteName = GetWeaponQualityTitleIcon(vData.subclass);
            }
            else if (soft == 2)
            {
                spriteIcon.spriteName = "comm_1_icon_wponType_bs";
            }
            else if (soft == 3)
            {
                spriteIcon.spriteName = "comm_1_icon_wponType_tz";
            }
            else if (soft == 4)
            {
                spriteIcon.spriteName = "comm_1_icon_wponType_fj";
            }
            else if (soft == 8)
            {
                spriteIcon.spriteName = "comm_1_icon_wponType_dj";
            }
            else
            {
                spriteIcon.spriteName = " ";
                spriteIcon.gameObject.SetActive(false);
            }

            spriteIcon.gameObject.SetActive(true);
            spriteIcon.MakePixelPerfect();
        }
    }
    /// <summary>
    /// 获取武器品质颜色
    /// </summary>
    /// <param name="vData"></param>
    /// <returns></returns>
    public static string GetWeaponQualityColor(DataItemForEquip vData)
    {

        // Throws if curItemData is null or if its sarType text is not an integer.
        return GetWeaponQualityColor(vData.curItemData.sarType, vData.curItemData.name);

    }
    public static string GetWeaponQualityTitleColor(Uibase vData)
    {

        return GetWeaponQualityTitleColor(vData.quality);

    }
    /// <summary>
    /// 获取武器品质颜色
    /// </summary>
    /// <param name="quality"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string GetWeaponQualityColor(string quality, string name)
    {

        // int.Parse throws FormatException on non-numeric text and ArgumentNullException on null.
        // "3" gives purple.
        return GetWeaponQualityColor((int.Parse(quality)), name);

    }
    /// <summary>
    /// 获取品质颜色
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string GetQualityColor(int quality)
    {
        // Returns only the opening colour tag with no closing tag; qualities outside 0 to 5 get
        // white.
        switch (quality)
        {
            case 0:
                return "[ffffff]";
            //白

            case 1:
                return "[0cff00]";
            //绿

            case 2:
                return "[009cff]";
            //蓝

            case 3:
                return "[d700ff]";
            //紫

            case 4:
                return "[ff7500]";
            //橙

            case 5:
                return "[ffe400]";
            //金
            default:
                return "[ffffff]";
        }
    }
    #region 公告专属颜色

    /// <summary>
    /// 获取品质颜色
    /// </summary>
    /// <param name="quality"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string GetWeaponQualityColor(int quality, string name)
    {
        // Quality 2 with "Rifle" gives "[009cff]Rifle[-]", where [-] ends the colour so following
        // text reverts. An unknown quality returns the name untagged, where GetQualityColor would
        // give white.
        switch (quality)
        {
            case 0:
                return "[ffffff]" + name + "[-]";
            //白

            case 1:
                return "[0cff00]" + name + "[-]";
            //绿

            case 2:
                return "[009cff]" + name + "[-]";
            //蓝

            case 3:
                return "[d700ff]" + name + "[-]";
            //紫

            case 4:
                return "[ff7500]" + name + "[-]";
            //橙

            case 5:
                return "[ffe400]" + name + "[-]";
            //金
            default:
                return name;
        }
    }
    #endregion

    public static string GetWeaponsQualifyingSuperLogo(int qualify)
    {
        string logo = string.Empty;
        // 1 to 7 give type logos; 101-103, 105-108 and 201 give suit logos. 104 and every other
        // value return string.Empty.
        switch (qualify)
        {
            case 1:
                logo = "mult_icon_superWpon_type_ss_1";
                break;

            case 2:
                logo = "mult_icon_superWpon_type_yx_2";
                break;

            case 3:
                logo = "mult_icon_superWpon_type_jy_0";
                break;

            case 4:
                logo = "mult_icon_superWpon_type_cq_1";
                break;

            case 5:
                logo = "mult_icon_superWpon_type_ss_x";
                break;

            case 6:
                logo = "mult_icon_superWpon_type_long_0";
                break;
            case 7:
                logo = "mult_icon_superWpon_type_shy_0";
                break;
            //装备套装内容

            case 101://724-735 流苏套裙

                logo = "mult_icon_ly_suit";
                break;

            case 102://736-747 恋雨v优兰
                logo = "mult_icon_lianyu_suit";
                break;

            case 103://748-759 恶魔v怒炎
                logo = "mult_icon_diablo_suit";
                break;

            case 105:// 772-867  霸炎套装  珊珊套装
                logo = "mult_icon_cs_suit";
                break;

            case 106://884-891  真理套装
                logo = "mult_icon_zhenli_suit";
                break;

            case 201://880-887 至臻
                logo = "mult_icon_zhizhen_suit";
                break;

            case 107://910-921 金色异形
                logo = "mult_icon_jinshe_suit";
                break;

            case 108://898-909  熔岩
                logo = "mult_icon_rongyan_suit";
                break;

            default:
                logo = string.Empty;
                break;

        }

        return logo;
    }

    public static string GetShopSellLogo(int selltype)
    {
        string logo = string.Empty;
        // Only 1 and 3 have logos; 2 and all other values return string.Empty.
        switch (selltype)
        {
            case 1:
                logo = "comm_1_icon_hot_purchase";
                break;

            case 3:
                logo = "comm_1_icon_new_purchase";
                break;

            default:
                break;
        }

        return logo;
    }

    #region 非公告专属颜色


    public static string GetQuatelitySprite(Quality quality)
    {
        string quatelity = string.Empty;

        // The literal 0 converts implicitly to the enum's zero value. A quality matching no branch
        // returns string.Empty.
        if (0 == quality)
        {
            quatelity = "comm_1_quality_banner_white";
        }
        else if (Quality.Green == quality)
        {
            quatelity = "comm_1_quality_banner_green";
        }
        else if (Quality.Blue == quality)
        {
            quatelity = "comm_1_quality_banner_blue";
        }
        else if (Quality.Purple == quality)
        {
            quatelity = "comm_1_quality_banner_purple";
        }
        else if (Quality.Orange == quality)
        {
            quatelity = "comm_1_quality_banner_orange";
        }
        else if (Quality.Gold == quality)
        {
            quatelity = "comm_1_quality_banner_gold";
        }

        return quatelity;
    }

    /// <summary>
    /// 获取武器品质颜色字段
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string GetWeaponQualityTitleColor(int quality)
    {
        string quatelity = string.Empty;

        // Same banner names as GetQuatelitySprite but keyed by int. Unknown values get the white
        // banner rather than an empty string.
        switch (quality)
        {

            case 0:

                quatelity = "comm_1_quality_banner_white";
                break;
            //白

            case 1:

                quatelity = "comm_1_quality_banner_green";
                break;
            //绿

            case 2:

                quatelity = "comm_1_quality_banner_blue";
                break;
            //蓝

            case 3:

                quatelity = "comm_1_quality_banner_purple";
                break;
            //紫

            case 4:

                quatelity = "comm_1_quality_banner_orange";
                break;
            //橙

            case 5:

                quatelity = "comm_1_quality_banner_gold";
                break;
            //金
            default:
                quatelity = "comm_1_quality_banner_white";
                break;
        }
        return quatelity;
    }

    /// <summary>
    /// 获取奖励品质底框
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string GetRewardItemBgQuality(int quality)
    {
        string quatelity = string.Empty;

        // Reward boards for 0 to 5; anything else falls back to the white board.
        switch (quality)
        {

            case 0:
                quatelity = "comm_1_board_quality_white_s";
                break;
            //白

            case 1:
                quatelity = "comm_1_board_quality_green_s";
                break;
            //绿

            case 2:
                quatelity = "comm_1_board_quality_blue_s";
                break;
            //蓝

            case 3:
                quatelity = "comm_1_board_quality_purple_s";
                break;
            //紫

            case 4:
                quatelity = "comm_1_board_quality_orange_s";
                break;
            //橙

            case 5:
                quatelity = "comm_1_board_quality_gold_s";
                break;
            //金
            default:
                quatelity = "comm_1_board_quality_white_s";
                break;
        }
        return quatelity;
    }
    #endregion
    public static bool WeaponsEquip(int serverId)
    {

        // Only states 0, 1 and 2 count as equipped; every other state returns false.
        int state = GameProData.Inst().equipList.CheckIsInWeapons(serverId);

        return (state == 0) || (state == 1) || (state == 2);

    }

    public static string GetWeaponQualityBackgroundColor(int quality)
    {
        string quatelity = string.Empty;

        // Only 0 to 4 have their own board. 5 and every other value, negatives included, get the
        // "super" board.
        switch (quality)
        {

            case 0:

                quatelity = "comm_1_board_wj_white_m";
                break;
            //白

            case 1:

                quatelity = "comm_1_board_wj_green_m";
                break;
            //绿

            case 2:

                quatelity = "comm_1_board_wj_blue_m";
                break;
            //蓝

            case 3:

                quatelity = "comm_1_board_wj_purple_m";
                break;
            //紫

            case 4:

                quatelity = "comm_1_board_wj_orange_m";
                break;
            //橙

            default:
                quatelity = "comm_1_board_wj_super_m";
                break;
                //金
        }
        return quatelity;
    }
    /// <summary>
    /// 获取抽奖类型的背景
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string GetRanageQualityBackgroundColor(int quality)
    {
        string quatelity = string.Empty;

        // 0, 1 and 2 share the normal lottery board, 3 is purple and 4 is orange. 5 and every
        // other value, negatives included, get gold.
        switch (quality)
        {

            case 0:
            case 1:
            case 2:
                quatelity = "comm_1_board_obj_normal_lottery";
                break;
            //白绿蓝

            case 3:
                quatelity = "comm_1_board_obj_purple_lottery";
                break;
            //紫

            case 4:
  
                quatelity = "comm_1_board_obj_orange_lottery";
                break;
            //橙
            default:
                quatelity = "comm_1_board_obj_gold_lottery";
                break;
            //金
        }
        return quatelity;
    }

    /// <summary>
    /// 获取UAV等级颜色
    /// </summary>
    /// <param name="advanced"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    public static string GetUavAdvancedColor(int advanced, string name)
    {
        string Color = "[ffffff]";

        // Levels 1-2 white, 3-4 green, 5-6 blue, 7 purple, 8 orange and 9 gold; any other level
        // keeps the initial white.
        switch (advanced)
        {
            case 1:
            case 2:
                Color = "[ffffff]";
                break;
            //白1

            case 3:
            case 4:
                Color = "[0cff00]";
                break;
            //绿2

            case 5:
            case 6:
                Color = "[009cff]";
                break;
            //蓝3

            case 7:
                Color = "[d700ff]";
                break;
            //紫4

            case 8:
                Color = "[ff7500]";
                break;
            //橙5

            case 9:
                Color = "[ffe400]";
                break;
                //金6
        }
        // No closing [-] is appended, so (7, "X") gives "[d700ff]X".
        return string.Format("{0}{1}", Color, name);
    }
    /// <summary>
    /// 获取UAV等级背景
    /// </summary>
    /// <param name="advanced"></param>
    /// <returns></returns>
    public static string GetUavNameBackground(int advanced)
    {
        string backGround = "comm_1_skill_white";

        // Same pairing as GetUavAdvancedColor, but levels outside 1 to 9 return the initial
        // "comm_1_skill_white" rather than a banner.
        switch (advanced)
        {
            case 1:
            case 2:
                backGround = "comm_1_quality_banner_white";
                break;
            //白

            case 3:
            case 4:
                backGround = "comm_1_quality_banner_green";
                break;
            //绿

            case 5:
            case 6:
                backGround = "comm_1_quality_banner_blue";
                break;
            //蓝

            case 7:
                backGround = "comm_1_quality_banner_purple";
                break;
            //紫

            case 8:
                backGround = "comm_1_quality_banner_orange";
                break;
            //橙

            case 9:
                backGround = "comm_1_quality_banner_gold";
                break;
            //金
        }
        return backGround;
    }

    public static string GetUavAdvancedBackground(int advanced)
    {
        string strAdvance = string.Empty;
        // Levels outside 1 to 9 return string.Empty. Level 9 maps to the "super" board that
        // GetWeaponQualityBackgroundColor uses for quality 5 and above.
        switch (advanced)
        {
            case 1:
            case 2:
                strAdvance = "comm_1_board_wj_white_m";
                break;
            //白

            case 3:
            case 4:
                strAdvance = "comm_1_board_wj_green_m";
                break;
            //绿

            case 5:
            case 6:
                strAdvance = "comm_1_board_wj_blue_m";
                break;
            //蓝

            case 7:
                strAdvance = "comm_1_board_wj_purple_m";
                break;
            //紫

            case 8:
                strAdvance = "comm_1_board_wj_orange_m";
                break;
            //橙

            case 9:
                strAdvance = "comm_1_board_wj_super_m";
                break;
                //金
        }
        return strAdvance;
    }
    /// <summary>
    /// 获取物品品质图片
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string GetQualityByItemSpr(int quality)
    {
        string strSpr = string.Empty;
        // Only 0 to 4 have sprites; 5 and every other value fall back to white.
        switch (quality)
        {
            case 0:
                strSpr = "comm_1_quality_white_002";
                break;
            //白1

            case 1:
                strSpr = "comm_1_quality_green_002";
                break;
            //绿2

            case 2:
                strSpr = "comm_1_quality_blue_002";
                break;
            //蓝3

            case 3:
                strSpr = "comm_1_quality_purple_002";
                break;
            //紫4

            case 4:
                strSpr = "comm_1_quality_orange_002";
                break;
            //橙5
            default:
                strSpr = "comm_1_quality_white_002";
                break;
        }
        return strSpr;
    }
    /// <summary>
    /// 获取武器图标类型
    /// </summary>
    /// <param name="subClass"></param>
    /// <returns></returns>
    public static string GetWeaponQualityTitleIcon(int subClass)
    {
  
        string strSpr = string.Empty;
        // 5 has no case, so 5 and every unknown subclass share the sprite of 7.
        switch (subClass)
        {
            case 1:
                strSpr = "comm_1_icon_wponType_bq";
                break;

            case 2:
                strSpr = "comm_1_icon_wponType_jj";
                break;

            case 3:
                strSpr = "comm_1_icon_wponType_jq";
                break;

            case 4:
                strSpr = "comm_1_icon_wponType_sq";
                break;

            case 6:
                strSpr = "comm_1_icon_wponType_cfq";
                break;
            case 7:
                strSpr = "comm_1_icon_wponType_sdq";
                break;
            default:
                strSpr = "comm_1_icon_wponType_sdq";
                break;
        }
        return strSpr;
    }

    /// <summary>
    /// 获取UAV外部背景颜色
    /// </summary>
    /// <param name="advanced"></param>
    /// <returns></returns>
    public static string GetUAVAdvancedBackgroundColor(int advanced)
    {
        string backGround = string.Empty;

        // 0 counts as white here alongside 1 and 2; levels outside 0 to 9 return string.Empty.
        switch (advanced)
        {
            case 0:
            case 1:
            case 2:
                backGround = "comm_1_board_lj_white";
                break;
            //白

            case 3:
            case 4:
                backGround = "comm_1_board_lj_green";
                break;
            //绿

            case 5:
            case 6:
                backGround = "comm_1_board_lj_blue";
                break;
            //蓝

            case 7:
                backGround = "comm_1_board_lj_purple";
                break;
            //紫

            case 8:
                backGround = "comm_1_board_lj_orange";
                break;
            //橙

            case 9:
                backGround = "comm_1_board_lj_gold";
                break;
            //金
        }
        return backGround;
    }

    public static string GetItemQualityBackgroundColor(int quality)
    {
        string backGround = string.Empty;
        // The same boards as the Uav method, keyed by item quality 0 to 5 one to one; anything
        // else is white.
        switch (quality)
        {
            case 0:
                backGround = "comm_1_board_lj_white";
                break;
            //白

            case 1:
                backGround = "comm_1_board_lj_green";
                break;
            //绿

            case 2:
                backGround = "comm_1_board_lj_blue";
                break;
            //蓝

            case 3:
                backGround = "comm_1_board_lj_purple";
                break;
            //紫

            case 4:
                backGround = "comm_1_board_lj_orange";
                break;
            //橙

            case 5:
                backGround = "comm_1_board_lj_gold";
                break;
            //金
            default:
                backGround = "comm_1_board_lj_white";
                break;
        }
        return backGround;
    }
    #region 奖励界面IUI需要物品信息


    /// <summary>
    /// 根据道具ID获取道具的q品质颜色和name和图标图片
    /// </summary>
    /// <param name="propid"></param>
    /// <returns></returns>
    public static object[] GetRewardPropById(int propid)
    {

        // Integer division takes the millions part of propid as the category. 2500123 gives 2, the
        // fixed melee-style sprite, and ids below 1,000,000 give 0.
        int type = propid / 1000000;

        string strType = string.Empty;

        Uibase uibase = new Uibase();

        // uibase is filled from the id before the switch, and the EXP branch then overwrites its
        // quality, name and sprite.
        EquipTool.GetUIBaseByID(propid, ref uibase);

        switch (type)
        {
            case 1:
                strType = GetWeaponQualityTitleIcon(uibase.subclass);
                break;
            case 2:
                strType = "comm_1_icon_wponType_bs";
                break;
            case 3:
                strType = "comm_1_icon_wponType_tz";
                break;
            case 4:
                strType = "comm_1_icon_wponType_fj";
                break;
            case 0:
            case 8:
                // Only propid 4 gets the fixed EXP entry. Other category 0 ids and all category 8
                // ids keep the looked-up data with the "dj" icon, while categories 5 to 7 and 9
                // upward leave strType empty.
                if (propid == 4)
                {
                    uibase.quality = 0;
                    uibase.name = "EXP";
                    uibase.spriteid = "icon_5_exp";
                    strType = "comm_1_icon_wponType_dj";
                }
                else
                {
                    strType = "comm_1_icon_wponType_dj";
                }

                break;
        }

        // Callers index this array by position: 0 quality (boxed int), 1 name, 2 sprite id, 3 type
        // icon sprite, 4 the propid (boxed int).
        return new object[5] { uibase.quality, uibase.name, uibase.spriteid, strType, propid };
    }
    #endregion

    public static void SetWeaponTypeIcon(CSEquipData vData, UISprite spriteIcon)
    {
        if (vData != null && spriteIcon != null)
        {
            // Casts the raw code to WponSoft; a Main weapon picks its icon by vData.weaponType.
            // There is no FightItem branch here, so those codes reach the blank-sprite branch.
            WponSoft soft = (WponSoft)vData.weaponsoft;
            if (soft == WponSoft.Main)
            {
                spriteIcon.spriteName = GetWeaponQualityTitleIcon(vData.weaponType);
            }
            else if (soft == WponSoft.Melee)
            {
                spriteIcon.spriteName = "comm_1_icon_wponType_bs";
            }
            else if (soft == WponSoft.Throw)
            {
                spriteIcon.spriteName = "comm_1_icon_wponType_tz";
            }
            else if (soft == WponSoft.Armor)
            {
                spriteIcon.spriteName = "comm_1_icon_wponType_fj";
            }
            else
            {
                spriteIcon.spriteName = " ";
                spriteIcon.gameObject.SetActive(false);
            }

            spriteIcon.gameObject.SetActive(true);
            spriteIcon.MakePixelPerfect();
        }
    }
    /// <summary>
    /// 设置视图类型
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static HudType GetHudType (int id)
    {
        HudType hudType = HudType.WindowID_Invaild;

        // Ids 1 to 10 map to windows, with 3 and 9 both giving winCreateRoomRaid. Every other id
        // stays WindowID_Invaild.
        switch (id)
        {
            case 1:
                {
                    hudType = HudType.winTaskPanel;
                }
                break;
            case 2:
                {
                    hudType = HudType.NewWinShop;
                }
                break;
            case 3:
                {
                    hudType = HudType.winCreateRoomRaid;//合并了新旧RAID
                }
                break;
            case 4:
                {
                    hudType = HudType.winCreateRoom_v1;
                }
                break;
            case 5:
                {
                    hudType = HudType.winAchieve;
                }
                break;
            case 6:
                {
                    hudType = HudType.WinESports;
                }
                break;
            case 7:
                {
                    hudType = HudType.winActivityNew;
                }
                break;
            case 8:
                {
                    hudType = HudType.WinLuckRangePanel;
                }
                break;
            case 9:
                {
                    hudType = HudType.winCreateRoomRaid;
                }
                break;
            case 10:
                {
                    hudType = HudType.WinQualifying;
                }
                break;
        }
		
        return hudType;
    }


}
