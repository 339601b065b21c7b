/*
 * Turns one weapon XML element into a DataItemBase record and exposes parts of it through
 * read-only properties. All reading happens once, in the constructor: each known child element
 * that is present is copied into the record. Numeric elements are parsed with int.Parse, and text
 * elements are stored as they are. Absent elements leave the record's default values, and the
 * properties report those defaults. A later group of fields, including a weapon-effect list split
 * out of the data7 text, is read inside a try block that logs and rethrows. Most properties read
 * one record field; two read this class's own private fields.
 */
using UnityEngine;
using System.Xml;

public class weaponsdata : ScriptableBase
{
    /// <summary>
    /// Holds the element passed to the constructor. It stays null when the constructor receives
    /// null, and only the constructor reads it.
    /// </summary>
    private XmlNode _xml;
    private int _bioAttack;
    private int _icon;
    /// <summary>
    /// Every forwarding property reads from this record. It is created by the field initialiser,
    /// which runs before the constructor body, so it exists even when the constructor returns early
    /// on null input.
    /// </summary>
    private DataItemBase _baseData = new DataItemBase();

    /// <summary>
    /// Each lookup calls SelectSingleNode with a bare element name, which matches only the first
    /// direct child element of that name. Repeated elements after the first, and nested ones, are
    /// ignored. Every element is looked up twice: once for the null test and once to read it.
    /// </summary>
    public weaponsdata(XmlNode vXml = null)
    {
        // A null argument gives an object whose record keeps its default values throughout.
        if (vXml == null)
            return;
        _xml = vXml;
        // Numeric fields go through int.Parse on the element's InnerText. It throws
        // FormatException for empty or non-integer text such as "12.5", and OverflowException for
        // values beyond the int range. Failures in this first group are not caught and propagate
        // straight out of the constructor.
        if (_xml.SelectSingleNode("id") != null)
            _baseData.baseID = int.Parse(_xml.SelectSingleNode("id").InnerText);
        if (_xml.SelectSingleNode("name") != null)
            _baseData.name = _xml.SelectSingleNode("name").InnerText;
        // Text elements are copied as they are. An element that is present but empty stores an
        // empty string rather than leaving the default.
        if (_xml.SelectSingleNode("description") != null)
            _baseData.description = _xml.SelectSingleNode("description").InnerText;
        if (_xml.SelectSingleNode("picid") != null)
            _baseData.imageURL = _xml.SelectSingleNode("picid").InnerText;
        if (_xml.SelectSingleNode("icon") != null)
            _baseData.icon = _xml.SelectSingleNode("icon").InnerText; 
        if (_xml.SelectSingleNode("spriteid") != null)
            _baseData.spriteName = _xml.SelectSingleNode("spriteid").InnerText; //武器图标class
        if (_xml.SelectSingleNode("squareid") != null)
            _baseData.squareSpriteName = _xml.SelectSingleNode("squareid").InnerText; //武器非图标class
        if (_xml.SelectSingleNode("class") != null)
            _baseData.classType = int.Parse(_xml.SelectSingleNode("class").InnerText);
        if (_xml.SelectSingleNode("subclass") != null)
            _baseData.subclass = int.Parse(_xml.SelectSingleNode("subclass").InnerText);
        // class, subclass and quality are all parsed as integers. quality is stored under the
        // record's sarType field, which is where the quality property reads it.
        if (_xml.SelectSingleNode("quality") != null)
            _baseData.sarType = int.Parse(_xml.SelectSingleNode("quality").InnerText);
        if (_xml.SelectSingleNode("value") != null)
            _baseData.value = int.Parse(_xml.SelectSingleNode("value").InnerText);
        if (_xml.SelectSingleNode("repairgold") != null)
            _baseData.repairgold = int.Parse(_xml.SelectSingleNode("repairgold").InnerText);
        // durable is stored under Datadurable. No property in this class exposes it, so callers
        // reach it through baseData.
        if (_xml.SelectSingleNode("durable") != null)
            _baseData.Datadurable = int.Parse(_xml.SelectSingleNode("durable").InnerText);
        if (_xml.SelectSingleNode("weaponsoft") != null)
            _baseData.weaponsoft = int.Parse(_xml.SelectSingleNode("weaponsoft").InnerText);
        if (_xml.SelectSingleNode("weight") != null)
            _baseData.weight = int.Parse(_xml.SelectSingleNode("weight").InnerText);
        if (_xml.SelectSingleNode("damage") != null)
            _baseData.damage = int.Parse(_xml.SelectSingleNode("damage").InnerText);
        if (_xml.SelectSingleNode("fspeed") != null)
            _baseData.fspeed = int.Parse(_xml.SelectSingleNode("fspeed").InnerText);
        if (_xml.SelectSingleNode("fireNum") != null)
            _baseData.fireNum = int.Parse(_xml.SelectSingleNode("fireNum").InnerText);
        if (_xml.SelectSingleNode("coeffRange") != null)
            _baseData.coeffRange = int.Parse(_xml.SelectSingleNode("coeffRange").InnerText);
        if (_xml.SelectSingleNode("penetrate") != null)
            _baseData.penetrate = int.Parse(_xml.SelectSingleNode("penetrate").InnerText);
        if (_xml.SelectSingleNode("destruction") != null)
            _baseData.destruction = int.Parse(_xml.SelectSingleNode("destruction").InnerText);
        if (_xml.SelectSingleNode("faccuracy") != null)
            _baseData.faccuracy = int.Parse(_xml.SelectSingleNode("faccuracy").InnerText);
        if (_xml.SelectSingleNode("fstability") != null)
            _baseData.fstability = int.Parse(_xml.SelectSingleNode("fstability").InnerText);
        if (_xml.SelectSingleNode("maxFstability") != null)
            _baseData.maxFstability = int.Parse(_xml.SelectSingleNode("maxFstability").InnerText);
        if (_xml.SelectSingleNode("frecoil") != null)
            _baseData.frecoil = int.Parse(_xml.SelectSingleNode("frecoil").InnerText);
        if (_xml.SelectSingleNode("maxFrecoil") != null)
            _baseData.maxFrecoil = int.Parse(_xml.SelectSingleNode("maxFrecoil").InnerText);
        if (_xml.SelectSingleNode("brokenFaccuracy") != null)
            _baseData.brokenFaccuracy = int.Parse(_xml.SelectSingleNode("brokenFaccuracy").InnerText);
        if (_xml.SelectSingleNode("walkFaccuracy") != null)
            _baseData.walkFaccuracy = int.Parse(_xml.SelectSingleNode("walkFaccuracy").InnerText);
        if (_xml.SelectSingleNode("squatFaccuracy") != null)
            _baseData.squatFaccuracy = int.Parse(_xml.SelectSingleNode("squatFaccuracy").InnerText);
        if (_xml.SelectSingleNode("recoverTime") != null)
            _baseData.recoverTime = int.Parse(_xml.SelectSingleNode("recoverTime").InnerText);
        if (_xml.SelectSingleNode("sclipbnum") != null)
            _baseData.sclipbnum = int.Parse(_xml.SelectSingleNode("sclipbnum").InnerText);
        if (_xml.SelectSingleNode("iniclipnum") != null)
            _baseData.iniclipnum = int.Parse(_xml.SelectSingleNode("iniclipnum").InnerText);
        if (_xml.SelectSingleNode("maxclipnum") != null)
            _baseData.maxclipnum = int.Parse(_xml.SelectSingleNode("maxclipnum").InnerText);
        if (_xml.SelectSingleNode("reloadtime") != null)
            _baseData.reloadtime = int.Parse(_xml.SelectSingleNode("reloadtime").InnerText);
        if (_xml.SelectSingleNode("zoomin") != null)
            _baseData.zoomin = int.Parse(_xml.SelectSingleNode("zoomin").InnerText);
        if (_xml.SelectSingleNode("zinaccuracy1") != null)
            _baseData.zinaccuracy1 = int.Parse(_xml.SelectSingleNode("zinaccuracy1").InnerText);
        // data1 through data5 are parsed as integers into Data1 to Data5 with no further
        // interpretation here.
        if (_xml.SelectSingleNode("data1") != null)
            _baseData.Data1 = int.Parse(_xml.SelectSingleNode("data1").InnerText);
        if (_xml.SelectSingleNode("data2") != null)
            _baseData.Data2 = int.Parse(_xml.SelectSingleNode("data2").InnerText);
        if (_xml.SelectSingleNode("data3") != null)
            _baseData.Data3 = int.Parse(_xml.SelectSingleNode("data3").InnerText);
        if (_xml.SelectSingleNode("data4") != null)
            _baseData.Data4 = int.Parse(_xml.SelectSingleNode("data4").InnerText);
        if (_xml.SelectSingleNode("data5") != null)
            _baseData.Data5 = int.Parse(_xml.SelectSingleNode("data5").InnerText);
        if (_xml.SelectSingleNode("fireParam") != null)
            _baseData.fireParam = int.Parse(_xml.SelectSingleNode("fireParam").InnerText);
        if (_xml.SelectSingleNode("reloadSound") != null)
            _baseData.reloadSound = _xml.SelectSingleNode("reloadSound").InnerText;
        if (_xml.SelectSingleNode("fireSound") != null)
            _baseData.fireSound = _xml.SelectSingleNode("fireSound").InnerText;
        if (_xml.SelectSingleNode("takeinSound") != null)
            _baseData.takeinSound = _xml.SelectSingleNode("takeinSound").InnerText;
        if (_xml.SelectSingleNode("sightType") != null)
            _baseData.sightType = int.Parse(_xml.SelectSingleNode("sightType").InnerText);
        if (_xml.SelectSingleNode("exhibition") != null)
            _baseData.exhibition = _xml.SelectSingleNode("exhibition").InnerText;
        if (_xml.SelectSingleNode("ballistic") != null)
            _baseData.ballistic = int.Parse(_xml.SelectSingleNode("ballistic").InnerText);
        if (_xml.SelectSingleNode("time") != null)
            _baseData.time = int.Parse(_xml.SelectSingleNode("time").InnerText);
        // The element named Range, with a capital R, feeds shakeRange. XPath names are
        // case-sensitive, so a lowercase range element would be skipped.
        if (_xml.SelectSingleNode("Range") != null)
            _baseData.shakeRange = int.Parse(_xml.SelectSingleNode("Range").InnerText);
        if (_xml.SelectSingleNode("distribution") != null)
            _baseData.distribution = int.Parse(_xml.SelectSingleNode("distribution").InnerText);
        // From here on, a failure is logged with the fixed text "error" and then rethrown, so the
        // caller still sees the original exception. Fields assigned before the failing one keep
        // their values, but the constructor throws, so the object never reaches the caller.
        try
        {
            if (_xml.SelectSingleNode("zinaccuracy2") != null)
                _baseData.zinaccuracy2 = int.Parse(_xml.SelectSingleNode("zinaccuracy2").InnerText);
            // The source text is handed to ParseToStrArr, and its result is stored in source.
            if (_xml.SelectSingleNode("source") != null)
                _baseData.source = ParseToStrArr(_xml.SelectSingleNode("source").InnerText);           
            if (_xml.SelectSingleNode("bodyanimation") != null)
                _baseData.bodyanimation = _xml.SelectSingleNode("bodyanimation").InnerText; //换弹动作名称
            if (_xml.SelectSingleNode("data6") != null)
                _baseData.Data6 = int.Parse(_xml.SelectSingleNode("data6").InnerText);
            if (_xml.SelectSingleNode("data7") != null)
                _baseData.Data7 = int.Parse(_xml.SelectSingleNode("data7").InnerText);
            // The effect list is built only when both bodyanimation and data7 exist. This step
            // reads data7's text a second time, now as a list.
            if (_xml.SelectSingleNode("bodyanimation") != null && _xml.SelectSingleNode("data7") != null)
            {
                var list = _xml.SelectSingleNode("data7").InnerText;
                // Empty data7 text skips the list and leaves WeaponEffects at the record's
                // default.
                if (list.Length > 0)
                {
                    // Entries are separated by ';'. string.Split keeps empty pieces, so a trailing
                    // ';' adds an empty slot.
                    var nums = list.Split(';');

                    if (nums.Length > 0)
                    {
                        // The array has one slot per piece, including empty ones, so each index
                        // matches the piece's position in the text.
                        _baseData.WeaponEffects = new WeaponEffectData[nums.Length];
                        for (var i = 0; i < nums.Length; i++)
                        {
                            // Empty pieces leave their slot unfilled.
                            if (nums[i].Length > 0)
                            {
                                var temps = nums[i].Split('|');
                                // Within a piece, '|' separates the effect name from the anchor
                                // name. Pieces with fewer than two parts are left unfilled, and
                                // any parts after the second are ignored.
                                if (temps.Length >= 2)
                                {
                                    _baseData.WeaponEffects[i].EffectName = temps[0];
                                    _baseData.WeaponEffects[i].ArchorName = temps[1];
                                }
                            }
                        }
                    }
                }
            }
            // qualityclass is parsed into QualifyingClass, the last field read. No property here
            // exposes it.
            if (_xml.SelectSingleNode("qualityclass") != null)
                _baseData.QualifyingClass = int.Parse(_xml.SelectSingleNode("qualityclass").InnerText);
        }
        catch (System.Exception)
        {
            // Logs through Unity's Debug.Log. The bare throw rethrows the caught exception with
            // its original stack trace.
            Debug.Log("error");
            throw;
        }
    }

