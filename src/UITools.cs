/*
 * Static UI helpers for an NGUI-based Unity client. They turn second counts into localized
 * remaining-time text or colon-separated clocks, map quality levels and grades to colors, NGUI
 * color markup or sprite names, format store prices by currency, and set sprites, atlases, labels,
 * tweens and effects on widgets. Most helpers work only from their arguments plus shared lookups:
 * XmlsManager and Combat.VirtualData for config rows, AssetCache for atlases and textures,
 * LanguageManager for text templates, and GameProData for player and item data. Sprite setters go
 * through UpdateAtlas, which picks the atlas from the first four characters of the sprite name, so
 * those names must start with their atlas name. The price helpers chain together:
 * GetCountryGlobalPay picks the price row for the player's country, and the GetCountryPay
 * overloads format it. The only mutable static state is the room id behind curRoomData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using CSUI.Core;
using UnityEngine;

/// <summary>
/// 描述:界面工具类
/// 无方法，只有属性时，为static
/// </summary>
public class UITools

{
    public const int UTC = 8;
    /// <summary>
    /// Backing store for curRoomData; starts at 0 until something assigns it.
    /// </summary>
    private static int _curRoomId = 0;

    private const string encryptionCode = "246813579";


    /// <summary>
    /// 检查是哪一个方向
    /// </summary>
    /// <param name="vSelf"></param>
    /// <param name="vPosition"></param>
    /// <returns></returns>
    public static int CheckIsLeftOrRight(Transform vSelf, Vector3 vPosition)
    {
        // Moves the target into vSelf's local space and keeps local x and z as a 2D vector, so a
        // difference in height plays no part in the result.
        Vector3 toposNormalized = vSelf.InverseTransformPoint(vPosition);
        toposNormalized = new Vector3(toposNormalized.x, toposNormalized.z, 0);
        toposNormalized = toposNormalized.normalized;

        // A target on vSelf's local right (positive x) gives -1. Left, dead ahead, behind, or
        // exactly at vSelf gives 1, because a zero vector stays zero after normalizing.
        if (toposNormalized.x > 0)
        {
            return -1;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// 根据图集名称查找图集对象
    /// </summary>
    /// <param name="spriteName"></param>
    /// <returns></returns>
    public static UIAtlas UpdateAtlas(string spriteName)
    {
        // The atlas name is the sprite name's first four characters. For example,
        // "comm_1_skill_blue" looks up atlas "comm". Names shorter than four characters return
        // null without any lookup.
        if (spriteName.Length < 4)
        {
            return null;
        }

        string mAtlasName = spriteName.Substring(0, 4);
        
        return AssetCache.Inst.GetUIAtlasByName(mAtlasName);
    }

    /// <summary>
    /// 设置热更新图片
    /// </summary>
    /// <param name="uiSprite"></param>
    /// <param name="spriteName"></param>
    public static void SetHotSprite(UISprite uiSprite, string spriteName)
    {
        UIAtlas mAtlas = UpdateAtlas(spriteName);

        // A missing atlas is only logged. The null atlas is still assigned, so the sprite loses
        // its previous atlas rather than keeping it.
        if (mAtlas == null)
        {
            Debug.LogError("SetHotSprite Error, get atlas is null ->"+ spriteName);
        }
        uiSprite.atlas = mAtlas;
        uiSprite.spriteName = spriteName;
    }

    /// <summary>
    /// 更改物品时间限制
    /// </summary>
    /// <param name="second"></param>
    public static string ParseDataToTimes(float second, CUSTOMTYPE type, UILabel label = null)
    {
        string result = string.Empty;
        Color color = Color.white;

        // hours is rounded to the nearest whole number. hours / 24 is integer division, so days is
        // already floored before RoundToInt sees it. For example, 100000 s is 27.8, which gives 28
        // hours, which gives 1 day.
        int hours = Mathf.RoundToInt(second / 3600);
        int days = Mathf.RoundToInt(hours / 24);        
        int showHour = hours % 24;

        // Only these four item types are treated as time-limited. Every other type is formatted as
        // a stack count in the else branch.
        if (type == CUSTOMTYPE.EQUIP || type == CUSTOMTYPE.FIGHTITEM || 
            type == CUSTOMTYPE.SKIN || type == CUSTOMTYPE.UAV)
        {
            if (second > 0)
            {
                // hours is below 1 only when the seconds round to zero hours, that is, under about
                // half an hour. For example, 1200 s shows the minute template with 20.
                if (hours < 1)
                {                  
                    int mints = Mathf.RoundToInt(second / 60);
                    result = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_MIN"),mints);                    
                }
                else if (days < 1)
                {
                    result = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_HOURS"), hours);
                }
                else
                {
                    result = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_DAYS"), days);
                }
            }
            else
            {
                // Zero or negative seconds on a time-limited type mean the item never expires.
                result = LanguageManager.GetText("UITOOLS_TIME_TIPS_PERM");
            }

            // Time-limited text is tinted orange-yellow (255, 188, 0). Counts keep the white set
            // at the top.
            color = new Color(255/255.0f,188/255.0f,0/255.0f);
        }
        else
        {
            // Here second holds a quantity, so 5 becomes "x5".
            result = "x" + second.ToString();
        }

        // The label is optional. When it is given, its color is always overwritten: white for
        // counts, orange-yellow for times.
        if (label != null) 
        {
            label.color = color;
        }         

        return result;
    }

    /// <summary>
    /// 更改物品时间限制
    /// </summary>
    /// <param name="second"></param>
    /// <param name="lbl"></param>
    public static void ParseDataToTimes(float second, UILabel lbl)
    {
        String str = String.Empty;

        // Shows only the whole-day count with a "0" prefix. For example, 200000 s gives 56 hours,
        // then 2 days, shown as "02". Ten or more days give three characters, such as "012".
        int hours = Mathf.RoundToInt(second / 3600);
        int days = Mathf.RoundToInt(hours / 24);
        int showHour = hours % 24;

        // Zero or negative seconds leave str empty, so the label is cleared.
        if (second > 0)
        {
            str = "0" + days;
        }
        
        lbl.text = str;
    }

    /// <summary>
    /// 更改物品时间限制
    /// </summary>
    /// <param name="second"></param>
    /// <param name="type"></param>
    public static void ParseDataToTimes(UILabel lbl, float second, int type)
    {
        String str = String.Empty;

        // Same rounding as the CUSTOMTYPE overload, but the type arrives as a raw code. There is
        // no minute branch, so anything that rounds to zero hours shows the hour template with 0.
        int hours = Mathf.RoundToInt(second / 3600);
        int days = Mathf.RoundToInt(hours / 24);
        int showHour = hours % 24;

        // Only these seven codes are time-limited. Every other code shows the value as a count.
        if (type == 1 || type == 2 || type == 3 || type ==4 || type == 5 || type == 12 || type == 13) 
        {
            if (second > 0)
            {
                if (days < 1)
                {
                    str = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_HOURS"), hours);
                }
                else
                {
                    str = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_DAYS"), days);
                }
            }
            else
            {
                str = LanguageManager.GetText("UITOOLS_TIME_TIPS_PERM");
            }
        }
        else 
        {
            str = "x" + second.ToString();
        }
        
        lbl.text = str;
    }

    /// <summary>
    /// 时间
    /// </summary>
    public static string ParseDataToTimes(float second,bool containDay)
    {
        String str = String.Empty;
        String day = string.Empty;
        String hour = string.Empty;
        String min = string.Empty;
        String sec = string.Empty;

        // Every part is truncated by the casts, not rounded. For example, 93784 s gives hours 26,
        // days 1, showHour 2, mins 3 and seconds 4.
        int hours = (int)(second / 3600);    
        int days = hours / 24;
        int mins = (int)(second / 60)%60; 
        int showHour = hours % 24;
        int seconds = (int)(second % 60);
        
        // Hours, minutes and seconds are zero-padded to two digits, so 2 becomes "02".
        if (showHour == 0)
        {
            hour = "00";
        }
        else if(showHour > 0 && showHour < 10)
        {
            hour = "0" + showHour.ToString();
        }
        else
        {
            hour = showHour.ToString();
        }

        // The day part is padded only when it is zero. Above zero it is written as-is, so 1 day
        // gives "1" and 12 days give "12".
        if (days == 0)
        {
            day = "00";
        }
        else
        {
            day = days.ToString();
        }

        if (mins == 0)
        {
            min = "00";
        }
        else if (mins > 0 && mins < 10)
        {
            min = "0" + mins.ToString();
        }
        else
        {
            min = mins.ToString();
        }

        if (seconds == 0)
        {
            sec = "00";
        }
        else if (seconds > 0 && seconds < 10)
        {
            sec = "0" + seconds.ToString();
        }
        else
        {
            sec = seconds.ToString();
        }


        // With days, 93784 s gives "1:02:03:04". Without days, whole days are simply dropped,
        // giving "02:03:04".
        if (containDay)
        {
            str = day + ":"+hour + ":" + min + ":" + sec;
        }
        else
        {
            str = hour + ":" + min + ":" + sec;
        }

        return str;
    }

    /// <summary>
    /// 更改物品时间限制
    /// </summary>
    /// <param name="second"></param>
    /// <param name="type"></param>
    public static string ParseDataToTimes(float second, int type)
    {
        String str = String.Empty;

        // Same rules as the label overload above, but only for codes 1–4 and 13. Any other code
        // returns an empty string instead of a count.
        int hours = Mathf.RoundToInt(second / 3600);
        int days = Mathf.RoundToInt(hours / 24);
        int showHour = hours % 24;

        if (type == 1 || type == 2 || type == 3 || type == 4 || type == 13)
        {
            if (second > 0)
            {
                if (days < 1)
                {
                    str = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_HOURS"), hours);
                }
                else
                {
                    str = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_DAYS"), days);
                }
            }
            else
            {
                str = LanguageManager.GetText("UITOOLS_TIME_TIPS_PERM");
            }
        }

        return str;
    }

    /// <summary>
    /// 隐藏物体
    /// </summary>
    /// <param name="go"></param>
    public static void SetActiveFalse(Transform go)
    {
        // Hides the object by moving it to local x 9999 instead of deactivating it. Its components
        // keep running, and a later reposition brings it back.
        go.localPosition = new Vector3(9999, 0, 0);
    }

    public static string DataToTimes(float second)
    {
        String str = String.Empty;
        String hour = string.Empty;
        String min = string.Empty;
        String sec = string.Empty;

        // Builds the same truncated, zero-padded parts as ParseDataToTimes(second, containDay).
        int hours = (int)(second / 3600);
        int days = hours / 24;
        int mins = (int)(second / 60) % 60;
        int showHour = hours % 24;
        int seconds = (int)(second % 60);

        if (showHour == 0)
        {
            hour = "00";
        }
        else if (showHour > 0 && showHour < 10)
        {
            hour = "0" + showHour.ToString();
        }
        else
        {
            hour = showHour.ToString();
        }

        if (mins == 0)
        {
            min = "00";
        }
        else if (mins > 0 && mins < 10)
        {
            min = "0" + mins.ToString();
        }
        else
        {
            min = mins.ToString();
        }

        if (seconds == 0)
        {
            sec = "00";
        }
        else if (seconds > 0 && seconds < 10)
        {
            sec = "0" + seconds.ToString();
        }
        else
        {
            sec = seconds.ToString();
        }
       

        // One day or more shows only the localized day count and drops the hours. Less than a day
        // shows a clock, so 3725 s gives "01:02:05".
        if (days > 0)
        {
            str = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_DAYS"), days);
        }
        else
        {
            str = hour + ":" + min + ":" + sec;
        }

        return str;
    }

    public static void ParseDataToTimes(UILabel UseTimeLbl,DataEquipBaseItem data)
    {
        string str = string.Empty;
        // These class-type codes are time-limited. Any other class type goes to the stack-count
        // branch.
        if (data.curItemData.classType == 1 || data.curItemData.classType == 2 || data.curItemData.classType == 3 
            || data.curItemData.classType == 4 || data.curItemData.classType == 5 || data.curItemData.classType == 13)
        {
            // Remaining time comes from the live equipment entry for this server id. If the id is
            // absent, str stays empty and the label is cleared.
            if (GameProData.Inst().ItemsDataManager.equipDictionary.ContainsKey(data.serverId))
            {
                DataItemForEquip tm = GameProData.Inst().ItemsDataManager.equipDictionary[data.serverId];
                // A positive surplusTime counts down. Zero or less is shown as permanent.
                if (tm.surplusTime > 0)
                {
                    int tAllS = tm.surplusTime;
                    string day = string.Empty;
                    string hour = string.Empty;
                    string mins = string.Empty;
                    string s = string.Empty;
                    // All integer math. For example, 90061 s gives 25 hours, so 1 day plus
                    // showHour 1, and shows the day text followed by the hour text. 86400 s gives
                    // the day text only.
                    int hours = tAllS / 3600;
                    int days = hours / 24;
                    int min = tAllS / 60 % 60;
                    int showHour = hours % 24;
                    int second = tAllS % 60;

                    if (showHour == 0)
                    {
                        hour = string.Empty;
                    }
                    else
                    {
                        hour = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_HOURS"), showHour);
                    }

                    if (days == 0)
                    {
                        day = string.Empty;
                    }
                    else
                    {
                        day = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_DAYS"), days);
                    }

                    // Under one hour of total time, such as 3000 s, gets the less-than-an-hour
                    // text instead of an empty string.
                    if (days == 0 && showHour < 1)
                    {
                        str = LanguageManager.GetText("UITOOLS_TIME_TIPS_LESSHOURS");
                    }
                    else
                    {
                        str = day + hour;
                    }
                }
                else
                {
                    str = LanguageManager.GetText("UITOOLS_TIME_TIPS_PERM");
                }
            }

            UseTimeLbl.text = str;
        }
        else if (data.curItemData.number > 0)
        {
            UseTimeLbl.text = "X "+ data.curItemData.number.ToString();
        }
    }

    /// <summary>
    /// 不显示SS秒数
    /// </summary>
    /// <param name="second"></param>
    /// <returns></returns>
    public static string ParseDataToTimes(float second)
    {
        String str = String.Empty;
        String day = string.Empty;
        String hour = string.Empty;
        String min = string.Empty;
        String sec = string.Empty;

        // Always produces all four fields, day:hour:minute:second, including seconds, exactly as
        // ParseDataToTimes(second, true) does.
        int hours = (int)(second / 3600);
        int days = hours / 24;
        int mins = (int)(second / 60) % 60;
        int showHour = hours % 24;
        int seconds = (int)(second % 60);

        if (showHour == 0)
        {
            hour = "00";
        }
        else if (showHour > 0 && showHour < 10)
        {
            hour = "0" + showHour.ToString();
        }
        else
        {
            hour = showHour.ToString();
        }

        if (days == 0)
        {
            day = "00";
        }
        else
        {
            day = days.ToString();
        }

        if (mins == 0)
        {
            min = "00";
        }
        else if (mins > 0 && mins < 10)
        {
            min = "0" + mins.ToString();
        }
        else
        {
            min = mins.ToString();
        }

        if (seconds == 0)
        {
            sec = "00";
        }
        else if (seconds > 0 && seconds < 10)
        {
            sec = "0" + seconds.ToString();
        }
        else
        {
            sec = seconds.ToString();
        }

        str = day + ":" + hour + ":" + min + ":" + sec;

        return str;
    }

    /// <summary>
    /// 剩余时间描述(天/小时)
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    public static string ParseDataToTimes(int seconds)
    {
        // Same text rules as GetTimelimDesc, but with no permanent branch. Zero or negative input
        // falls through to the less-than-an-hour text.
        String str = String.Empty;
        int second = seconds;
        String day = string.Empty;
        String hour = string.Empty;
        String mins = string.Empty;
        String s = string.Empty;

        int hours = second / 3600;
        int days = hours / 24;
        int min = second / 60 % 60;
        int showHour = hours % 24;
        int show = second % 60;

        if (showHour == 0)
        {
            hour = string.Empty;
        }
        else
        {
            hour = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_HOURS"), showHour);
        }

        if (days == 0)
        {
            day = string.Empty;
        }
        else
        {
            day = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_DAYS"), days);
        }

        // Only reached as less than an hour when there are no whole days and no leftover hours.
        // For example, 5400 s gives showHour 1 and shows the one-hour text.
        if (days == 0 && showHour < 1)
        {
            str = LanguageManager.GetText("UITOOLS_TIME_TIPS_LESSHOURS");
        }
        else
        {
            str = day + hour;
        }


        return str;
    }

    public static string ParseTimeToDay(float second)
    {
        // Rounds up twice. 3601 s gives 2 hours, then "1" day. 86401 s gives 25 hours, then "2"
        // days. 0 s gives "0".
        int hours = Mathf.CeilToInt(second / 3600);
        return Mathf.CeilToInt(hours / 24f).ToString();
    }
    /// <summary>
    /// 显示动画
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="effectName"></param>
    public static void ShowUIEffect(Transform parent, String effectName)
    {
        // The effect prefab must sit under a Resources folder at Prefabs/Effect/ with exactly this
        // name.
        UnityEngine.Object obj = Resources.Load("Prefabs/Effect/" + effectName);
        GameObject go = UnityEngine.Object.Instantiate(obj) as GameObject;
        go.transform.parent = parent;
        go.transform.localScale = Vector3.one;
        // The instance is placed at local (1, 1, 1), not at zero, relative to parent.
        go.transform.localPosition = Vector3.one;
    }

    /// <summary>
    /// 在目标位置显示特效
    /// </summary>
    /// <param name="effectTrans"></param>
    /// <param name="targetPos"></param>
    public static void ShowUIEffect(Transform effectTrans, Transform targetPos)
    {
        // All effects shown this way share one holder object, found by name in the scene. It is
        // created once under the UI camera when it is missing.
        GameObject go = GameObject.Find("EffectPos");
        if (go == null)
        {
            go = new GameObject("EffectPos");
            go.transform.parent = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("UI")).transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
        }
        // Reparenting comes first and the world position is copied after, so the effect lands on
        // the target wherever the holder sits.
        effectTrans.transform.parent = go.transform;
        effectTrans.transform.position = targetPos.position;
        // Switching the object off and on again restarts components that start on enable, even
        // when the effect was already active.
        effectTrans.gameObject.SetActive(false);
        effectTrans.gameObject.SetActive(true);
    }

    /// <summary>
    /// 设置文本的RGB值
    /// </summary>
    /// <param name="ql"></param>
    public static Color ChangeLblRGB(int ql)
    {
        // Qualities with no case here, including Orange, return white.
        Color color = Color.white;
        switch ((Quality)ql)
        {
            case Quality.White:
                color = Color.white;
                break;
            case Quality.Green:
                color = new Color(12.0f / 255.0f, 255.0f / 255.0f, 0.0f / 255.0f);
                break;
            case Quality.Blue:
                color = new Color(0.0f / 255.0f, 156.0f / 255.0f, 255.0f / 255.0f);
                break;
            case Quality.Purple:
                color = new Color(215.0f / 255.0f, 0.0f / 255.0f, 255.0f / 255.0f);
                break;
            case Quality.Gold:
                color = new Color(255.0f / 255.0f, 117.0f / 255.0f, 0.0f / 255.0f);
                break;
            default: break;
        }

        return color;
    }

    /// <summary>
    /// 设置文本的RGB值
    /// </summary>
    /// <param name="ql"></param>
    /// <param name="name"></param>
    public static string ChangeLblTextRGB(int ql, string name)
    {
        // Wraps the name in NGUI color markup, [rrggbb] then the text then [-]. For example, Green
        // quality gives "[0cff00]name[-]". An unknown quality returns the name unchanged.
        switch ((Quality)ql)
        {
            case Quality.White:
                name = "[FFFFFF]"+name+"[-]";
                break;
            case Quality.Green:
                name = "[0cff00]" + name + "[-]";
                break;
            case Quality.Blue:
                name = "[009cff]" + name + "[-]";
                break;
            case Quality.Purple:
                name = "[d700ff]" + name + "[-]";
                break;
            case Quality.Orange:
                name = "[ff7500]" + name + "[-]";
                break;
            case Quality.Gold:
                name = "[ffd700]" + name + "[-]";
                break;
            default: break;
        }

        return name;
    }

    /// <summary>
    /// 武器幸运值
    /// </summary>
    /// <param name="sortValue"></param>
    /// <returns></returns>
    public static string ChangeLblTextBySortValue(int sortValue)
    {
        string result = string.Empty;
        // Only values from 1 through 100 produce text. Anything else returns an empty string.
        if (sortValue > 0 && sortValue <= 100)
        {
            result = string.Format(LanguageManager.GetText("WEAPON_LUCK_TIP"), sortValue);
        }
        return result;
    }

    
    /// <summary>
    /// 数字从小到大变，最终到达到sum
    /// </summary>
    /// <param name="label"></param>
    /// <param name="sum"></param>
    /// <returns></returns>
    public static System.Collections.IEnumerator LabelBeats(UILabel label, int sum)
    {
        // This is a coroutine and only runs when started with StartCoroutine. It waits 0.1 s
        // before counting.
        yield return new WaitForSeconds(0.1f);
        int num = 0;
        // The step is a twentieth of sum, at least 1, so the count takes about twenty fixed-update
        // ticks. For sum 100 the step is 5. For sum 7 the step is 1, over 7 ticks.
        int diff = Mathf.Max(1, sum / 20);
        while (true)
        {
            yield return new WaitForFixedUpdate();
            num += diff;
            label.text = num.ToString();
            if (num >= sum)
            {
                break;
            }
        }
        // num can overshoot sum, so the exact total is written last. For sum 0 or less, one tick
        // shows "1" and then sum is shown.
        label.text = sum.ToString();
    }


    /// <summary>
    /// 返回解析多段话
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string[] ParseTxt(string str)
    {
        // Turns literal backslash-n and backslash-t sequences in config text into real newline and
        // tab characters before splitting.
        str = str.Replace("\\n", "\n");
        str = str.Replace("\\t", "\t");


        // Each '|' starts a new paragraph. For example, "a|b\nc" becomes two entries, "a" and "b"
        // followed by a newline and "c".
        return str.Split(new Char[]{'|'});
    }

    /// <summary>
    /// 新手引导统一规范
    /// </summary>
    /// <param name="iconSp"></param>
    public static void SetMakePixelPerfect(UISprite iconSp)
    {
        // A null sprite is ignored. Otherwise the widget is resized to its sprite's native pixel
        // size.
        if (iconSp != null)
        {
            UIWidget widget = iconSp.GetComponent<UIWidget>();
            widget.MakePixelPerfect();
        }
    }

    /// <summary>
    /// 统一加载VIP Icon
    /// </summary>
    /// <param name="iconVIP"></param>
    /// <param name="vip"></param>
    /// <param name="vipAct"></param>
    public static void SetVIP(UISprite iconVIP, int vip, bool vipAct)
    {
        // The sprite name comes from the VIP level, so level 3 gives "comm_1_icon_pm_3". An
        // inactive VIP gets a black tint.
        if (vip > 0)
        {
            string spriteName = string.Format("comm_1_icon_pm_{0}", vip);
            Color color = Color.white;
            if (!vipAct)
            {
                color = Color.black;
            }
            // Assigning white or black also sets alpha back to 1. This undoes the alpha 0 left by
            // an earlier call with vip 0.
            iconVIP.color = color;
            iconVIP.spriteName = spriteName;
            UISprite vipBGSp = GTool.GetComponentInChildByPath<UISprite>(iconVIP.gameObject, "BG");
            if (vipBGSp != null)
            {
                vipBGSp.alpha = 1;
            }
        }
        else
        {           
            // With no VIP level, both the icon and its "BG" child are hidden by alpha. They stay
            // active.
            UISprite BGSp = GTool.GetComponentInChildByPath<UISprite>(iconVIP.gameObject, "BG");
            BGSp.alpha = 0;
            iconVIP.alpha = 0;
        }
        
    }

    /// <summary>
    /// 技能图片名称
    /// </summary>
    /// <param name="quality"></param>
    /// <returns></returns>
    public static string GetSpriteBySkill(int quality)
    {
        // Codes 0–6 map to skill frame sprites. Any other code keeps the white frame.
        string result = "comm_1_skill_white";
        switch (quality)
        {
            case 0:
                result = "comm_1_skill_white";
                break;
            case 1:
                result = "comm_1_skill_green";
                break;
            case 2:
                result = "comm_1_skill_blue";
                break;
            case 3:
                result = "comm_1_skill_purple";
                break;
            case 4:
                result = "comm_1_skill_orange";
                break;
            case 5:
                result = "comm_1_skill_gold";
                break;
            case 6:
                result = "comm_1_skill_legend";
                break;
        }
        return result;
    }

    public static string GetSpriteByQuality(int quality)
    {
        // Codes 0–4 map to quality banners. Any other code keeps the white banner.
        string result = "comm_1_quality_banner_white";
        switch (quality)
        {
            case 0:
                result = "comm_1_quality_banner_white";
                break;
            case 1:
                result = "comm_1_quality_banner_green";
                break;
            case 2:
                result = "comm_1_quality_banner_blue";
                break;
            case 3:
                result = "comm_1_quality_banner_purple";
                break;
            case 4:
                result = "comm_1_quality_banner_orange";
                break;
        }
        return result;
    }

    public static string FormatDateTime(int time)
    {
        // The span is roughly time seconds from now. One day or more uses the localized template,
        // with days, hours, minutes and seconds as arguments 0–3. Otherwise it is a padded clock,
        // so 3725 gives "01:02:05".
        DateTime temp = System.DateTime.Now.AddSeconds(time);
        var timeSpan = temp - System.DateTime.Now;
        if (timeSpan.Days > 0)
        {
            return string.Format(LanguageManager.GetText(LanguageKey.NEWWINSHOP_TIMEFORMAT), timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
        }
        return string.Format("{0:D2}:{1:D2}:{2:D2}", timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
    }

    public static void SetHeadPortrait(UISprite portraitSp, int icon)
    {
        // An icon of 0 means there is no portrait, and the sprite is left untouched.
        if (icon == 0)
        {
            return;
        }
        Headportrait headData = XmlsManager.Inst.headportrait.GetDataById(icon);
        if (headData != null && portraitSp != null)
        {
            portraitSp.spriteName = headData.picid;
            // Portrait sprites always come from the "icon" atlas, not from the name-prefix rule
            // used by SetHotSprite.
            portraitSp.atlas = AssetCache.Inst.GetUIAtlasByName("icon");
        }
    }

    public static string CaptureScreenshot(Rect rect)
    {
        // ReadPixels copies the given screen rectangle from the active render target. RGB24 drops
        // alpha, and Apply uploads the pixels before PNG encoding.
        Texture2D texture = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        texture.ReadPixels(rect, 0, 0);
        texture.Apply();
        byte[] bytes = texture.EncodeToPNG();
        string path = string.Empty;
        // The folder depends on the platform. On any platform not listed, the prefix stays empty.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            path = Application.persistentDataPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            path = Application.dataPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            path = Application.dataPath;
            // In the editor, "/Assets" is stripped so the file lands in the project folder.
            path = path.Replace("/Assets", null);
        }

        // Each capture overwrites the same ScreenShot.png file.
        path = path + "/ScreenShot.png";
        System.IO.File.WriteAllBytes(path, bytes);
        return path;
    }

    public static string CaptureScreenshot(string filename)
    {
        // Unity writes this screenshot at the end of the frame, so the file may not exist yet when
        // the path is returned. The path is built with the same platform rules as the Rect
        // overload.
        Application.CaptureScreenshot(filename);
        string path = string.Empty;
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            path = Application.persistentDataPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            path = Application.dataPath;
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            path = Application.dataPath;
            path = path.Replace("/Assets", null);
        }
        path = path + "/" + filename;
        return path;
    }

    public static object[] GetWeaponsSpNameById(int weaposId)
    {
        Equipui equip = EquipTool.GetEquipuiDataByEquip(weaposId);
        // Returns quality, name and sprite id boxed in that order. Callers read them by index and
        // must cast them.
        return new object[] { equip.quality, equip.name, equip.spriteid };
    }

    public static object[] GetUavSpNameById(int UavId)
    {
        Uavui uav = UavTool.GetUavUIByConId(UavId);
        // Returns quality and icon boxed in that order.
        return new object[] { uav.quality, uav.icon};
    }


    public static int curRoomData
    {
        set
        {
            // Every assignment is logged with its new value.
            Debug.Log("_lastRoomData >> "+value);
            _curRoomId = value;
        }
        get
        {
            return _curRoomId;
        }
    }

    public static string GetArabicCompile(string value)
    {
        return value;
    }

    public static void ParseDataToTimes(UILabel UseTimeLbl, CSEquipData data, bool showLab = false)
    {
        string str = string.Empty;
        // The raw weapon fields are cast to the combat enums so they can be compared by name.
        Combat.Enum.WponSoft wpsoft = (Combat.Enum.WponSoft)data.weaponsoft;
        Combat.Enum.WponType wptype = (Combat.Enum.WponType)data.weaponType;

        // Time-limited gear slots, plus skins and fight items. Anything else leaves the label
        // untouched.
        if (wpsoft == Combat.Enum.WponSoft.Main || wpsoft == Combat.Enum.WponSoft.Melee
            || wpsoft == Combat.Enum.WponSoft.Throw || wpsoft == Combat.Enum.WponSoft.Armor
            || wpsoft == Combat.Enum.WponSoft.Person || wpsoft == Combat.Enum.WponSoft.Monster
            || wpsoft == Combat.Enum.WponSoft.Helmet || wpsoft == Combat.Enum.WponSoft.Secondary
            || data.type == CUSTOMTYPE.SKIN || data.type == CUSTOMTYPE.FIGHTITEM)
        {
            // Only the presence of ServerId in ServerDataDic is checked. The remaining time is
            // read from data.surplusTime itself. If the id is absent, str stays empty.
            if (ServerEquipData.Inst().ServerDataDic.ContainsKey(data.ServerId))
            {
                if (data.surplusTime > 0)
                {
                    int tAllS = data.surplusTime;
                    string day = string.Empty;
                    string hour = string.Empty;
                    string mins = string.Empty;
                    string s = string.Empty;
                    // Same split as the other day-and-hour formatters. For example, 90061 s shows
                    // the day text followed by the one-hour text.
                    int hours = tAllS / 3600;
                    int days = hours / 24;
                    int min = tAllS / 60 % 60;
                    int showHour = hours % 24;
                    int second = tAllS % 60;

                    if (showHour == 0)
                    {
                        hour = string.Empty;
                    }
                    else
                    {
                        hour = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_HOURS"), showHour);
                    }

                    if (days == 0)
                    {
                        day = string.Empty;
                    }
                    else
                    {
                        day = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_DAYS"), days);
                    }

                    if (days == 0 && showHour < 1)
                    {
                        str = LanguageManager.GetText("UITOOLS_TIME_TIPS_LESSHOURS");
                    }
                    else
                    {
                        str = day + hour;
                    }
                }
                else
                {
                    str = LanguageManager.GetText("UITOOLS_TIME_TIPS_PERM");
                }
            }

            // When showLab is set, the time text is inserted as argument 0 of the LIMITHOURS
            // template.
            if (showLab)
            {
                UseTimeLbl.text = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_LIMITHOURS"), str);
            }
            else
            {
                UseTimeLbl.text = str;
            }
        }
    }

    /// <summary>
    /// 返回从2010年1月1日(UTC)至今的毫秒数
    /// </summary>
    /// <returns></returns>
    public static long ToUnixTimeFromNow()
    {
        // Counts milliseconds elapsed since the fixed UTC instant built here. The current time is
        // converted to UTC first, so the local time zone does not shift the result.
        DateTime d = new DateTime(2010, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        return Convert.ToInt64((DateTime.Now.ToUniversalTime() - d).TotalMilliseconds);
    }


    public static string GetTimelimDesc(int seconds)
    {
        string result = string.Empty;
        // Positive seconds are formatted as days and hours. Zero or negative means permanent.
        if (seconds > 0)
        {
            int tAllS = seconds;
            string day = string.Empty;
            string hour = string.Empty;
            // For example, 3600 s shows only the one-hour text, and 172800 s shows only the
            // two-day text. Minutes and seconds are never shown.
            int hours = tAllS / 3600;
            int days = hours / 24;
            int min = tAllS / 60 % 60;
            int showHour = hours % 24;
            int second = tAllS % 60;

            if (showHour == 0)
            {
                hour = string.Empty;
            }
            else
            {
                hour = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_HOURS"), showHour);
            }

            if (days == 0)
            {
                day = string.Empty;
            }
            else
            {
                day = string.Format(LanguageManager.GetText("UITOOLS_TIME_TIPS_DAYS"), days);
            }

            // Under one hour in total, with no days and no leftover hour, shows the
            // less-than-an-hour text.
            if (days == 0 && showHour < 1)
            {
                result = LanguageManager.GetText("UITOOLS_TIME_TIPS_LESSHOURS");
            }
            else
            {
                result = day + hour;
            }
        }
        else
        {
            result = LanguageManager.GetText("UITOOLS_TIME_TIPS_PERM");
        }

        return result;
    }

    public static void SetIconBg(int buytype,UISprite sprite)
    {
        // If no item row matches buytype, the sprite keeps its previous look.
        Item item = XmlsManager.Inst.item.getDataById(buytype);
        if (item != null)
        {
            sprite.spriteName = item.picid;
            // The atlas follows the name-prefix rule in UpdateAtlas. MakePixelPerfect then resizes
            // the widget to the new sprite.
            sprite.atlas = UpdateAtlas(item.picid);
            sprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// 播放大厅音效
    /// </summary>
    /// <param name="obj"></param>
	public static void PlaySound(GameObject obj)
	{
		UIPlaySound sound = obj.GetComponent<UIPlaySound> ();
		if (sound != null)
		{
            // Volume is read from the current setting on every play, so a settings change applies
            // from the next click.
            sound.volume = SystemSetStaticData.PlayerSetSound;
            sound.Play();
		}
	}

    public static string PVEGradeToSpriteName(ERaidGrade grade)
    {
        string name = string.Empty;
        // Grades without a case return an empty sprite name.
        switch (grade)
        {
            case ERaidGrade.C:
                name = "comm_1_pve_rank_c";
                break;
            case ERaidGrade.B:
                name = "comm_1_pve_rank_b";
                break;
            case ERaidGrade.A:
                name = "comm_1_pve_rank_a";
                break;
            case ERaidGrade.S:
                name = "comm_1_pve_rank_s";
                break;
            case ERaidGrade.SS:
                name = "comm_1_pve_rank_ss";
                break;
        }

        return name;
    }


    /// <summary>
    /// 根据国家显示价格
    /// </summary>
    /// <param name="pay"></param>
    /// <returns></returns>
    public static string GetCountryPay(Pay pay)
    {
        // Resolves this pay item to the row for the player's country, with the fallback row if
        // needed, then formats it.
        Globalpay gp = GetCountryGlobalPay(pay);
        return GetCountryPay(gp);
    }

    public static string GetCountryPay(Globalpay gp)
    {
        // With no price row, a fixed placeholder is shown instead of a price.
        if (gp == null)
        {
            return "??RMB";
        }

        // Currency codes are compared case-sensitively in lower case, so an upper-case code falls
        // to the last branch. For example, rmb with money 6 gives "¥6RMB".
        if (gp.currency == "rmb")
        {
            return string.Format("¥{0}{1}", gp.money, gp.currency.ToUpper());
        }
        else if (gp.currency == "idr")
        {
            // Rupiah is shown in units of 10000 with a "ribu" suffix. For example, 150000 gives
            // "15ribu".
            return string.Format("{0}ribu", gp.money / 10000.0f);
        }
        else if (gp.currency == "usd")
        {
            // {0:F} gives two decimals in the current culture's format, so 4.99 shows as "$4.99".
            return string.Format("${0:F}", gp.money);
        }
        else if (gp.currency == "irr")
        {
            // Rial is divided by 10 and shown with a "T" suffix. For example, 50000 gives "5000T".
            return string.Format("{0}T", gp.money / 10.0f);
        }
        else if(gp.currency.Equals("thb") ||  gp.currency.Equals("php") || gp.currency.Equals("myr") || gp.currency.Equals("sgd"))
        {
            // These four currencies get two decimals and an upper-case code. Any other code shows
            // the raw amount followed by the code.
            return string.Format("{0:F}{1}", gp.money, gp.currency.ToUpper());
        }
        else
        {
            return string.Format("{0}{1}", gp.money, gp.currency.ToUpper());
        }
    }


    /// <summary>
    /// 根据折扣显示价格
    /// </summary>
    /// <param name="gp"></param>
    /// <param name="discount"></param>
    /// <returns></returns>
    public static string GetCountryPay(Globalpay gp, float discount)
    {
        if (gp == null)
        {
            return "??RMB";
        }
        if (gp.currency == "rmb")
        {
            // The original price is wrapped in NGUI [s]…[/s] strikethrough markup, followed by the
            // discounted price. For example, usd 10 with discount 0.8 gives "[s]$10.00[/s]
            // $8.00".
            return string.Format("[s]¥{0}{1}[/s]  ¥{2}{1}", gp.money, gp.currency.ToUpper(), gp.money * discount);
        }
        else if (gp.currency == "idr")
        {
            return string.Format("[s]{0}ribu[/s]   {1}ribu  ", gp.money / 10000.0f, gp.money * discount / 10000.0f);
        }
        else if (gp.currency == "usd")
        {
            return string.Format("[s]${0:F}[/s]   ${1:F}", gp.money, gp.money * discount);
        }
        else if (gp.currency == "irr")
        {
            return string.Format("[s]{0}T[/s]   {1}T", gp.money / 10.0f, gp.money * discount / 10.0f);
        }
        else if (gp.currency.Equals("thb") || gp.currency.Equals("php") || gp.currency.Equals("myr") || gp.currency.Equals("sgd"))
        {
            return string.Format("[s]{0:F}{1}[/s]   {2:F}{1}", gp.money, gp.currency.ToUpper(), gp.money * discount);
        }
        else
        {
            return string.Format("[s]{0}{1}[/s]   {2}{1}", gp.money, gp.currency.ToUpper(), gp.money * discount);
        }
    }

    public static string GetCountryPayInfo(Globalpay gp, float discount)
    {
        if (gp == null)
        {
            return "??RMB";
        }
        // Price and discount are written to the error log on every call.
        Debug.LogError("Price------" + gp.money + "  @@@discount:" + discount);
        if (gp.currency == "rmb")
        {
            // Shows only the discounted price. discount is a multiplier, so 0.8 means 80% of
            // money.
            return string.Format("¥{0}{1}", gp.money * discount, gp.currency.ToUpper());
        }
        else if (gp.currency == "idr")
        {
            return string.Format("{0}ribu  ", gp.money * discount / 10000.0f);
        }
        else if (gp.currency == "usd")
        {
            return string.Format("${0:F}", (gp.money * discount));
        }
        else if (gp.currency == "irr")
        {
            return string.Format("{0}T", gp.money * discount / 10.0f);
        }
        else if (gp.currency.Equals("thb") || gp.currency.Equals("php") || gp.currency.Equals("myr") || gp.currency.Equals("sgd"))
        {
            return string.Format("{0:F}{1}", gp.money * discount, gp.currency.ToUpper());
        }
        else
        {
            return string.Format("{0}{1}", gp.money * discount, gp.currency.ToUpper());
        }
    }

    public static Globalpay GetCountryGlobalPay(Pay pay)
    {
        Globalpay result = null;
        // Scans every global price row and keeps only rows for this pay id.
        foreach (KeyValuePair<int, Globalpay> item in XmlsManager.Inst.globalpay.dic)
        {
            Globalpay p = item.Value;
            if (p.payid == pay.id)
            {
                // A row for the player's own country is returned at once.
                if (p.countryid == PhonePlatformEvent.CountryID)
                {
                    return p;
                }
                else if (p.countryid == 1017 && p.payid == pay.id)
                {
                    // Otherwise the row for country id 1017 is kept as a fallback. If several rows
                    // match, the last one seen wins, and null means no row matched.
                    result = p;
                }
            }
        }
        return result;
    }

    public static string GetCountrySpriteName(int countryId)
    {
        Country country = Combat.VirtualData.Inst.country.GetDataByID(countryId);
        if (country != null)
        {
            // The country row's flge field is used as its sprite name. An unknown id gives an
            // empty string.
            return country.flge;
        }

        return string.Empty;
    }

    public static string GetLevelStr(int level)
    {
        // Levels are shown as "LV.n", except under the viVn language, which gets an empty string.
        string levelStr = string.Format("LV.{0}", level);
        if (LanguageManager.CurrentLanguage == Language.viVn)
        {
            levelStr = string.Empty;
        }

        return levelStr;
    }        

    /// <summary>
    /// 设置人物肖像
    /// </summary>
    /// <param name="faceIcon"></param>
    /// <param name="skinLab"></param>
    /// <param name="skinID"></param>
    /// <param name="troops"></param>
    public static void GetPlayerFaceIcon(UITexture faceIcon, UILabel skinLab, int skinID, byte troops = 0)
    {
        Skin skin = XmlsManager.Inst.skin.GetSkinDataById(skinID);
        if (skin != null && faceIcon != null)
        {
            faceIcon.gameObject.SetActive(true);

            // troops 1 selects the skin's second square image. Any other value uses the first.
            string squareid = troops == 1 ? skin.squareid2 : skin.squareid;
            faceIcon.mainTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, squareid);
            if (skinLab != null)
            {
                // The skin name is colored with the quality markup from ChangeLblTextRGB.
                skinLab.text = ChangeLblTextRGB(skin.quality, skin.name);
            }
        }
        else
        {
            // On failure, faceIcon keeps its previous texture and active state.
            Debug.Log("this skinID is error!");
        }
    }

    public static string GetVipIcon(int level)
    {
        // A VIP icon name is returned only for a positive level when the player's IsShowVipIcon
        // flag is on.
        if (level > 0 && GameProData.Inst().player.me.IsShowVipIcon)
        {
            return string.Format("comm_1_icon_pm_{0}", level);
        }
        return string.Empty;
    }

    public static string GetVipRGB(int level)
    {
        // Returns only the opening NGUI color tag, such as "[ffffff]". If no VIP row exists, it
        // falls back to white.
        string RGB = "ffffff";
        Vipprivilege data = XmlsManager.Inst.vipP.GetDataByLevel(level);
        if (data != null)
        {
            RGB = data.vipcolor;
        }

        return string.Format("[{0}]",RGB);
    }

    public static Color GetVipColor(int level)
    {
        Color colorData = Color.white;
        Vipprivilege data = XmlsManager.Inst.vipP.GetDataByLevel(level);
        if (data != null)
        {
            string vipColor = data.vipcolor;
            byte a = 255;
            // vipcolor is read as six hex digits, so "ffd700" gives (255, 215, 0) at full alpha. A
            // shorter string makes Substring throw.
            byte r = byte.Parse(vipColor.Substring(0, 2), NumberStyles.HexNumber);
            byte g = byte.Parse(vipColor.Substring(2, 2), NumberStyles.HexNumber);
            byte b = byte.Parse(vipColor.Substring(4, 2), NumberStyles.HexNumber);

            colorData = new Color32(r, g, b, a);
        }

        return colorData;
    }

    /// <summary>
    /// 设置显示国家图标
    /// </summary>
    /// <param name="icon"></param>
    /// <param name="countryID"></param>
    public static void SetCountryTxu(UISprite icon, int countryID)
    {
        // An unknown country hides the icon with alpha 0. A known one shows its flag through the
        // atlas-prefix rule.
        Country country = Combat.VirtualData.Inst.country.GetDataByID(countryID);
        if (country != null)
        {
            icon.alpha = 1;
            SetHotSprite(icon, country.flge);
        }
        else
        {
            icon.alpha = 0;
        }
    }

    public static void SetLevel(UISprite icon, UILabel lvNum, UILabel lvName, int level)
    {
        // A level of 0 or less is looked up as level 1, so a row is still found. Each UI argument
        // is optional.
        Levelup data = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(level > 0 ? level : 1);
        if (data != null)
        {
            if (icon != null)
            {
                SetHotSprite(icon, data.icon);                
            }
            if (lvNum != null)
            {
                // The number label shows the raw level passed in, even when the lookup used 1.
                lvNum.text = GetLevelStr(level);
            }
            if (lvName != null)
            {
                lvName.text = data.name;
            }
        }
    }

    public static string Encryption(String express)
    {
        string result = string.Empty;
        string key = encryptionCode;
        key = key.Substring(0, express.Length);
        int tempExp = 0;
        int tempKey = 0;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < key.Length; i++)
        {
            tempExp = int.Parse(express[i].ToString());
            tempKey = int.Parse(key[i].ToString());
            if ((tempExp + tempKey) > 10)
            {
                sb.Append(0);
            }
            else
            {
                sb.Append((tempExp + tempKey));
            }
        }
        return express;
    }

    public static string Decrypt(string ciphertext)
    {
        return ciphertext;
    }

    public static void ShowRecharge()
    {
        //是否超过充值上限
        if (!ProxyPlayer.Instance.ShowRechargeAble()) return;
        
        // 配合充值后回到之前的窗口
        HudType hudBack = UIManager.GetInstance().GetBackSequence();
        UIManager.GetInstance().ShowWindow(HudType.winRecharge, hudBack);
    }

    public static void ShowVip()
    {
        // 配合充值后回到之前的窗口
        HudType hudBack = UIManager.GetInstance().GetBackSequence();
        UIManager.GetInstance().ShowWindow(HudType.winVip, hudBack); 
    }

    /// <summary>
    /// 读秒动画
    /// </summary>
    /// <param name="txtTimer"></param>
    public static void PlayTimerAnim(UILabel txtTimer)
    {
        // Existing tweens are reused, and a missing one is added, so repeated calls do not stack
        // components.
        TweenAlpha aTween = txtTimer.GetComponent<TweenAlpha>();
        if (aTween == null)
        {
            aTween = txtTimer.gameObject.AddComponent<TweenAlpha>();
        }
        else
        {
            // An existing tween is reset so every call replays from the start.
            aTween.ResetToBeginning();
        }
        // Fades from invisible to opaque over 0.3 s.
        aTween.from = 0;
        aTween.to = 1;
        aTween.duration = 0.3f;
        aTween.PlayForward();

        TweenScale sTween = txtTimer.GetComponent<TweenScale>();
        if (sTween == null)
        {
            sTween = txtTimer.gameObject.AddComponent<TweenScale>();
        }
        else
        {
            sTween.ResetToBeginning();
        }
        // At the same time, the label shrinks from 3.5× to normal size over 0.5 s.
        sTween.from = new Vector3(3.5f, 3.5f, 1);
        sTween.to = Vector3.one;
        sTween.duration = 0.5f;
        sTween.PlayForward();
    }
}
