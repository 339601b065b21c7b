using System;

/// <summary>
/// Table data for one equipment item or prop; Clone gives a shallow copy.
/// </summary>
public class DataItemBase : ICloneable
{
    /// <summary>
    /// Explicit ICloneable form that forwards to the typed Clone.
    /// </summary>
    object ICloneable.Clone()
    {
        return Clone();
    }

    public string spriteName;
    public string squareSpriteName;
    /// <summary>
    /// ID
    /// </summary>
    public int baseID;
    /// <summary>
    /// 装备名字
    /// </summary>
    public string name;
    /// <summary>
    /// 图标地址
    /// </summary>
    public string imageURL;

    public string icon;
    /// <summary>
    /// 装备描述
    /// </summary>
    public string description;
    /// <summary>
    /// 类型大类
    /// </summary>
    public int classType;
    /// <summary>
    /// 装备类型
    /// </summary>
    public int subclass;
    /// <summary>
    /// 品质
    /// </summary>
    public int quality;
    /// <summary>
    /// 价格
    /// </summary>
    public int value;
    /// <summary>
    /// 维修费用
    /// </summary>
    public int repairgold;
    /// <summary>
    /// 装备耐久
    /// </summary>
    public int weaponsoft;
    /// <summary>
    /// 重量
    /// </summary>
    public int weight;
    /// <summary>
    /// 攻击
    /// </summary>
    public int damage;
    /// <summary>
    /// 射速
    /// </summary>
    public int fspeed;
    /// <summary>
    /// 射击数量
    /// </summary>
    public int fireNum;
    /// <summary>
    /// 射程
    /// </summary>
    public int range;
    /// <summary>
    /// 射程百分比
    /// </summary>
    public int coeffRange;
    /// <summary>
    /// 穿透
    /// </summary>
    public int penetrate;
    /// <summary>
    /// 爆头
    /// </summary>
    public int destruction;
    /// <summary>
    /// 准度
    /// </summary>
    public int faccuracy;
    /// <summary>
    /// 稳定
    /// </summary>
    public int fstability;
    /// <summary>
    /// 最大稳定
    /// </summary>
    public int maxFstability;
    /// <summary>
    /// 后坐力
    /// </summary>
    public int frecoil;
    /// <summary>
    /// 最大后坐力
    /// </summary>
    public int maxFrecoil;
    /// <summary>
    /// 开火后准心恢复至完全收缩的时间(毫秒)
    /// </summary>
    public int brokenFaccuracy;
    /// <summary>
    /// 走动精准
    /// </summary>
    public int walkFaccuracy;
    /// <summary>
    /// 蹲下精准
    /// </summary>
    public int squatFaccuracy;
    /// <summary>
    /// 恢复时间
    /// </summary>
    public int recoverTime;
    /// <summary>
    /// 倍镜放大倍数
    /// </summary>
    public int sclipbnum;
    /// <summary>
    /// 初始子弹数
    /// </summary>
    public int iniclipnum;
    /// <summary>
    /// 最大子弹数量
    /// </summary>
    public int maxclipnum;
    /// <summary>
    /// 换弹时间
    /// </summary>
    public int reloadtime;
    /// <summary>
    /// 命中特效Id
    /// </summary>
    public int effects;
    /// <summary>
    /// 镜头倍数
    /// </summary>
    public int zoomin;
    /// <summary>
    /// 开火后准心完全打开时的大小
    /// </summary>
    public int zinaccuracy1;
    /// <summary>
    /// 头部耐久
    /// </summary>
    public int headDef;
    /// <summary>
    /// 防具
    /// </summary>
    public int armor;

    /// <summary>
    /// 减少伤害百分比
    /// </summary>
    public int bodyDef;
    /// <summary>
    /// 爆炸减少伤害
    /// </summary>
    public int boomDef;
    /// <summary>
    /// 加速度
    /// </summary>
    public int addSpeed;
    /// <summary>
    /// cd时间
    /// </summary>
    public int cdTime;
    /// <summary>
    /// 模型地址
    /// </summary>
    public string modelsId;
    /// <summary>
    /// 第一人称模型
    /// </summary>
    public string mode1;
    /// <summary>
    /// 第三人称模型
    /// </summary>
    public string mode2;
    /// <summary>
    /// 性别
    /// </summary>
    public int gender;
    /// <summary>
    /// 剩余子弹数
    /// </summary>
    public int cartridge;
    /// <summary>
    /// 所有子弹数
    /// </summary>
    public int totalCartridge;
    /// <summary>
    /// 当前耐久
    /// </summary>
    public int curDurability;
    /// <summary>
    /// 总耐久
    /// </summary>
    public int totalDurability;
    /// <summary>
    /// 剩余时间
    /// </summary>
    public int surplusTime;
    /// <summary>
    /// 手雷爆炸时间
    /// </summary>
    public int explosiontime;
    /// <summary>
    /// Crosshair size values and clip size; their units are not shown here.
    /// </summary>
    public int accurateCrosshair;
    public int maxAccurateCrosshair;
    public int cartridgeClip;

    /// <summary>
    /// 个数
    /// </summary>
    private int _number;