    /// <summary>
    /// Gives callers the whole parsed record, including zinaccuracy2, Data6, WeaponEffects,
    /// bodyanimation and the sound names, which have no dedicated property here.
    /// </summary>
    public DataItemBase baseData
    {
        get
        {
            return _baseData;
        }
    }

    //id
    public int id
    {
        get 
        {
            return _baseData.baseID; 
        }
    }

    //武器名称
    public string name
    {
        get 
        { 
            return _baseData.name; 
        }
    }

    /// <summary>
    /// Returns the text of the picid element, which the constructor stores in the record as
    /// imageURL.
    /// </summary>
    public string picid
    {
        get 
        { 
            return _baseData.imageURL; 
        }
    }

    /// <summary>
    /// Returns sarType, where the constructor stored the quality element.
    /// </summary>
    public int quality
    {
        get 
        { 
            return _baseData.sarType; 
        }
    }

    //信息描述
    public string description
    {
        get 
        { 
            return _baseData.description; 
        }
    }

    //射击一次的子弹数
    public int fireNum
    {
        get 
        { 
            return _baseData.fireNum; 
        }
    }

    //半断方式
    public int coeffRange
    {
        get 
        { 
            return _baseData.coeffRange; 
        }
    }

    //穿透性
    public int penetrate
    {
        get 
        { 
            return _baseData.penetrate; 
        }
    }

