/*
 * Holds static helpers and tables shared by UI and combat code. The weapon helpers turn a weapon
 * category plus a numeric sub-type into a finer display type, a broad fight type or an animation
 * family; for guns, subTypeId is cast straight to an enum. Other helpers format a count of seconds
 * as a clock string and map 1 to 12 to Roman numerals. Some read GameProData's player list to
 * answer questions about the room owner, readiness and sides, and TipReward packs a reward
 * dictionary into the argument array for the prop reward tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Combat.Enum;
using Combat.Data;


public class Common
{
    /// <summary>
    /// Result codes of the chat/propaganda sends; 1, 3 and 4 as the chat replies read them (WINNEWCHAT_TIP_ERROR_n),
    /// 9 the cool-down text ERROR_9, 10 not enough diamonds.
    /// </summary>
    public enum ErrorCode
    {
        LESS_TIMEOUT = 1,
        BLOW_LIMIT = 3,
        NO_MECHANISM = 4,
        MORE_NEED_WAIT = 9,
        NO_WORD_DIAMOND = 10,
    }

    /// <summary>
    /// Holds six gun sub-types; Melee, Throw, Gatling and None are left out.
    /// </summary>
    public static List<SubNoDiffWeaponType> DoubleGunGeneralAnimTypes = new List<SubNoDiffWeaponType>()
    {
        SubNoDiffWeaponType.Pistol,
        SubNoDiffWeaponType.ShotGun,
        SubNoDiffWeaponType.SubMachineGun,
        SubNoDiffWeaponType.MachineGun,
        SubNoDiffWeaponType.Rifle,
        SubNoDiffWeaponType.SniperRifle
    };

    /// <summary>
    /// One fixed vector per fight weapon type. There is no entry for FightWeaponType.None, which
    /// GetFightWeaponType returns for unmatched categories, so the indexer throws
    /// KeyNotFoundException for that value.
    /// </summary>
    public static Dictionary<FightWeaponType, Vector3> IdleStatePosition = new Dictionary<FightWeaponType, Vector3>()
    {
        {FightWeaponType.Pistol,    new Vector3(-492,-120,0)},
        {FightWeaponType.LongGun,  new Vector3(252,-276,0)},
        {FightWeaponType.C4,  new Vector3(-204,-276,0)},
        {FightWeaponType.Bomb,  new Vector3(-108,264,0)},
        {FightWeaponType.Dagger,  new Vector3(324,144,0)},
        {FightWeaponType.Rocket,  new Vector3(132,396,0)},
        {FightWeaponType.Gatling,  new Vector3(552,-156,0)},
        {FightWeaponType.Suncha,  new Vector3(600,180,0)},
        {FightWeaponType.Bowvs,  new Vector3(876,-168,0)},
        {FightWeaponType.Glovevs,  new Vector3(936,156,0)}
    };

    /// <summary>
    /// Stand shares the Pistol idle vector, and Crouch has the same y with x mirrored.
    /// </summary>
    public static Dictionary<FightBodyType, Vector3> BodyStatePosition = new Dictionary<FightBodyType, Vector3>()
    {
        {FightBodyType.Stand, new Vector3(-492,-120,0)},
        {FightBodyType.Crouch, new Vector3(492,-120,0)}
    };


    #region string_label

    /// <summary>
    /// 通用图片服务器地址
    /// </summary>
    public static String DuanAddr = "http://cdn.example/adfile/nd_ph/duanres/";

    public static String BlackMarketArr = "http://dl.example/mobile/adfile/question/";

    /// <summary>
    /// 段位转换的pref Key
    ///   枚举型 
    /// </summary>    
    public static String LowToDuanKey = "LowToDuan";


    /// <summary>
    /// 
    /// 当前段位的pref key
    /// </summary>
    public static string CurDuanKey = "CurDuanKey";


    /// <summary>
    /// 活动图片的pref key
    /// </summary>
    public static string ActivityPicKey = "ActivityPicAddr_";

    /// <summary>
    /// 主界面模型的默认位置
    /// </summary>
    public static Vector2 MainMenuModelDefaultPos = new Vector2(-0.25f, 0.04f);

    #region main_menu_bottom_gotobattle

    /// <summary>
    /// 武器分类，步枪
    /// </summary>
    public static string WeaponTypeByRifle_Const = "9a91vs1,ak47,ak47knife,ak47s1,ak47s2,"
                                                   + "ak47vs1,ak47vs2,ak47vs3,ak47vs4,ak47vs5,akm,an94vs1,awp,awps1,awpvs1,awpvs2,awpvs3,awpvs35,cr21vs1,famas,"
                                                   + "k2,ksg15,m3,m4a1,m4a1s1,m4a1s2,m4a1sil,m4a1vs1,m4a1vs2,m4a1vs3,m4a1vs4,m4a1vs5,m4a1vs6,m4a1vs7,m4a1vs8,m4a1vs9,m4a1vs10,"
                                                   + "m14ebrvs1,m14ebrvs2,m14ebrvs3,m16,m82a1,m82a1s1,m82a1s21,m82a1s22,m82a1vs1,m82a1vs2,m82a1vs3,m200vs1,sg552,watergunvs1,watergunvs3,"
                                                   + "xm8vs1,xm8vs2,xm1014,zeus,zeus1,dogvs1";


    /// <summary>
    /// 武器分类，手枪
    /// </summary>
    public static string WeaponTypeByPistolGun_Const = "deserteagle,deserteagles1,deserteaglevs1,dragoncannonvs1,catapults1,"
                                                       + "copvs1,cz75s1,fiveseven,m1911s1,p228,p250,pshotguns1,r8,r8s1,r8vs1,spistolvs1,usp,uzis1,glock18vs1,uspvs35,watergunvs2,dualsteyrvs1";


    /// <summary>
    /// 武器分类，近战
    /// </summary>
    public static string WeaponTypeByMelee_Const = "axe,axes1,axevs1,butterfly,canevs1,clappers1,colandervs1,dualknifevs1,dualknifevs2,dualknifevs3,"
                                                   + "karambit,keyboardvs11,keyboardvs12,knife,knifes1,knifevs1,knifevs2,knifevs3,krisvs1,krisvs2,"
                                                   + "nepalsaber,nepalsabervs1,saws1,sawvs1,shovel,tridentvs1";


    /// <summary>
    /// 武器分类，爆炸
    /// grenadegun 也放入  exploder
    /// </summary>
    public static string WeaponTypeByExploder_Const = "exploder,exploders1,explodervs1,explodervs2,explodervs3,explodervs4,explodervs5," 
                                                       + "grenade,grenades1,grenadevs1,grenadevs2,grenadevs3,grenadevs4,sgrenadevs1,smoke";


    /// <summary>
    /// 武器分类，gatling(扫射机枪)
    /// </summary>
    public static string WeaponTypeByGatling_Const = "gatlingvs1,gatlingvs21,gatlingvs22";

    /// <summary>
    /// 武器分类，aug
    /// </summary>
    public static string WeaponTypeByAug_Const = "aug,m32,mp5,p90,scar,scarvs1,shotguns1,ump";

    /// <summary>
    /// 武器分类，rpk
    /// </summary>
    public static string WeaponTypeByRpk_Const = "rpk,mg3,rpkvs1";

    /// <summary>
    /// 武器分类，strapbow
    /// </summary>
    public static string WeaponTypeByBowvs_Const = "bowvs1";

    /// <summary>
    /// 武器分类，suncha
    /// </summary>
    public static string WeaponTypeBySunCha_Const = "dualdevs1,dualdevs2,dualsteyrvs2";

    /// <summary>
    /// 武器分类，glovevushup
    /// </summary>
    public static string WeaponTypeByGlovevs_Const = "glovevs1";

    /// <summary>
    /// 武器分类，flipflop
    /// </summary>
    public static string WeaponTypeByFlipflopvs_Const = "flipflopvs1,worldcup";

    /// <summary>
    /// 武器分类，kac
    /// </summary>
    public static string WeaponTypeByKac_Const = "kacvs1";

    /// <summary>
    /// 武器分类，m249
    /// </summary>
    public static string WeaponTypeByM249_Const = "thompsonvs1,thompsonvs2,thompsonvs3,m249,"
                                                   + "mp40,famass2,famass1,ump45s1,ump45s2,smilodon,smilodons";

    /// <summary>
    /// 武器分类，rifle2
    /// </summary>
    public static string WeaponTypeBy_ConstRifle2 = "ak12vs1,zeusvs11,zeusvs12";

    /// <summary>
    /// 武器分类，melee2
    /// </summary>
    public static string WeaponTypeByMelee2_Const = "hammervs1";

    #endregion

    #endregion



    /// <summary>
    /// 武器表现类型（细分）
    /// </summary>
    /// <param name="weaponSoft"></param>
    /// <param name="subTypeId"></param>
    /// <returns></returns>
    public static WponType GetSubNoDiffWeaponType(WponSoft weaponSoft, int subTypeId)
    {
        // Main and Secondary slots cast subTypeId straight to WponType with no range check, so
        // configured sub-type numbers must equal WponType values. An id with no named member comes
        // back as an unnamed enum value, not None.
        if (weaponSoft == WponSoft.Main || weaponSoft == WponSoft.Secondary)
        {
            return (WponType)subTypeId;
        }

        // Melee and Throw ignore subTypeId. Every melee weapon is WponType.Melee and every thrown
        // one is Grenade, so Flashbomb and Smokebomb never come from these branches.
        if (weaponSoft == WponSoft.Melee)
        {
            return WponType.Melee;
        }
        
        if (weaponSoft == WponSoft.Throw)
        {
            return WponType.Grenade;
        }

        // Any other slot logs an error and returns None instead of throwing.
        Debug.LogError("Error : no find SubNoDiffWeaponType!!");
        return WponType.None;
    }


    /// <summary>
    /// 武器表现类型（细分）
    /// </summary>
    /// <param name="weaponType"></param>
    /// <param name="subTypeId"></param>
    /// <returns></returns>
    public static SubNoDiffWeaponType GetSubNoDiffWeaponType(WeaponType weaponType, int subTypeId)
    {
        // Uses the same scheme for WeaponType: Gun casts subTypeId to SubNoDiffWeaponType
        // unchecked, so gun sub-type ids must follow that enum's numbering.
        if (weaponType == WeaponType.Gun)
        {
            return (SubNoDiffWeaponType)subTypeId;
        }
        
        if (weaponType == WeaponType.Melee)
        {
            return SubNoDiffWeaponType.Melee;
        }
        
        // Bomb maps to Throw, and unmatched types log an error and return None.
        if (weaponType == WeaponType.Bomb)
        {
            return SubNoDiffWeaponType.Throw;
        }

        Debug.LogError("Error : no find SubNoDiffWeaponType!!");
        return SubNoDiffWeaponType.None;
    }

    /// <summary>
    /// 武器表现类型（大类别）
    /// </summary>
    /// <param name="weaponType"></param>
    /// <param name="subTypeId"></param>
    /// <returns></returns>
    public static FightWeaponType GetFightWeaponType(WeaponType weaponType, int subTypeId)
    {
        // Only sub-type 1 counts as a pistol. Every other gun sub-type, including 0 or an unknown
        // id, is LongGun; for example, Gun with subTypeId 3 gives LongGun.
        if (weaponType == WeaponType.Gun)
        {
            if (subTypeId == 1)
            {
                return FightWeaponType.Pistol;
            }
            else
            {
                return FightWeaponType.LongGun;
            }
        }
        
        // Melee maps to Dagger and Bomb maps to Bomb. Unlike the two lookups above, this method
        // returns None without logging.
        if (weaponType == WeaponType.Melee)
        {
            return FightWeaponType.Dagger;
        }
        
        if (weaponType == WeaponType.Bomb)
        {
            return FightWeaponType.Bomb;
        }

        return FightWeaponType.None;
    }

    /// <summary>
    /// 武器主类型
    /// </summary>
    /// <param name="WeaponType"></param>
    /// <returns></returns>
    public static GunGeneralAnimationType GetGeneralAnimType(WponType WeaponType)
    {
        // PistolGun, SubmachineGun, ShotGun and MachineGun each keep their own animation family,
        // while RifleGun, SnipeGun and GrenadeGun all share Rifle.
        if (WeaponType == WponType.PistolGun)
        {
            return GunGeneralAnimationType.PistolGun;
        }
        
        if (WeaponType == WponType.SubmachineGun)
        {
            return GunGeneralAnimationType.SubMachineGun;
        }
        
        if (WeaponType == WponType.RifleGun || WeaponType == WponType.SnipeGun || WeaponType == WponType.GrenadeGun)
        {
            return GunGeneralAnimationType.Rifle;
        }
        
        if (WeaponType == WponType.ShotGun)
        {
            return GunGeneralAnimationType.ShotGun;
        }
        
        if (WeaponType == WponType.MachineGun)
        {
            return GunGeneralAnimationType.MachineGun;
        }
        
        if (WeaponType == WponType.Melee)
        {
            return GunGeneralAnimationType.Melee;
        }
        
        // All three throwables share the Throw animation. Gatling and Suncha have their own, and
        // any value not listed returns None.
        if (WeaponType == WponType.Grenade || WeaponType == WponType.Flashbomb || WeaponType == WponType.Smokebomb)
        {
            return GunGeneralAnimationType.Throw;
        }
        
        if (WeaponType == WponType.Gatling)
        {
            return GunGeneralAnimationType.Gatling;
        }
        
        if (WeaponType == WponType.Suncha)
        {
            return GunGeneralAnimationType.Suncha;
        }

        return GunGeneralAnimationType.None;
    }

    /// <summary>
    /// 武器子类型
    /// </summary>
    /// <param name="subWeaponType"></param>
    /// <returns></returns>
    public static GunGeneralAnimationType GetGeneralAnimType(SubNoDiffWeaponType subWeaponType)
    {
        // Follows the same grouping, with Rifle and SniperRifle sharing Rifle. There is no Suncha
        // case here, so only the WponType overload can return GunGeneralAnimationType.Suncha.
        if (subWeaponType == SubNoDiffWeaponType.Pistol)
        {
            return GunGeneralAnimationType.PistolGun;
        }
        
        if (subWeaponType == SubNoDiffWeaponType.SubMachineGun)
        {
            return GunGeneralAnimationType.SubMachineGun;
        }
        
        if (subWeaponType == SubNoDiffWeaponType.Rifle || subWeaponType == SubNoDiffWeaponType.SniperRifle)
        {
            return GunGeneralAnimationType.Rifle;
        }
        
        if (subWeaponType == SubNoDiffWeaponType.ShotGun)
        {
            return GunGeneralAnimationType.ShotGun;
        }
        
        if (subWeaponType == SubNoDiffWeaponType.MachineGun)
        {
            return GunGeneralAnimationType.MachineGun;
        }
        
        if (subWeaponType == SubNoDiffWeaponType.Melee)
        {
            return GunGeneralAnimationType.Melee;
        }
        
        if (subWeaponType == SubNoDiffWeaponType.Throw)
        {
            return GunGeneralAnimationType.Throw;
        }
        
        if (subWeaponType == SubNoDiffWeaponType.Gatling)
        {
            return GunGeneralAnimationType.Gatling;
        }

        return GunGeneralAnimationType.None;
    }


    /// <summary>
    /// 时间跳动
    /// </summary>
    /// <param name="time"></param>
    /// <param name="showHour"></param>
    public static string GetTimerString(int time, bool showHour = true)
    {
        string ss, mm, hh, dd;
        string hh2, dd2;
        string timerStr = string.Empty;

        // Builds two-digit fields digit by digit from a count of seconds. ss is the ones digit and
        // mm the tens digit of the seconds, because (time % 100) % 10 equals time % 10, which
        // equals (time % 60) % 10.
        ss = ((time % 100) % 10).ToString();
        mm = (time % 60 / 10).ToString();

        // Applies the same split to whole minutes: hh is the minute ones digit and dd the minute
        // tens digit.
        int totalmm = time / 60;
        hh = (totalmm % 100 % 10).ToString();
        dd = (totalmm % 60 / 10).ToString();

        // Hours wrap at 24, with dd2 as the ones digit and hh2 as the tens digit; whole days are
        // dropped.
        int totalhh = totalmm/60;
        dd2 = (totalhh % 24 % 10).ToString();
        hh2 = (totalhh % 24 / 10).ToString();

        // Example: time 3725 gives totalmm 62 and totalhh 1, so the result is 01:02:05. With
        // showHour false it is 02:05, because minutes still wrap at 60 and the hour is simply left
        // off.
        if (showHour)
        {
            timerStr = hh2 + dd2 + ":" + dd + hh + ":" + mm + ss;
        }
        else
        {
            timerStr =  dd + hh + ":" + mm + ss;
        }
        return timerStr;
    }


    /**是否是房主 */
    public static bool IsMeMaster()
    {
        // Finds the local player's entry by playerID and reads isHomeowners. Returns false when
        // that entry is missing or the flag is anything but 1.
        bool isMaster = false;
        foreach (PlayerData player in GameProData.Inst().playerDataList)
        {
            if (player.id == GameProData.Inst().player.me.playerID)
            {

                isMaster = player.isHomeowners == 1 ? true : false;
                break;
            }
        }
        return isMaster;
    }
    /*是否全部准备好了 */
    //0=未准备  1=准备好
    public static bool IsAllReady()
    {
        // A player is ready when state is 1. The homeowner is exempt from the check, and the loop
        // stops at the first other player who is not ready.
        bool isAllready = true;
        foreach (PlayerData player in GameProData.Inst().playerDataList)
        {
            if (player.isHomeowners != 1 && player.state != 1)
            {
                isAllready = false;
                break;
            }
        }
        // A room holding only the homeowner reports false, even though nobody failed the check
        // above.
        if (GameProData.Inst().playerDataList.Count == 1 && GameProData.Inst().playerDataList[0].isHomeowners == 1)
        {
            isAllready = false;
        }
        return isAllready;
    }

    /// <summary>
    /// 是否是pvp阵营
    /// </summary>
    /// <returns></returns>
    public static bool IsBattleModeDiffentSide()
    {
        // troops stays 0 when the local player is not in the list, and the second pass then
        // compares everyone against 0.
        byte troops = 0;

        foreach (var item in GameProData.Inst().playerDataList)
        {
            if(item.id == GameProData.Inst().player.me.playerID)
            {
                troops = item.troops;
                break;
            }
        }

        bool isDiffSide = false;

        // Returns true as soon as any other player has a different troops value from the local
        // player. It returns false when all players share one value or the local player is alone.
        foreach (var item in GameProData.Inst().playerDataList)
        {
            if (item.id != GameProData.Inst().player.me.playerID && item.troops != troops)
            {
                isDiffSide = true;
                break;
            }
        }

        return isDiffSide;
    }


    /**
    * 显示大量数字
    */
    public static void updateLabelShow(Transform obj, string labelName, string labelShow)
    {
        // Finds the child by name under obj and sets the text of its UILabel. If that child has no
        // UILabel, nothing changes.
        Transform trans = obj.FindChild(labelName);
        UILabel lab = trans.GetComponent<UILabel>();
        if (lab == null)
            return;
        lab.text = labelShow;
    }

    /// <summary>
    /// 数字对应的罗马数字
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    public static string GetRomanNumber(int number)
    {
        // Covers only 1 to 12; zero, negative numbers and anything above 12 return an empty
        // string.
        if (number == 1)
        {
            return "I";
        }
        else if (number == 2)
        {
            return "II";
        }
        else if (number == 3)
        {
            return "III";
        }
        else if (number == 4)
        {
            return "IV";
        }
        else if (number == 5)
        {
            return "V";
        }
        else if (number == 6)
        {
            return "VI";
        }
        else if (number == 7)
        {
            return "VII";
        }
        else if (number == 8)
        {
            return "VIII";
        }
        else if (number == 9)
        {
            return "IX";
        }
        else if (number == 10)
        {
            return "X";
        }
        else if (number == 11)
        {
            return "XI";
        }
        else if (number == 12)
        {
            return "XII";
        }
        return string.Empty;
    }


    /// <summary>
    /// 提示获得的道具数量
    /// </summary>
    /// <param name="rewards">道具ID及对应数量</param>
    /// <param name="serverId"></param>
    public static void TipReward(Dictionary<int, int> rewards, int serverId=0) 
    {

        // Builds the argument array for ShowPropReward: slot 0 holds the NormalGet title type,
        // slot 1 an object array of TipsUibase, and slot 2 the serverId.
        object[] getInfos = new object[3];

        getInfos[0] = ERewardTitleType.NormalGet;
        object[] tipsUibases = new object[rewards.Count];
        int index = 0;

        foreach (var kvp in rewards)
        {
            // EquipTool.GetTipsUIBaseByID fills each entry from the reward key, then num is set to
            // the reward count. Entries follow the dictionary's enumeration order. An empty
            // dictionary still calls ShowPropReward, with an empty array.
            TipsUibase tipsUibase = new TipsUibase();
            EquipTool.GetTipsUIBaseByID(kvp.Key, ref tipsUibase);
            tipsUibase.num = kvp.Value;
            tipsUibases[index] = tipsUibase;
            index++;
        }
        getInfos[1] = tipsUibases;
        getInfos[2] = serverId;
        TipPropSubWin.ShowPropReward(getInfos);
    }
}
