/*
 * Holds a record of 38 read-only values (ints, strings and two int arrays) that can be filled
 * three ways: from child elements of an XML node, from an UavskilldataScript object, or from a
 * positional object array. Each Parse overload assigns this class's fields first and calls
 * base.Parse last. CopyTo and CopyFrom share one fixed 38-slot index order, so an array from one
 * feeds the other. Copy returns a shallow clone, so the buffid and modesid arrays stay shared
 * between the clone and the original.
 */
using System;
using System.Xml;
using ICSharpCode.SharpZipLib.GZip;

/// <summary>
/// All values are exposed through get-only properties; the only writers are the two Parse overloads
/// and CopyFrom, so an instance changes only when one of them is called.
/// </summary>
public class Uavskilldata : XmlObject
{
    #region Members
    
    /// <summary>
    /// Fields keep their C# defaults (0 for ints, null for strings and arrays) until a Parse
    /// overload or CopyFrom assigns them, so callers of the string and array properties must handle
    /// null.
    /// </summary>
    private int _type;
    private int _Type1;
    private int _parameter1;
    private int _parameter2;
    private int _skillType;
    private string _description;
    private string _AnimaName;
    private int _DoPos;
    private int _fireclip;
    private int _clipInterval;
    private int _skilllast;
    private int _cd;
    private int _damageTypes;
    private int _damageValueType;
    private int _damageValue;
    private int _behaviorType;
    private int _attackBehaviorParam1;
    private int _attackBehaviorParam2;
    private int _attackBehaviorParam3;
    private int _rangeType;
    private int _rangeDistance;
    private int _selectTargetType;
    private int _effectTargetType;
    private int _useSkillRange;
    private string _effect;
    private string _hit_effect;
    private string _pic;
    private string _sound;
    private string _soundhit;
    private int _battle;
    private int _hatred;
    private int[] _buffid;
    private string _spriteid;
    private int _triggerType;
    private int _triggerSkillId;
    private int[] _modesid;
    #endregion

    public Uavskilldata()
    {
    }
    