    /// <summary>
    /// 需求类型 1：等级 2：品质
    /// </summary>
    public int requirement;

    /// <summary>
    /// 需求数量
    /// </summary>
    public int reqnum;

    /// <summary>
    /// 触发器id
    /// </summary>
    public int triggerid;
    /// <summary>
    /// 参数
    /// </summary>
    public int triggerParam;
  
    /// <summary>
    /// 购买类型
    /// </summary>
    public int buytype;
    public int buyprice;

	/// <summary>
	/// Flag for whether the item can be used.
	/// </summary>
	public int isCanUse;

    public int compound;
    public int compoundMoney;

    /// <summary>
    /// 强化属性数目
    /// </summary>
    public int addattributesNum;
    /// <summary>
    /// Step range and generic data columns whose meaning depends on the item type.
    /// </summary>
    public int MinStep;
    public int MaxStep;
    public int Data1;
    public int Data2;
    public int Data3;
    public int Data4;
    public int Data5;
    public int Data6;
    public int Data7;
    public int QualifyingClass;

    public int fireParam;
    public string reloadSound;
    public string fireSound;
    public string takeinSound;
    public string firemanSound;
    public string firewallSound;
    /// <summary>
    /// Weapon firing behaviour read from table data.
    /// </summary>
    public  int ballistic { get; set; }//弹道
    public  int time { get; set; }
    public  int shakeRange { get; set; }
    public  int distribution { get; set; }
    public  string[] source { get; set; }
    /// <summary>
    /// 身体动作
    /// </summary>
    public  string bodyanimation { get; set; }

    public int Datadurable;
    public int sightType;

    /// <summary>
    /// The properties below are other names for the same fields, so writing through either name
    /// changes one value.
    /// </summary>
    public string Mode1
    {
        get { return mode1; }
        set { mode1 = value; }
    }

    public string Mode2
    {
        get { return mode2; }
        set { mode2 = value; }
    }

    public string basemodelsId
    {
        get { return modelsId; }
        set { modelsId = value; }
    }

    public int basebodyDef
    {
        get { return bodyDef; }
        set { bodyDef = value; }
    }

    public int baseboomDef
    {
        get { return boomDef; }
        set { boomDef = value; }
    }

    public int baseAddSpeed
    {
        get { return addSpeed; }
        set { addSpeed = value; }
    }

    public int armorDef
    {
        get { return armor; }
        set { armor = value; }
    }

    public int baseheadDef
    {
        get { return headDef; }
        set { headDef = value; }
    }

    /// <summary>
    /// Another name for quality.
    /// </summary>
    public int sarType
    {
        get { return quality; }
        set { quality = value; }
    }

    /// <summary>
    /// this.value is needed because the setter's parameter is also named value.
    /// </summary>
    public int baseVaule
    {
        get { return value; }
        set { this.value = value; }
    }

    public int equipType
    {
        get { return subclass; }
        set { subclass = value; }
    }

    public int equipSoft
    {
        get { return weaponsoft; }
        set { weaponsoft = value; }
    }

    /// <summary>
    /// Read-only names for weapon stats.
    /// </summary>
    public int hurt
    {
        get { return damage; }
    }

    public int stabilize
    {
        get { return fstability; }
    }

    public int accurate
    {
        get { return faccuracy; }
    }

    public int explosionTime
    {
        get { return explosiontime; }
    }

    public int reloadTime
    {
        get { return reloadtime; }
        set { reloadtime = value; }
    }

    public int maxclipNum
    {
        get { return maxclipnum; }
    }

    public int Effects
    {
        get{ return effects; }
    }

    public int number
    {
        get { return _number; }
        set { _number = value; }
    }
	public string exhibition;
    public int batchuse;
    public int ServerID;
    public int zinaccuracy2;
    public WeaponEffectData[] WeaponEffects;


    /// <summary>
    /// Debug text covering the alias properties only; most raw fields are left out.
    /// </summary>
    public override string ToString()
    { 
        return string.Format("[DataItemBase: Mode1={0}, Mode2={1}, basemodelsId={2}, basebodyDef={3}, " +
"baseboomDef={4}, baseAddSpeed={5}, armorDef={6}, baseheadDef={7}, sarType={8}, " +
"baseVaule={9}, equipType={10}, equipSoft={11}, hurt={12}, stabilize={13}, " +
"accurate={14}, explosionTime={15}, reloadTime={16}, maxclipNum={17},Effects={18}],triggerid={19}],triggerParam={20}],baseID={21}],"
        , Mode1, Mode2, basemodelsId, basebodyDef, baseboomDef, baseAddSpeed, armorDef, 
     baseheadDef, sarType, baseVaule, equipType, equipSoft, hurt, stabilize, accurate, explosionTime, reloadTime, 
     maxclipNum,Effects,triggerid,triggerParam,baseID);
    }

    /// <summary>
    /// MemberwiseClone copies references, so source, WeaponEffects and the strings are shared with
    /// the original.
    /// </summary>
    public DataItemBase Clone()
    {
        return (DataItemBase)MemberwiseClone();
    }
}