    //破坏性
    public int destruction
    {
        get 
        { 
            return _baseData.destruction; 
        }
    }

    //最大稳定度
    public int maxFstability
    {
        get 
        { 
            return _baseData.maxFstability; 
        }
    }

    //极度后坐力
    public int maxFrecoil
    {
        get 
        { 
            return _baseData.maxFrecoil; 
        }
    }

    //破损精度
    public int brokenFaccuracy
    {
        get 
        { 
            return _baseData.brokenFaccuracy; 
        }
    }

    //行走精度
    public int walkFaccuracy
    {
        get 
        { 
            return _baseData.walkFaccuracy; 
        }
    }

    //蹲姿精度
    public int squatFaccuracy
    {
        get 
        { 
            return _baseData.squatFaccuracy; 
        }
    }

    //回复时间
    public int recoverTime
    {
        get 
        { 
            return _baseData.recoverTime; 
        }
    }

    //射击弹道
    public int ballistic
    {
        get 
        { 
            return _baseData.ballistic; 
        }
    }

    //持续时间
    public int time
    {
        get 
        { 
            return _baseData.time; 
        }
    }

    //扩散范围
    public int shakeRange
    {
        // Backed by the element named Range, not by an element called shakeRange.
        get 
        { 
            return _baseData.shakeRange; 
        }
    }

