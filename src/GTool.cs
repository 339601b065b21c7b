/*
 * Static helpers shared by UI, combat and reporting code: they clone NGUI items under a container,
 * find children by path, name or tag, spawn Resources prefabs with optional timed destruction,
 * format times and counts, resize sprites to their atlas aspect ratio, classify infection types,
 * run geometric hit tests and send platform events. The methods are independent of each other
 * except for a few internal calls such as GetListByCloneItem using CreateCloneItem. The only
 * shared state is guideSoundName: PlaySoundByPath writes it and StopGuideSoundByName reads it, so
 * starting a guide sound first stops the previous one. Some helpers read global state such as
 * UICamera.hoveredObject, GameProData and LanguageManager.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using Combat.SkinMgr.Model;
using ExitGames.Client.Photon;
using System.Text;
using System.Globalization;
using Combat.Controller;

public partial class GTool : MonoBehaviour
{
    /// <summary>
    /// Key of the most recently started guide sound, empty until PlaySoundByPath first plays one;
    /// both sound methods stop the sound registered under this key.
    /// </summary>
    public static string guideSoundName = string.Empty;
    /// <summary>
    /// Builds count clones through CreateCloneItem and returns them in creation order; a count of
    /// zero or less returns an empty list.
    /// </summary>
    public static List<Transform> GetListByCloneItem(Transform itemContain, Transform cloneItem, int count)
    {
        List<Transform> itemList = new List<Transform>();

        Transform temp = null;

        for (int i = 0; i < count; i++)
        {
            temp = CreateCloneItem(itemContain, cloneItem);
            itemList.Add(temp);
        }
        return itemList;
    }
    /// <summary>
    /// Assigning Transform.parent keeps the clone's world placement, so local scale and position
    /// are reset afterwards to put the clone at the container's origin at unit scale.
    /// </summary>
    public static Transform CreateCloneItem(Transform itemContain, Transform cloneItem)
    {
        Transform temp = Instantiate(cloneItem) as Transform;
        temp.parent = itemContain;
        temp.localScale = new Vector3(1, 1, 1);
        temp.localPosition = new Vector3(0, 0, 0);

        return temp;
    }

    public static void SetActive(GameObject gobj, bool act)
    {
        gobj.SetActive(act);
    }

    /// <summary>
    /// Returns the existing component of type T on the object, or adds a new one when GetComponent
    /// finds none.
    /// </summary>
    internal static T GetOrAddCom<T>(GameObject gobjSelf) where T : Component
    {
        Component resultCom = null;

        resultCom = gobjSelf.GetComponent<T>();
        if (resultCom == null)
        {
            resultCom = gobjSelf.AddComponent<T>();
        }

        return resultCom as T;
    }

    //建立GameObject克隆体及名字的赋值
    public static Transform CreateCloneButton(Transform itemContain, Transform cloneItem, string btnName, string btnLabel, string btnIcon)
    {
        // The template must have direct children named "Label" with a UILabel and "Sprite" with a
        // UISprite; if either is missing, FindChild returns null and the GetComponent call throws.
        Transform temp = Instantiate(cloneItem) as Transform;
        temp.name = btnName;
        UILabel uiLabel = temp.FindChild("Label").GetComponent<UILabel>();

        uiLabel.text = btnLabel;
        
        //如果没有激活标识，将其Label 归位
	    if (btnIcon == string.Empty)
	    {        
	        uiLabel.transform.localPosition = new Vector3(0f, 0f, 0f);
	    }


        // The sprite name is assigned even when btnIcon is empty, after the label has already been
        // moved to the button centre for that case.
        UISprite sprite = temp.FindChild("Sprite").GetComponent<UISprite>();
        sprite.spriteName = btnIcon;

        // Parenting comes after the label and sprite are set up, then scale and position are reset
        // exactly as in CreateCloneItem.
        temp.parent         = itemContain;
        temp.localScale     = new Vector3(1, 1, 1);
        temp.localPosition  = new Vector3(0, 0, 0);

        return temp;
    }

    public static int GetCurTimeStamp()
    {
        // Whole seconds since the Unix epoch in UTC; Convert.ToInt32 rounds the fractional seconds
        // to the nearest integer rather than truncating.
        return Convert.ToInt32((System.DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
    }

    /// <summary>
    /// Example: 3725 gives h=1, m=125/60=2, s=125%60=5, so "01:02:05"; with showZeroH false, 125
    /// gives "02:05". Hours are not capped, so 360000 gives "100:00:00", and a negative value
    /// returns "00:00:00" whatever showZeroH is.
    /// </summary>
    public static string FormatTime(int seconds, bool showZeroH = true) //0,1,2.... count by second   
    {
        if (seconds < 0)
        {
            return "00:00:00";
        }

        int h = seconds / (3600);
        string sh = string.Empty;
        if (showZeroH || h > 0)
        {
            sh = h < 10 ? "0" + h.ToString() : h.ToString();
            sh += ":";
        }

        int m = (seconds % (3600)) / 60;
        string sm = m < 10 ? "0" + m.ToString() : m.ToString();
        int s = (seconds % (3600)) % 60;
        string ss = s < 10 ? "0" + s.ToString() : s.ToString();

        string formatTime = sh + sm + ":" + ss;

        return formatTime;
    }
   public static string FormatTimeDes(int sec) 
   {
        // 输出字符串内容
        StringBuilder sb = new StringBuilder();
        // When at least one full day is present, only the day count is returned, so 90000 seconds
        // gives "1" plus the day text. Otherwise hours, minutes and seconds are each appended only
        // when nonzero: 3605 gives "1" hour text then "5" second text. Zero or negative input
        // returns an empty string.
        TimeSpan ts = new TimeSpan(0, 0, sec);
        if (ts.Days > 0)
        {
            sb.Append(ts.Days);
            sb.Append(LanguageManager.GetText("WINNEWCHAT_DAY"));
            return sb.ToString();
     
        } 
        if (ts.Hours > 0)
        {
            sb.Append(ts.Hours);
            sb.Append(LanguageManager.GetText(LanguageKey.WINNEWCHAT_HOUR));
         
        }

        if (ts.Minutes > 0)
        {
            sb.Append(ts.Minutes);
            sb.Append(LanguageManager.GetText(LanguageKey.WINNEWCHAT_MIN));

        }

        if (ts.Seconds > 0)
        {
            sb.Append(ts.Seconds);
            sb.Append(LanguageManager.GetText(LanguageKey.WINNEWCHAT_SEC));
         
        }
        return sb.ToString();  
    }    
    /// <summary>
    /// Turns the UIButton component on or off and sets its default colour to opaque white when
    /// enabled and opaque black when disabled.
    /// </summary>
    public static void SetBtnEnable(UIButton btn, bool isEnable)
    {
        btn.enabled = isEnable;

        btn.defaultColor = (isEnable) ? new Color(1f, 1f, 1f, 1f) : new Color(0f, 0f, 0f, 1f);
    }

    /// <summary>
    /// True only when NGUI reports a hovered object that has a collider, sits on the layer named
    /// "UI" and is not the shoot button; with nothing hovered it returns false.
    /// </summary>
    public static bool IsHoverUI()
    {
        bool isHoverUi = false;
        GameObject gobjHover = UICamera.hoveredObject;
        if (
            gobjHover != null
            && gobjHover.collider != null
            && LayerMask.LayerToName(gobjHover.layer).Equals("UI")
            && !gobjHover.name.Equals(FightUIEnum.FightUiShootButton)
            )
        {
            isHoverUi = true;
        }

        return isHoverUi;
    }

    /// <summary>
    /// Same tests as IsHoverUI with the name check inverted, so at most one of the two returns true
    /// for a given hovered object.
    /// </summary>
    public static bool IsHoverUIShootButton()
    {
        bool isHoverUi = false;
        GameObject gobjHover = UICamera.hoveredObject;
        if (
            gobjHover != null
            && gobjHover.collider != null
            && LayerMask.LayerToName(gobjHover.layer).Equals("UI")
            && gobjHover.name.Equals(FightUIEnum.FightUiShootButton)
            )
        {
            isHoverUi = true;
        }

        return isHoverUi;
    }

    /// <summary>
    /// Returns null in three cases: a null parent, a path that matches no child (which is also
    /// logged), or a match that lacks a component of type T.
    /// </summary>
    public static T GetComponentInChildByPath<T>(UnityEngine.GameObject gobjParent, string path) where T : Component
    {
        Component resultCom = null;
        if (gobjParent == null)
        {
            return null;
        }
        Transform temp = GetTransformInChildByPathSimple(gobjParent, path);
        if (temp != null)
        {
            resultCom = temp.gameObject.GetComponent<T>();
        }
        else
        {
            Debug.Log("!!!Can't get transform by path: " + path + " in GetComponentInChildByPath");
        }

        return resultCom as T;
    }

    /// <summary>
    /// Destroy in Unity is deferred to the end of the frame, so destroying children inside the
    /// foreach does not disturb the iteration, and the children still exist until that frame ends.
    /// </summary>
    public static bool DestoreAllChildren(GameObject gobjParent)
    {
        Transform tran = null;
        if ((tran = gobjParent.transform) == null)
        {
            return false;
        }

        foreach (Transform childTran in gobjParent.transform)
        {
            DestroyObject(childTran.gameObject);
        }

        return true;
    }

    /// <summary>
    /// FindChild accepts a slash-separated path relative to the parent's transform and returns null
    /// when no child matches; a null parent also yields null.
    /// </summary>
    public static Transform GetTransformInChildByPathSimple(GameObject gobjParent, string path)
    {
        Transform temp = null;
        if (gobjParent != null)
        {
            temp = gobjParent.transform.FindChild(path);
        }

        return temp;
    }

    public static GameObject GetGameObjectInChildByPathSimple(GameObject gobjParent, string path)
    {
        if (gobjParent == null)
        {
            return null;
        }

        GameObject gobjSelf = null;
        Transform temp = GetTransformInChildByPathSimple(gobjParent, path);
        if (temp != null)
        {
            gobjSelf = temp.gameObject;
        }

        return gobjSelf;
    }
    /// <summary>
    /// Loads the prefab at path from Resources and instantiates it at a world position and
    /// rotation. A positive dur schedules destruction after that many seconds; otherwise the caller
    /// owns the effect.
    /// </summary>
    public static GameObject ShowEffAffPos(string path, Vector3 pos, Quaternion ang, float dur)
    {
        GameObject gobjNewEff = null;
        gobjNewEff = Instantiate(Resources.Load(path), pos, ang) as GameObject;
        if (gobjNewEff != null && dur > 0)
        {
            DestroyObject(gobjNewEff, dur);
        }

        return gobjNewEff;
    }



    /// <summary>
    /// Parents the new effect under gobj and sets its local position, Euler angles and scale. With
    /// the default dur of 0, it lives until it is destroyed directly or along with gobj.
    /// </summary>
    public static GameObject ShowEffAtGobj(string path, GameObject gobj, Vector3 locPos, Vector3 locAng, Vector3 locScale, float dur = 0f, string name = "_eff")
    {
        GameObject gobjNewEff = null;
        gobjNewEff = Instantiate(Resources.Load(path)) as GameObject;
        if (gobjNewEff != null)
        {
            gobjNewEff.name = name;

            gobjNewEff.transform.parent = gobj.transform;
            gobjNewEff.transform.localPosition = locPos;
            gobjNewEff.transform.localEulerAngles = locAng;
            gobjNewEff.transform.localScale = locScale;

            if (dur > 0)
            {
                DestroyObject(gobjNewEff, dur);
            }
        }

        return gobjNewEff;
    }

    /// <summary>
    /// Copies every file whose extension does not contain "meta" from sourceDirectory into
    /// targetDirectory, then recurses into each subdirectory. Each file is read with WWW, the loop
    /// waits until the request completes, and the bytes are written to target/name. The top-level
    /// target must already exist, because File.WriteAllBytes does not create folders. Recursive
    /// calls pass a null callback, so onEnd runs once, after the whole tree is copied.
    /// </summary>
    public static void DirectoryCopy(string sourceDirectory, string targetDirectory, Callback onEnd)
    {
        DirectoryInfo sourceDir = new DirectoryInfo(sourceDirectory);
        FileInfo[] files = sourceDir.GetFiles();
        foreach (var file in files)
        {
            if (!file.Extension.Contains("meta"))
            {
                Debug.Log("CopyFile:" + file.FullName);
                WWW w = new WWW(file.FullName);
                while (!w.isDone) { }
                Debug.Log("EndCopyFile:" + file.FullName);
                File.WriteAllBytes(targetDirectory + "/" + file.Name, w.bytes);
            }
        }

        DirectoryInfo[] directorys = sourceDir.GetDirectories();
        foreach (var item in directorys)
        {
            // Subdirectory paths are converted to forward slashes before the source prefix is
            // replaced with the target, so the Replace matches a sourceDirectory written with
            // forward slashes.
            string newSource = item.FullName.Replace("\\", "/");
            string newTarget = newSource.Replace(sourceDirectory, targetDirectory);
            Directory.CreateDirectory(newTarget);
            DirectoryCopy(newSource, newTarget, null);
        }


        if (onEnd != null)
        {
            onEnd();
        }
    }

    
    /// <summary>
    /// The atlas size including padding sets the aspect ratio, and the height follows from the
    /// requested width. Example: a 100x50 sprite without padding at width 200 gives height
    /// round(50/100*200)=100.
    /// </summary>
    public static void MakeSpritePerfectByWidth(UISprite sprite, int width)
    {
        UISpriteData data = sprite.GetAtlasSprite();
        //获取到图片的实际宽度
        int originalWidth = data.width;
        if (data.hasPadding)
        {
            originalWidth = originalWidth + data.paddingLeft + data.paddingRight;
        }
        //获取到图片的实际高度
        int originalHeight = data.height;
        if (data.hasPadding)
        {
            originalHeight = originalHeight + data.paddingTop + data.paddingBottom;
        }

        sprite.width = width;
        sprite.height = Mathf.RoundToInt(((float)originalHeight / originalWidth) * width); //就可以完美的显示图片了
    }

    /// <summary>
    /// Chooses the fitting axis from the atlas size without padding: a sprite wider than it is tall
    /// fits by width; a square or tall sprite fits by height.
    /// </summary>
    public static void MakeSpritePByWeightAndHeight(UISprite sprite, int width, int height)
    {
        UISpriteData data = sprite.GetAtlasSprite();
        if (data.width > data.height)
            MakeSpritePerfectByWidth(sprite, width);
        else
            MakeSpritePerfectByHeight(sprite, height);

    }

    /// <summary>
    /// Mirror of MakeSpritePerfectByWidth: the height is fixed and the width follows the padded
    /// aspect ratio. Example: 100x50 at height 40 gives width round(40*100/50)=80. When no atlas
    /// sprite is found, the sprite is left unchanged.
    /// </summary>
    public static void MakeSpritePerfectByHeight(UISprite sprite, int height)
    {
        UISpriteData data = sprite.GetAtlasSprite();

        if(data!=null)
        {
            int originalWidth = data.width;
            if (data.hasPadding)
            {
                originalWidth = originalWidth + data.paddingLeft + data.paddingRight;
            }

            int originalHeight = data.height;
            if (data.hasPadding)
            {
                originalHeight = originalHeight + data.paddingTop + data.paddingBottom;
            }

            sprite.height = height;
            sprite.width = Mathf.RoundToInt((height * originalWidth)*1f / originalHeight);
        }
       
    }
    /// <summary>
    /// Uses the sprite's current width and height as the box. For a landscape atlas sprite it keeps
    /// the width and derives the height; otherwise it keeps the height and derives the width.
    /// Example: a 200x200 box with a 100x50 sprite becomes 200x100. Missing atlas data leaves the
    /// size unchanged.
    /// </summary>
    public static void MaekSPritePerfectInBox(UISprite sprite)
    {
        int width = sprite.width;
        int height = sprite.height;
        UISpriteData data = sprite.GetAtlasSprite();
        if (data != null)
        {
            int originalWidth = data.width;
            if (data.hasPadding)
            {
                originalWidth = originalWidth + data.paddingLeft + data.paddingRight;
            }

            int originalHeight = data.height;
            if (data.hasPadding)
            {
                originalHeight = originalHeight + data.paddingTop + data.paddingBottom;
            }
            if (originalWidth > originalHeight)
            {
                sprite.width = width;
                sprite.height = Mathf.RoundToInt(originalHeight*1f / originalWidth * width);
            }
            else
            {
                sprite.height = height;
                sprite.width = Mathf.RoundToInt((height * originalWidth) * 1f / originalHeight);
            }
        }
    }
    
    
    /// <summary>
    /// GetComponentsInChildren includes the root itself and, by default, only active objects, so a
    /// tagged root is returned and inactive descendants are skipped.
    /// </summary>
    internal static GameObject[] FindChildsByTag(GameObject gameObject, string tag)
    {
        List<GameObject> list = new List<GameObject>();
        Transform[] trans = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform tran in trans)
        {
            if (tran.CompareTag(tag))
            {
                list.Add(tran.gameObject);
            }
        }
        return list.ToArray();
    }

    /// <summary>
    /// Thin wrappers over PlayerPrefs; the int overload and the string overload store under the
    /// same key namespace.
    /// </summary>
    public static void SetPlayerPrefs(string key, int val)
    {
        PlayerPrefs.SetInt(key, val);
    }

    public static void SetPlayerPrefs(string key, string val)
    {
        PlayerPrefs.SetString(key, val);
    }

    /// <summary>
    /// Every infection type except HumanNormal and MonKiller counts as a monster type, including
    /// types that the other classifiers here do not list.
    /// </summary>
    public static bool IsMonType(EInfType infType)
    {
        return !(infType == EInfType.HumanNormal || infType == EInfType.MonKiller);
    }

    public static bool IsVMatrixType(EInfType infType)
    {
        return (infType == EInfType.VMatrixLv1 ||
            infType == EInfType.VMatrixLv2 ||
            infType == EInfType.VMatrixLv3 ||
            infType == EInfType.VMatrixLv4 ||
            infType == EInfType.VMatrixLv5);
    }

    public static bool IsVMonType(EInfType infType)
    {
        return (infType == EInfType.VMonLv1 ||
            infType == EInfType.VMonLv2 ||
            infType == EInfType.VMonLv3 ||
            infType == EInfType.VMonLv4 ||
            infType == EInfType.VMonLv5);
    }

    /// <summary>
    /// Matches exactly five fixed skin ids and nothing else.
    /// </summary>
    public static bool IsMonSkinid(int skinid)
    {
        return skinid == 5020101 || skinid == 5020201 || skinid == 5020301
            || skinid == 5020401 || skinid == 5020501;
    }

    /// <summary>
    /// Maps MonLv1-4 to 0-3, VMonLv1-5 to 4-8 and VMatrixLv1-5 to 9-13. Any other type also returns
    /// 0, so callers cannot tell MonLv1 from an unlisted type by the index alone.
    /// </summary>
    public static int GetBioInfModelIndex(EInfType infType)
    {
        int index = 0;
        switch (infType)
        {
            case EInfType.MonLv1:
                index = 0;
                break;
            case EInfType.MonLv2:
                index = 1;
                break;
            case EInfType.MonLv3:
                index = 2;
                break;
            case EInfType.MonLv4:
                index = 3;
                break;
            case EInfType.VMonLv1:
                index = 4;
                break;
            case EInfType.VMonLv2:
                index = 5;
                break;
            case EInfType.VMonLv3:
                index = 6;
                break;
            case EInfType.VMonLv4:
                index = 7;
                break;
            case EInfType.VMonLv5:
                index = 8;
                break;
            case EInfType.VMatrixLv1:
                index = 9;
                break;
            case EInfType.VMatrixLv2:
                index = 10;
                break;
            case EInfType.VMatrixLv3:
                index = 11;
                break;
            case EInfType.VMatrixLv4:
                index = 12;
                break;
            case EInfType.VMatrixLv5:
                index = 13;
                break;
            default:
                break;
        }

        return index;
    }

    /// <summary>
    /// Collapses the three families to their level suffix, 1 to 5; there is no MonLv5 case, and
    /// every unlisted type gives level 0.
    /// </summary>
    public static int BioInfType2Level(EInfType infType)
    {
        int level = 0;
        switch (infType)
        {
            case EInfType.MonLv1:
            case EInfType.VMonLv1:
            case EInfType.VMatrixLv1:
                level = 1;
                break;
            case EInfType.MonLv2:
            case EInfType.VMonLv2:
            case EInfType.VMatrixLv2:
                level = 2;
                break;
            case EInfType.MonLv3:
            case EInfType.VMonLv3:
            case EInfType.VMatrixLv3:
                level = 3;
                break;
            case EInfType.MonLv4:
            case EInfType.VMonLv4:
            case EInfType.VMatrixLv4:
                level = 4;
                break;
            case EInfType.VMonLv5:
            case EInfType.VMatrixLv5:
                level = 5;
                break;
            default:
                break;
        }

        return level;
    }

    /// <summary>
    /// Having exactly the cost counts as enough: gold 100 with cost 100 leaves rest 0 and returns
    /// true.
    /// </summary>
    public static bool JudgeGlodEnough(int costValue)
    {
        int rest = GameProData.Inst().player.me.gameGold - costValue;
        return (rest >= 0) ? true : false;
    }

    /// <summary>
    /// Same rule as JudgeGlodEnough, applied to the player's gameIngot balance.
    /// </summary>
    public static bool JudgeDiamondEnough(int costValue)
    {
        int rest = GameProData.Inst().player.me.gameIngot - costValue;
        return (rest >= 0) ? true : false;
    }
    /// <summary>
    /// Returns without playing when the language is viVn, and for enPH or enUS whenever the path
    /// contains "guide_adv". Otherwise it loads the clip through AssetCache and plays it only when
    /// the cache holds the path and the clip is non-null. Before playing, it stops the previous
    /// guide sound and records the new path in guideSoundName, which is the key the sound is played
    /// under.
    /// </summary>
    public static void PlaySoundByPath(string path, float volume = 1.0f)
    {
        if (LanguageManager.CurrentLanguage == Language.viVn)
            return;

        if (LanguageManager.CurrentLanguage == Language.enPH || LanguageManager.CurrentLanguage == Language.enUS)
        {
            if (path.Contains("guide_adv"))
                return;
        }
        AudioClip ac = (AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, path);

		volume = SystemSetStaticData.PlayerSetSound;
       if (AssetCache.Inst.IsContanier(AssetType.AUDIO, path) && ac != null)
       {
           SimpleAudioManager.StopSound(guideSoundName,true);
           guideSoundName = path;
           SimpleAudioManager.PlaySound(ac, Vector3.zero, volume, false,guideSoundName);

        }
    }

    /// <summary>
    /// Stops whichever guide sound PlaySoundByPath last registered; with nothing played yet, the
    /// key is still the empty string.
    /// </summary>
    public static void StopGuideSoundByName()
    {
        SimpleAudioManager.StopSound(guideSoundName,true);
    }
    /// <summary>
    /// 字符串的每个字符中间隔空格
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string AddSpaceByString(string str, int num = 1)
    {
        // Inserts num spaces between neighbouring characters, with none after the last one: "abc"
        // with num 2 gives "a  b  c". An empty string stays empty, and num of zero or less returns
        // the input unchanged.
        char[] charArr = str.ToCharArray();
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < charArr.Length; ++i)
        {
            sb.Append(charArr[i]);
            if (i == charArr.Length - 1)
            {
                break;
            }
            for (int j = 0; j < num; ++j)
            {
                sb.Append(" ");
            }
        }
        return sb.ToString();
    }

    /// <summary>  
    /// Unix(Linux)时间戳转为C#格式时间  
    /// </summary>  
    /// <param name="s">Unix时间戳格式,例如1482115779</param>  
    /// <returns>C#格式时间</returns>  
    public static DateTime UnixToDateTime(double s)
    {
        // The epoch is converted to local time before the seconds are added, so the result is a
        // local DateTime rather than UTC.
        DateTime dt = DateTime.MinValue;
        dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(s);
        return dt;
    }

    /// <summary>
    /// 格式化数量单位为万、亿
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    public static string FormatCount(int count)
    {
        // Below 10000 the number is printed as is, and negatives also fall here. Larger values are
        // divided by 10^4 or 10^8 and formatted with at most two decimals, with trailing zeros
        // dropped: 123456 gives "12.35" plus the ten-thousand suffix, and 20000 gives "2" plus
        // that suffix.
        string str = string.Empty;

        if (count < 10000)
        {
            str = count.ToString();
        }
        else if (count < 100000000)
        {
            str = ((float)count / 10000).ToString("#.##") + LanguageManager.GetText("TOOL_STRING_TENTHOUSAND");
        }
        else
        {
            str = ((float)count / 100000000).ToString("#.##") + LanguageManager.GetText("TOOL_STRING_TENBILLION");
        }
        return str;
    }

    /// <summary>
    /// Reads three floats in sequence with Photon's Protocol.Deserialize, which advances index
    /// after each read, so data must hold x, y and z in that order.
    /// </summary>
    public static Vector3 Byte2Vector3(byte[] data)
    {
        Vector3 vec3 = Vector3.zero;
        int index = 0;
        ExitGames.Client.Photon.Protocol.Deserialize(out vec3.x, data, ref index);
        ExitGames.Client.Photon.Protocol.Deserialize(out vec3.y, data, ref index);
        ExitGames.Client.Photon.Protocol.Deserialize(out vec3.z, data, ref index);
        return vec3;
    }

    /// <summary>
    /// Returns milliseconds since the epoch taken in local time: ticks are 100-nanosecond units, so
    /// one second after the epoch is 10,000,000 ticks and gives 1000.
    /// </summary>
    public static long ConvertDateTimeInt(System.DateTime time)
    {
        System.DateTime zeroTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
        return (time.Ticks - zeroTime.Ticks) / 10000;   //除10000调整为13位
    }

    /// <summary>
    /// All three NGUI state colours are set, so the button stays black on hover and press as well.
    /// </summary>
    public static void SetBtnColorToDisable(UIButton btn)
    {
        btn.defaultColor = Color.black;
        btn.hover = Color.black;
        btn.pressed = Color.black;
    }

    /// <summary>
    /// Restores white for the default, hover and pressed states, undoing SetBtnColorToDisable.
    /// </summary>
    public static void SetBtnColorToNormal(UIButton btn)
    {
        btn.defaultColor = Color.white;
        btn.hover = Color.white;
        btn.pressed = Color.white;
    }
    
    /// <summary>
    /// Returns true only when SystemInfo.systemMemorySize, which Unity reports in megabytes, is 0
    /// or 1.
    /// </summary>
    public static bool JudgeMemory()
    {
        bool isLimited = false;
        int totalMemory = SystemInfo.systemMemorySize;
        if (totalMemory >= 0 && totalMemory <= 1)
        {
            isLimited = true;
        }

        return isLimited;
    }

    /// <summary>
    /// Returns the first transform in GetComponentsInChildren order whose name contains the given
    /// text; the root is checked first, so an empty name returns the root. Inactive objects are
    /// skipped, and no match returns null.
    /// </summary>
    public static GameObject FindGobjInDescendant(GameObject gobjRoot, string name)
    {
        GameObject gobjSelf = null;

        Transform[] trans = gobjRoot.GetComponentsInChildren<Transform>();
        foreach (Transform tran in trans)
        {
            if (tran.name.Contains(name))
            {
                gobjSelf = tran.gameObject;
                break;
            }
        }
        return gobjSelf;
    }

    /// <summary>
    /// Asks the controller's notify hub for its skin handler. Only a CombatSkinPersonThird is
    /// searched, and the first non-null joint whose name contains jointName is returned; in every
    /// other case the result is null.
    /// </summary>
    public static CombatSkinPersonThird.JointInfo GetJoint(BasicController bc, string jointName)
    {
        MonoBehaviour ret = bc.notify.broadcastFun<MonoBehaviour>((ushort)BSC_NOTIFY_TYPE.SKIN);
        if (ret is CombatSkinPersonThird)
        {
            CombatSkinPersonThird skin = ret as CombatSkinPersonThird;

            for (int i = 0; i < skin.joints.Length; i++)
            {
                CombatSkinPersonThird.JointInfo ji = skin.joints[i];

                if (ji != null && ji.name.Contains(jointName))
                {
                    return ji;
                }
            }
        }

        return null;
    }

    public static Vector3 String2Vector3(string str)
    {
        Vector3 vec3 = new Vector3();

        // Null, empty, "0", or fewer than three parts give a zero vector. float.Parse uses the
        // invariant culture and throws on text that is not numeric.
        if (!string.IsNullOrEmpty(str) && str != "0")
        {
            // Parts beyond the third are ignored, so "1,2,3,4" gives (1,2,3).
            string[] strs = str.Split(',');
            if (strs.Length >= 3)
            {
                vec3.x = float.Parse(strs[0], CultureInfo.InvariantCulture);
                vec3.y = float.Parse(strs[1], CultureInfo.InvariantCulture);
                vec3.z = float.Parse(strs[2], CultureInfo.InvariantCulture);
            }
        }

        return vec3;
    }

    /// <summary>
    /// An array shorter than three gives a zero vector, and extra elements are ignored.
    /// </summary>
    public static Vector3 Float2Vector3(float[] nodes)
    {
        Vector3 vec3 = new Vector3();

        if (nodes.Length >= 3)
        {
            vec3.x = nodes[0];
            vec3.y = nodes[1];
            vec3.z = nodes[2];
        }

        return vec3;
    }

    /// <summary>
    /// Tests whether p lies in a rectangle that starts at ori, runs height units along dir and is
    /// width units wide, centred on dir; all edges are exclusive. Example: ori (0,0), dir (0,1),
    /// width 2, height 5 and p (0.5,3) give wDis=-0.5 and hDis=3, so the result is true. A zero dir
    /// makes hDis 0 and always fails.
    /// </summary>
    public static bool InRect(Vector2 p, Vector2 ori, Vector2 dir, float widht, float height)
    {
        bool b = false;
        Vector3 v3OriDir = dir;
        Vector3 v3NormalDir = Vector3.zero;

        Ortho(ref v3OriDir, ref v3NormalDir);

        Vector3 v3P2OriDif = p - ori;

        float wDis = Vector3.Dot(v3P2OriDif, v3NormalDir);
        float hDis = Vector3.Dot(v3P2OriDif, v3OriDir);


        if (Math.Abs(wDis) < widht * 0.5 && hDis < height && hDis > 0)
        {
            b = true;
        }


        return b;
    }

    /// <summary>
    /// Normalizes dir and sets normal to the unit vector across it in the XY plane (dir turned a
    /// quarter to the left); a zero dir leaves both zero.
    /// </summary>
    static void Ortho(ref Vector3 dir, ref Vector3 normal)
    {
        dir = dir.normalized;
        normal = new Vector3(-dir.y, dir.x, 0f);
    }

    /// <summary>
    /// Maps locPos from tfParent's local space to world space, then into root's local space.
    /// </summary>
    public static Vector3 CalRelativePos(Transform tfParent, Vector3 locPos, Transform root)
    {
        Vector3 locNextPos = Vector3.zero;
        Vector3 worldNextPos = tfParent.localToWorldMatrix.MultiplyPoint(locPos);//transform this position by BallGobj's matrix
        locNextPos = root.worldToLocalMatrix.MultiplyPoint(worldNextPos);//transform world position to Huli-Gobj

        return locNextPos;
    }

    /// <summary>
    /// True when p lies strictly between rNear and rFar from ori and within ang/2 degrees of dir in
    /// 3D. Example: ang 90 gives a threshold of cos 45° ≈ 0.707, so a point 30° off axis (cos ≈
    /// 0.866) passes. An ang of 360 gives a threshold of -1 and accepts every direction.
    /// </summary>
    public static bool InCircle(Vector3 p, Vector3 ori, Vector3 dir, float rNear, float rFar, float ang)
    {
        bool b = false;
        float dis = Vector3.Distance(p, ori);

        if (dis < rFar && dis > rNear)
        {
            float cosValOri = (float)Mathf.Cos(Mathf.PI / 180 * ang * 0.5f);

            float cosVal = Vector3.Dot(dir.normalized, (p - ori).normalized);

            if (cosVal >= cosValOri)
            {
                b = true;
            }
        }

        return b;
    }
     /// <summary>
    /// 设置技能同步数据类型
    /// </summary>
    /// <param name="type">表中配置技能类型</param>
    /// <returns></returns>
    public static SkillSyncType GetSkillSync(int type)
    {
        // Table types 4, 7 and 8 sync by direction; every other value, listed or not, syncs by id.
        if (type == 5 || type == 3 || type == 2 || type == 6)
            return SkillSyncType.ID;
        else if (type == 4 || type == 7 || type == 8)
            return SkillSyncType.Dir;
        else
            return SkillSyncType.ID;
    }


    /// <summary>
    /// Returns the shared material, so any change to it affects every renderer that uses the same
    /// material.
    /// </summary>
    public static Material GetRenderMat(Renderer render)
    {
        return render.sharedMaterial;
    }
    /// <summary>
    /// 发送打点事件,非对战的游戏模式
    /// </summary>
    /// <param name="gamemodeid"></param>
    /// <param name="roomid"></param>
    public static void SendGameDot(int gamemodeid, int roomid)
    {
        // Only gamemodeid 401 sends an event here, with the room id as the payload string.
        Debug.Log("SendGameDot=="+ gamemodeid+","+roomid);
        string dotstr=string.Empty;
        if (gamemodeid == 401)
        {
			dotstr = "event_drpve_2";
			PhonePlatformEvent.PlatformSendToSDKDot(dotstr, roomid.ToString());
        }
        else
        {
            dotstr = "event_drdz";
        }
    }
    /// <summary>
    /// 发送：胜负关系事件
    /// </summary>
    /// <param name="gamemodeid"></param>
    /// <param name="roomid"></param>
    public static void SendGameResultDot(int gamemodeid, int roomid, bool isWin)
    {
        // Mode 401 gets one event name, the three ChangeGun modes share a second, and every other
        // mode gets a third. The payload is "roomid|1" for a win and "roomid|0" for a loss, for
        // example "12|1".
        StringBuilder sb = new StringBuilder();
        string dotstr = string.Empty;

        if (gamemodeid == 401)  //观鸟巢模式
        {
            dotstr = "event_drpve_1";
        }
		else if (gamemodeid == (int)GameMode.GameModeChangeGunNormal)//护盾模式序号503
        {
            dotstr = "event_drcg_1";
        }
		else if (gamemodeid == (int)GameMode.GameModeChangeGunPercent)//护盾模式序号504
        {
            dotstr = "event_drcg_1";
        }
		else if (gamemodeid == (int)GameMode.GameModeChangeGunTest)//护盾模式序号505
        {
            dotstr = "event_drcg_1";
        }
        else
        {
            dotstr = "event_drdz"; //对战模式
        }

        sb.Append(roomid);
        sb.Append("|");
        sb.Append(isWin ? 1 : 0);

        PhonePlatformEvent.PlatformSendToSDKDot(dotstr, sb.ToString());
        
    }

    /// <summary>
    /// Uses the same mode-to-event mapping and "roomid|result" payload as SendGameResultDot.
    /// </summary>
    public static void SendGameResultdrdz(int gamemodeid, int roomid, bool isWin)
    {
        StringBuilder sb = new StringBuilder();
        string dotstr = string.Empty;

        if (gamemodeid == 401) {//观鸟巢模式
            dotstr = "event_drpve_1";
		} else if (gamemodeid == (int)GameMode.GameModeChangeGunNormal) {//护盾模式序号503
            dotstr = "event_drcg_1";
		} else if (gamemodeid == (int)GameMode.GameModeChangeGunPercent) {//护盾模式序号504
            dotstr = "event_drcg_1";
		} else if (gamemodeid == (int)GameMode.GameModeChangeGunTest) {//护盾模式序号505
            dotstr = "event_drcg_1";
        } else {
            dotstr = "event_drdz";  //对战模式
        }

        sb.Append(roomid);
        sb.Append("|");
        sb.Append(isWin ? 1 : 0);
        //格式为：分区id|我的胜负

        PhonePlatformEvent.PlatformSendToSDKDot(dotstr, sb.ToString());

    }

}