    /// <summary>
    /// Reads the inherited _id, which both Parse overloads and CopyFrom assign along with this
    /// class's own fields.
    /// </summary>
    public override int id
    {
        get
        {
            return _id;
        }
    }
    public int type
    {
        get
        {
            return _type;
        }
    }
    public int Type1
    {
        get
        {
            return _Type1;
        }
    }
    public int parameter1
    {
        get
        {
            return _parameter1;
        }
    }
    public int parameter2
    {
        get
        {
            return _parameter2;
        }
    }
    public int skillType
    {
        get
        {
            return _skillType;
        }
    }
    /// <summary>
    /// Reads the inherited _name, assigned at the same points as _id.
    /// </summary>
    public override string name
    {
        get
        {
            return _name;
        }
    }
    public string description
    {
        get
        {
            return _description;
        }
    }
    public string AnimaName
    {
        get
        {
            return _AnimaName;
        }
    }
    public int DoPos
    {
        get
        {
            return _DoPos;
        }
    }
    public int fireclip
    {
        get
        {
            return _fireclip;
        }
    }
    public int clipInterval
    {
        get
        {
            return _clipInterval;
        }
    }
    public int skilllast
    {
        get
        {
            return _skilllast;
        }
    }
    public int cd
    {
        get
        {
            return _cd;
        }
    }
    public int damageTypes
    {
        get
        {
            return _damageTypes;
        }
    }
    public int damageValueType
    {
        get
        {
            return _damageValueType;
        }
    }
    public int damageValue
    {
        get
        {
            return _damageValue;
        }
    }
    public int behaviorType
    {
        get
        {
            return _behaviorType;
        }
    }
    public int attackBehaviorParam1
    {
        get
        {
            return _attackBehaviorParam1;
        }
    }
    public int attackBehaviorParam2
    {
        get
        {
            return _attackBehaviorParam2;
        }
    }
    public int attackBehaviorParam3
    {
        get
        {
            return _attackBehaviorParam3;
        }
    }
    public int rangeType
    {
        get
        {
            return _rangeType;
        }
    }
    public int rangeDistance
    {
        get
        {
            return _rangeDistance;
        }
    }
    public int selectTargetType
    {
        get
        {
            return _selectTargetType;
        }
    }
    public int effectTargetType
    {
        get
        {
            return _effectTargetType;
        }
    }
    public int useSkillRange
    {
        get
        {
            return _useSkillRange;
        }
    }
    public string effect
    {
        get
        {
            return _effect;
        }
    }
    public string hit_effect
    {
        get
        {
            return _hit_effect;
        }
    }
    public string pic
    {
        get
        {
            return _pic;
        }
    }
    public string sound
    {
        get
        {
            return _sound;
        }
    }
    public string soundhit
    {
        get
        {
            return _soundhit;
        }
    }
    public int battle
    {
        get
        {
            return _battle;
        }
    }
    public int hatred
    {
        get
        {
            return _hatred;
        }
    }
    /// <summary>
    /// Returns the stored array itself, so a caller that writes into it also changes every clone
    /// from Copy and every CopyTo result holding the same array.
    /// </summary>
    public int[] buffid
    {
        get
        {
            return _buffid;
        }
    }
    public string spriteid
    {
        get
        {
            return _spriteid;
        }
    }
    public int triggerType
    {
        get
        {
            return _triggerType;
        }
    }
    public int triggerSkillId
    {
        get
        {
            return _triggerSkillId;
        }
    }
    /// <summary>
    /// Shares its array in the same way as buffid.
    /// </summary>
    public int[] modesid
    {
        get
        {
            return _modesid;
        }
    }
    
    
    /// <summary>
    /// Each value is read from the child element of the same name. An absent element leaves the
    /// field at its current value, so parsing a node without a cd element on an already filled
    /// object keeps the old cd instead of resetting it to 0.
    /// </summary>
    public override void Parse(XmlNode node)
    {
        // A present but empty or non-numeric element makes int.Parse throw FormatException, and a
        // value outside the int range throws OverflowException; either aborts the parse with the
        // earlier fields already assigned.
        if (node.SelectSingleNode("id") != null) {
            _id = int.Parse(node.SelectSingleNode("id").InnerText);
        } 
        if (node.SelectSingleNode("type") != null) {
            _type = int.Parse(node.SelectSingleNode("type").InnerText);
        } 
        if (node.SelectSingleNode("Type1") != null) {
            _Type1 = int.Parse(node.SelectSingleNode("Type1").InnerText);
        } 
        if (node.SelectSingleNode("parameter1") != null) {
            _parameter1 = int.Parse(node.SelectSingleNode("parameter1").InnerText);
        } 
        if (node.SelectSingleNode("parameter2") != null) {
            _parameter2 = int.Parse(node.SelectSingleNode("parameter2").InnerText);
        } 
        if (node.SelectSingleNode("skillType") != null) {
            _skillType = int.Parse(node.SelectSingleNode("skillType").InnerText);
        } 
        if (node.SelectSingleNode("name") != null) {
            // String elements are taken as InnerText unchanged, so a present but empty element
            // sets the field to an empty string, not null.
            _name = node.SelectSingleNode("name").InnerText;
        } 
        if (node.SelectSingleNode("description") != null) {
            _description = node.SelectSingleNode("description").InnerText;
        } 
        if (node.SelectSingleNode("AnimaName") != null) {
            _AnimaName = node.SelectSingleNode("AnimaName").InnerText;
        } 
        if (node.SelectSingleNode("DoPos") != null) {
            _DoPos = int.Parse(node.SelectSingleNode("DoPos").InnerText);
        } 
        if (node.SelectSingleNode("fireclip") != null) {
            _fireclip = int.Parse(node.SelectSingleNode("fireclip").InnerText);
        } 
        if (node.SelectSingleNode("clipInterval") != null) {
            _clipInterval = int.Parse(node.SelectSingleNode("clipInterval").InnerText);
        } 
        if (node.SelectSingleNode("skilllast") != null) {
            _skilllast = int.Parse(node.SelectSingleNode("skilllast").InnerText);
        } 
        if (node.SelectSingleNode("cd") != null) {
            _cd = int.Parse(node.SelectSingleNode("cd").InnerText);
        } 
        if (node.SelectSingleNode("damageTypes") != null) {
            _damageTypes = int.Parse(node.SelectSingleNode("damageTypes").InnerText);
        } 
        if (node.SelectSingleNode("damageValueType") != null) {
            _damageValueType = int.Parse(node.SelectSingleNode("damageValueType").InnerText);
        } 
        if (node.SelectSingleNode("damageValue") != null) {
            _damageValue = int.Parse(node.SelectSingleNode("damageValue").InnerText);
        } 
        if (node.SelectSingleNode("behaviorType") != null) {
            _behaviorType = int.Parse(node.SelectSingleNode("behaviorType").InnerText);
        } 
        if (node.SelectSingleNode("attackBehaviorParam1") != null) {
            _attackBehaviorParam1 = int.Parse(node.SelectSingleNode("attackBehaviorParam1").InnerText);
        } 
        if (node.SelectSingleNode("attackBehaviorParam2") != null) {
            _attackBehaviorParam2 = int.Parse(node.SelectSingleNode("attackBehaviorParam2").InnerText);
        } 
        if (node.SelectSingleNode("attackBehaviorParam3") != null) {
            _attackBehaviorParam3 = int.Parse(node.SelectSingleNode("attackBehaviorParam3").InnerText);
        } 
        if (node.SelectSingleNode("rangeType") != null) {
            _rangeType = int.Parse(node.SelectSingleNode("rangeType").InnerText);
        } 
        if (node.SelectSingleNode("rangeDistance") != null) {
            _rangeDistance = int.Parse(node.SelectSingleNode("rangeDistance").InnerText);
        } 
        if (node.SelectSingleNode("selectTargetType") != null) {
            _selectTargetType = int.Parse(node.SelectSingleNode("selectTargetType").InnerText);
        } 
        if (node.SelectSingleNode("effectTargetType") != null) {
            _effectTargetType = int.Parse(node.SelectSingleNode("effectTargetType").InnerText);
        } 
        if (node.SelectSingleNode("useSkillRange") != null) {
            _useSkillRange = int.Parse(node.SelectSingleNode("useSkillRange").InnerText);
        } 
        if (node.SelectSingleNode("effect") != null) {
            _effect = node.SelectSingleNode("effect").InnerText;
        } 
        if (node.SelectSingleNode("hit_effect") != null) {
            _hit_effect = node.SelectSingleNode("hit_effect").InnerText;
        } 
        if (node.SelectSingleNode("pic") != null) {
            _pic = node.SelectSingleNode("pic").InnerText;
        } 
        if (node.SelectSingleNode("sound") != null) {
            _sound = node.SelectSingleNode("sound").InnerText;
        } 
        if (node.SelectSingleNode("soundhit") != null) {
            _soundhit = node.SelectSingleNode("soundhit").InnerText;
        } 
        if (node.SelectSingleNode("battle") != null) {
            _battle = int.Parse(node.SelectSingleNode("battle").InnerText);
        } 
        if (node.SelectSingleNode("hatred") != null) {
            _hatred = int.Parse(node.SelectSingleNode("hatred").InnerText);
        } 
        if (node.SelectSingleNode("buffid") != null) {
            // The whole array is replaced by the result of ParseToIntArr on the element text;
            // nothing is appended to an earlier array.
            _buffid = ParseToIntArr(node.SelectSingleNode("buffid").InnerText);
        } 
        if (node.SelectSingleNode("spriteid") != null) {
            _spriteid = node.SelectSingleNode("spriteid").InnerText;
        } 
        if (node.SelectSingleNode("triggerType") != null) {
            _triggerType = int.Parse(node.SelectSingleNode("triggerType").InnerText);
        } 
        if (node.SelectSingleNode("triggerSkillId") != null) {
            _triggerSkillId = int.Parse(node.SelectSingleNode("triggerSkillId").InnerText);
        } 
        // Parsed like buffid; when the element is absent, the earlier array or null is kept.
        if (node.SelectSingleNode("modesid") != null) {
            _modesid = ParseToIntArr(node.SelectSingleNode("modesid").InnerText);
        } 
        // Runs only after every field of this class is assigned, and receives the same node.
        base.Parse(node);
    }