    //价值
    public int value
    {
        get 
        { 
            return _baseData.baseVaule; 
        }
    }

    //武器类型
    public int weapontype
    {
        get 
        { 
            return _baseData.equipType; 
        }
    }

    //武器柔软度
    public int weaponsoft
    {
        get 
        { 
            return _baseData.equipSoft; 
        }
    }

    //开火精度
    public int faccuracy
    {
        get 
        { 
            return _baseData.faccuracy; 
        }
    }

    //稳定度
    public int fstability
    {
        get 
        { 
            return _baseData.fstability; 
        }
    }

    //开火后坐力
    public int frecoil
    {
        get 
        { 
            return _baseData.frecoil; 
        }
    }

    //开火速度
    public int fspeed
    {
        get 
        { 
            return _baseData.fspeed; 
        }
    }

    //脚架子弹数
    public int sclipbnum
    {
        get 
        { 
            return _baseData.sclipbnum; 
        }
    }

    //初始子弹梭子数
    public int iniclipnum
    {
        get 
        { 
            return _baseData.iniclipnum; 
        }
    }

    //最大子弹梭子数
    public int maxclipnum
    {
        get 
        { 
            return _baseData.maxclipnum; 
        }
    }

    //重量
    public int weight
    {
        get 
        { 
            return _baseData.weight; 
        }
    }