    /// <summary>
    /// Casts the argument to UavskilldataScript, so any other ScriptableBase subtype throws
    /// InvalidCastException before a field is touched. A null argument passes the cast and then
    /// fails with NullReferenceException on the first member access.
    /// </summary>
    public override void Parse(ScriptableBase node)
    {
        UavskilldataScript nodeData = (UavskilldataScript)node;
        _id = nodeData.id;
        _type = nodeData.type;
        _Type1 = nodeData.Type1;
        _parameter1 = nodeData.parameter1;
        _parameter2 = nodeData.parameter2;
        _skillType = nodeData.skillType;
        // Unlike the XML overload, every field is overwritten here, even with null or 0 from the
        // script object.
        _name = nodeData.name;
        _description = nodeData.description;
        _AnimaName = nodeData.AnimaName;
        _DoPos = nodeData.DoPos;
        _fireclip = nodeData.fireclip;
        _clipInterval = nodeData.clipInterval;
        _skilllast = nodeData.skilllast;
        _cd = nodeData.cd;
        _damageTypes = nodeData.damageTypes;
        _damageValueType = nodeData.damageValueType;
        _damageValue = nodeData.damageValue;
        _behaviorType = nodeData.behaviorType;
        _attackBehaviorParam1 = nodeData.attackBehaviorParam1;
        _attackBehaviorParam2 = nodeData.attackBehaviorParam2;
        _attackBehaviorParam3 = nodeData.attackBehaviorParam3;
        _rangeType = nodeData.rangeType;
        _rangeDistance = nodeData.rangeDistance;
        _selectTargetType = nodeData.selectTargetType;
        _effectTargetType = nodeData.effectTargetType;
        _useSkillRange = nodeData.useSkillRange;
        _effect = nodeData.effect;
        _hit_effect = nodeData.hit_effect;
        _pic = nodeData.pic;
        _sound = nodeData.sound;
        _soundhit = nodeData.soundhit;
        _battle = nodeData.battle;
        _hatred = nodeData.hatred;
        _buffid = nodeData.buffid;
        _spriteid = nodeData.spriteid;
        _triggerType = nodeData.triggerType;
        _triggerSkillId = nodeData.triggerSkillId;
        _modesid = nodeData.modesid;
        // As in the XML overload, base.Parse runs after all of this class's fields are set.
        base.Parse(node);
    }
    public override string ToString()
    {
        // String.Format prints null arguments as empty text. The int arrays use their default
        // ToString, so buffid and modesid appear as System.Int32[] rather than as their elements.
        return String.Format("Uavskilldata:[,id={0},type={1},Type1={2},parameter1={3},parameter2={4},skillType={5},name={6},description={7},AnimaName={8},DoPos={9},fireclip={10},clipInterval={11},skilllast={12},cd={13},damageTypes={14},damageValueType={15},damageValue={16},behaviorType={17},attackBehaviorParam1={18},attackBehaviorParam2={19},attackBehaviorParam3={20},rangeType={21},rangeDistance={22},selectTargetType={23},effectTargetType={24},useSkillRange={25},effect={26},hit_effect={27},pic={28},sound={29},soundhit={30},battle={31},hatred={32},buffid={33},spriteid={34},triggerType={35},triggerSkillId={36},modesid={37}]",id,type,Type1,parameter1,parameter2,skillType,name,description,AnimaName,DoPos,fireclip,clipInterval,skilllast,cd,damageTypes,damageValueType,damageValue,behaviorType,attackBehaviorParam1,attackBehaviorParam2,attackBehaviorParam3,rangeType,rangeDistance,selectTargetType,effectTargetType,useSkillRange,effect,hit_effect,pic,sound,soundhit,battle,hatred,buffid,spriteid,triggerType,triggerSkillId,modesid);
    }

    /// <summary>
    /// Leaves every field unchanged.
    /// </summary>
    public override void Clear()
    {
    }

    /// <summary>
    /// MemberwiseClone copies fields shallowly: ints are duplicated and string references copied,
    /// but the clone and the original point at the same buffid and modesid arrays.
    /// </summary>
    public override object Copy()
    {
        return this.MemberwiseClone();
    }

    /// <summary>
    /// Expects at least 38 elements in the order CopyTo writes them. A shorter array throws
    /// IndexOutOfRangeException partway through, with the lower-indexed fields already overwritten.
    /// </summary>
    public void CopyFrom(object[] obj)
    {
        // A null array is ignored, leaving all fields as they were.
        if (obj == null)
            return;
        // Each (int) cast unboxes, so the slot must hold a boxed int exactly. A null slot throws
        // NullReferenceException, and a boxed long throws InvalidCastException; for example,
        // obj[13] = 5L fails at cd after slots 0 to 12 are stored.
        _id = (int)obj[0];
        _type = (int)obj[1];
        _Type1 = (int)obj[2];
        _parameter1 = (int)obj[3];
        _parameter2 = (int)obj[4];
        _skillType = (int)obj[5];
        // String and array slots may be null; the cast then stores null.
        _name = (string)obj[6];
        _description = (string)obj[7];
        _AnimaName = (string)obj[8];
        _DoPos = (int)obj[9];
        _fireclip = (int)obj[10];
        _clipInterval = (int)obj[11];
        _skilllast = (int)obj[12];
        _cd = (int)obj[13];
        _damageTypes = (int)obj[14];
        _damageValueType = (int)obj[15];
        _damageValue = (int)obj[16];
        _behaviorType = (int)obj[17];
        _attackBehaviorParam1 = (int)obj[18];
        _attackBehaviorParam2 = (int)obj[19];
        _attackBehaviorParam3 = (int)obj[20];
        _rangeType = (int)obj[21];
        _rangeDistance = (int)obj[22];
        _selectTargetType = (int)obj[23];
        _effectTargetType = (int)obj[24];
        _useSkillRange = (int)obj[25];
        _effect = (string)obj[26];
        _hit_effect = (string)obj[27];
        _pic = (string)obj[28];
        _sound = (string)obj[29];
        _soundhit = (string)obj[30];
        _battle = (int)obj[31];
        _hatred = (int)obj[32];
        _buffid = (int[])obj[33];
        _spriteid = (string)obj[34];
        _triggerType = (int)obj[35];
        _triggerSkillId = (int)obj[36];
        _modesid = (int[])obj[37];
    }
    