    //换弹时间
    public float reloadtime
    {
        get 
        { 
            return _baseData.reloadtime; 
        }
    }

    //开镜倍数
    public int zoomin
    {
        get 
        { 
            return _baseData.zoomin; 
        }
    }

    //开镜精度
    public int zinaccuracy
    {
        // Returns only zinaccuracy1. zinaccuracy2 is parsed too but can only be reached through
        // baseData.
        get 
        { 
            return _baseData.zinaccuracy1; 
        }
    }

    //开镜重量
    public int zinweight
    {
        get 
        { 
            return _baseData.weight; 
        }
    }

    //修理费用
    public int repairgold
    {
        get 
        { 
            return _baseData.repairgold; 
        }
    }

    /// <summary>
    /// Returns the parsed subclass element, or the record's default when that element is absent.
    /// </summary>
    public int subclass
    {
        get 
        { 
            return _baseData.subclass; 
        }
    }

    /// <summary>
    /// Returns the spriteid element's text, stored in the record as spriteName.
    /// </summary>
    public string spriteName
    {
        get 
        { 
            return _baseData.spriteName; 
        }
    }

    /// <summary>
    /// Gets the bio attack.
    /// </summary>
    /// <value>The bio attack.</value>
    public int bioAttack
    {
        get
        {
            return _bioAttack;
        }
    }

    /// <summary>
    /// Gets the icon.
    /// </summary>
    /// <value>The icon.</value>
    public int icon
    {
        get
        {
            return _icon;
        }
    }

    /// <summary>
    /// Gets the damage.
    /// </summary>
    /// <value>The damage.</value>
    public int damage
    {
        // Returns the damage element, parsed as an integer in the constructor, or the record's
        // default when that element is absent.
        get
        {
            return _baseData.damage;
        }
    }
}