    /// <summary>
    /// Builds the positional array that CopyFrom reads. Slot i here must be the same field as slot
    /// i there, so a new field has to be added at the same index in both methods and the array size
    /// raised.
    /// </summary>
    public object[] CopyTo()
    {
        // 38 is the highest index written, 37, plus one.
        object[] res = new object[38];
        // Ints are boxed into new objects, while strings and the two arrays are stored as
        // references, so the result shares buffid and modesid with this instance.
        res[0] = _id;
        res[1] = _type;
        res[2] = _Type1;
        res[3] = _parameter1;
        res[4] = _parameter2;
        res[5] = _skillType;
        res[6] = _name;
        res[7] = _description;
        res[8] = _AnimaName;
        res[9] = _DoPos;
        res[10] = _fireclip;
        res[11] = _clipInterval;
        res[12] = _skilllast;
        res[13] = _cd;
        res[14] = _damageTypes;
        res[15] = _damageValueType;
        res[16] = _damageValue;
        res[17] = _behaviorType;
        res[18] = _attackBehaviorParam1;
        res[19] = _attackBehaviorParam2;
        res[20] = _attackBehaviorParam3;
        res[21] = _rangeType;
        res[22] = _rangeDistance;
        res[23] = _selectTargetType;
        res[24] = _effectTargetType;
        res[25] = _useSkillRange;
        res[26] = _effect;
        res[27] = _hit_effect;
        res[28] = _pic;
        res[29] = _sound;
        res[30] = _soundhit;
        res[31] = _battle;
        res[32] = _hatred;
        res[33] = _buffid;
        res[34] = _spriteid;
        res[35] = _triggerType;
        res[36] = _triggerSkillId;
        res[37] = _modesid;
        return res;
    }
}
