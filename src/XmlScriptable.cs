/*
 * Loads the game's tabular configuration into one ScriptableObject. Load reads a TextAsset for
 * each table from the Resources folder under "data/" and passes it to ParseXml. ParseXml turns the
 * ROWDATA/ROW XML into an array of typed row objects, and Load stores that array in the field of
 * the matching name. The crosshair style is kept as raw text rather than parsed. Once every table
 * is read, Load asks Unity to unload unused assets. Every array field stays null until Load has
 * run, and it also stays null for any table with no data rows.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;


/// <summary>
/// Unity asset that holds one array per configuration table. Because the arrays are public
/// serialized fields, Unity can also store them with the asset.
/// </summary>
public class XmlScriptable : ScriptableObject
{
    /// <summary>
    /// Raw text of the "data/crosshairstyle" asset, kept exactly as loaded because Load does not
    /// run it through ParseXml.
    /// </summary>
    public string crosshairstyle;
    /// <summary>
    /// Filled from the asset "data/customUIDefault". This is the one array whose resource name
    /// differs from its field name.
    /// </summary>
    public CustomUIData[] customUIData;
    /// <summary>
    /// Each array from here down is filled by Load from the Resources asset "data/" plus the
    /// field's exact name; for example, Achiv comes from "data/Achiv". An array is null before Load
    /// runs, and also when its file holds only the header ROW.
    /// </summary>
    public AchivScript[] Achiv;
    public ActivityScript[] activity;
    public AimapScript[] aimap;
    public BattleScript[] battle;
    public BattleobjectScript[] battleobject;
    public BiomonsterScript[] biomonster;
    public BoxScript[] box;
    public BuffScript[] buff;
    public BuffdataScript[] buffdata;
    public BufflimitoptionScript[] bufflimitoption;
    public ChannelScript[] channel;
    public CharacterScript[] character;
    public CheckinsScript[] checkins;
    public ConnectScript[] connect;
    public CorpsexpansionScript[] corpsexpansion;
    public CorpsinfoScript[] corpsinfo;
    public CountryScript[] country;
    public DanScript[] dan;
    public DiamondchangeScript[] diamondchange;
    public DirtyConfigScript[] DirtyConfig;
    public EffectconfigScript[] effectconfig;
    public EquipattributeScript[] equipattribute;
    public EquipballisticScript[] equipballistic;
    public EquipcontainerScript[] equipcontainer;
    public EquipformScript[] equipform;
    public EquipperformanceScript[] equipperformance;
    public EquipuiScript[] equipui;
    public GameoptionScript[] gameoption;
    public GamingmodeScript[] gamingmode;
    public GlobalpayScript[] globalpay;
    public GuideConfigScript[] GuideConfig;
    public GuildhelpScript[] guildhelp;
    public GungroupScript[] gungroup;
    public HeadportraitScript[] headportrait;
    public HonorshopScript[] honorshop;
    public ItemScript[] item;
    public ItemparameterScript[] itemparameter;
    public LevelupScript[] levelup;
    public LoadrewardScript[] loadreward;
    public MapsupplyScript[] mapsupply;
    public MarketScript[] market;
    public MissionScript[] mission;
    public ModelistScript[] modelist;
    public ModelSortScript[] modelSort;
    public ModesScript[] modes;
    public MonsterScript[] monster;
    public MonsteraiScript[] monsterai;
    public NameConfigScript[] NameConfig;
    public NetworkScript[] network;
    public NpcnameScript[] npcname;
    public ParameterScript[] parameter;
    public PayScript[] pay;
    public ProtectiveScript[] protective;
    public PvedateScript[] pvedate;
    public PvedatemultyScript[] pvedatemulty;
    public PveeventScript[] pveevent;
    public PvemapScript[] pvemap;
    public PvemissionScript[] pvemission;
    public PvemissioncompScript[] pvemissioncomp;
    public PvemonsterScript[] pvemonster;
    public PvemonsterdisScript[] pvemonsterdis;
    public PveratedataScript[] pveratedata;
    public PveskilldataScript[] pveskilldata;
    public PvpmodeScript[] pvpmode;
    public PvprewardScript[] pvpreward;
    public QuestionScript[] question;
    public RaidmonsterScript[] raidmonster;
    public RaidskillmonScript[] raidskillmon;
    public ResourcedataScript[] resourcedata;
    public RouletteScript[] roulette;
    public RuleScript[] rule;
    public ScenematerialScript[] scenematerial;
    public SeasontimeScript[] seasontime;
    public SkinScript[] skin;
    public SocketerrorScript[] socketerror;
    public SuitScript[] suit;
    public TabardScript[] tabard;
    public TaskrewardScript[] taskreward;
    /// <summary>
    /// Reuses the DanScript row type that dan also uses, but is filled from its own "teamdan" file.
    /// </summary>
    public DanScript[] teamdan;
    public TipsScript[] tips;
    public TseasontimeScript[] tseasontime;
    public UavbuffdataScript[] uavbuffdata;
    public UavcontainerScript[] uavcontainer;
    public UavdrawingScript[] uavdrawing;
    public UavevolutionScript[] uavevolution;
    public UavlevelScript[] uavlevel;
    public UavperformanceScript[] uavperformance;
    public UavrandomScript[] uavrandom;
    public UavreformScript[] uavreform;
    public UavskilldataScript[] uavskilldata;
    public UavskillstoneScript[] uavskillstone;
    public UavuiScript[] uavui;
    public VersionpicScript[] versionpic;
    public VipScript[] vip;
    public VipactivationScript[] vipactivation;
    public VipprivilegeScript[] vipprivilege;
    public WeaponupScript[] weaponup;
    public WxconfigScript[] wxconfig;
    public XmlLandingPrizeScript[] xmlLandingPrize;
    public XmlMapScript[] xmlMap;
    public XmlModesScript[] xmlModes;
    public XmlPveMapScript[] xmlPveMap;

    /// <summary>
    /// Runs the loads one at a time in the order written, all on the calling thread. Resources.Load
    /// returns null for a missing asset. ParseXml then reads text.text on that null and throws,
    /// which stops Load at that table. Tables assigned before the failure keep their new arrays,
    /// and every later table is left as it was. Malformed XML in any file stops Load in the same
    /// way.
    /// </summary>
    public  void Load()
    {
           // The path is relative to a Resources folder and has no file extension, which is the
           // form Resources.Load expects.
           Achiv = ParseXml<AchivScript>(Resources.Load<TextAsset>("data/" + "Achiv"));
    activity = ParseXml<ActivityScript>(Resources.Load<TextAsset>("data/" + "activity"));
    aimap = ParseXml<AimapScript>(Resources.Load<TextAsset>("data/" + "aimap"));
    battle = ParseXml<BattleScript>(Resources.Load<TextAsset>("data/" + "battle"));
    battleobject = ParseXml<BattleobjectScript>(Resources.Load<TextAsset>("data/" + "battleobject"));
    biomonster = ParseXml<BiomonsterScript>(Resources.Load<TextAsset>("data/" + "biomonster"));
    box = ParseXml<BoxScript>(Resources.Load<TextAsset>("data/" + "box"));
    buff = ParseXml<BuffScript>(Resources.Load<TextAsset>("data/" + "buff"));
    buffdata = ParseXml<BuffdataScript>(Resources.Load<TextAsset>("data/" + "buffdata"));
    bufflimitoption = ParseXml<BufflimitoptionScript>(Resources.Load<TextAsset>("data/" + "bufflimitoption"));
    channel = ParseXml<ChannelScript>(Resources.Load<TextAsset>("data/" + "channel"));
    character = ParseXml<CharacterScript>(Resources.Load<TextAsset>("data/" + "character"));
    checkins = ParseXml<CheckinsScript>(Resources.Load<TextAsset>("data/" + "checkins"));
    connect = ParseXml<ConnectScript>(Resources.Load<TextAsset>("data/" + "connect"));
    corpsexpansion = ParseXml<CorpsexpansionScript>(Resources.Load<TextAsset>("data/" + "corpsexpansion"));
    corpsinfo = ParseXml<CorpsinfoScript>(Resources.Load<TextAsset>("data/" + "corpsinfo"));
    country = ParseXml<CountryScript>(Resources.Load<TextAsset>("data/" + "country"));
    dan = ParseXml<DanScript>(Resources.Load<TextAsset>("data/" + "dan"));
    diamondchange = ParseXml<DiamondchangeScript>(Resources.Load<TextAsset>("data/" + "diamondchange"));
    DirtyConfig = ParseXml<DirtyConfigScript>(Resources.Load<TextAsset>("data/" + "DirtyConfig"));
    effectconfig = ParseXml<EffectconfigScript>(Resources.Load<TextAsset>("data/" + "effectconfig"));
    equipattribute = ParseXml<EquipattributeScript>(Resources.Load<TextAsset>("data/" + "equipattribute"));
    equipballistic = ParseXml<EquipballisticScript>(Resources.Load<TextAsset>("data/" + "equipballistic"));
    equipcontainer = ParseXml<EquipcontainerScript>(Resources.Load<TextAsset>("data/" + "equipcontainer"));
    equipform = ParseXml<EquipformScript>(Resources.Load<TextAsset>("data/" + "equipform"));
    equipperformance = ParseXml<EquipperformanceScript>(Resources.Load<TextAsset>("data/" + "equipperformance"));
    equipui = ParseXml<EquipuiScript>(Resources.Load<TextAsset>("data/" + "equipui"));
    gameoption = ParseXml<GameoptionScript>(Resources.Load<TextAsset>("data/" + "gameoption"));
    gamingmode = ParseXml<GamingmodeScript>(Resources.Load<TextAsset>("data/" + "gamingmode"));
    globalpay = ParseXml<GlobalpayScript>(Resources.Load<TextAsset>("data/" + "globalpay"));
    GuideConfig = ParseXml<GuideConfigScript>(Resources.Load<TextAsset>("data/" + "GuideConfig"));
    guildhelp = ParseXml<GuildhelpScript>(Resources.Load<TextAsset>("data/" + "guildhelp"));
    gungroup = ParseXml<GungroupScript>(Resources.Load<TextAsset>("data/" + "gungroup"));
    headportrait = ParseXml<HeadportraitScript>(Resources.Load<TextAsset>("data/" + "headportrait"));
    honorshop = ParseXml<HonorshopScript>(Resources.Load<TextAsset>("data/" + "honorshop"));
    item = ParseXml<ItemScript>(Resources.Load<TextAsset>("data/" + "item"));
    itemparameter = ParseXml<ItemparameterScript>(Resources.Load<TextAsset>("data/" + "itemparameter"));
    levelup = ParseXml<LevelupScript>(Resources.Load<TextAsset>("data/" + "levelup"));
    loadreward = ParseXml<LoadrewardScript>(Resources.Load<TextAsset>("data/" + "loadreward"));
    mapsupply = ParseXml<MapsupplyScript>(Resources.Load<TextAsset>("data/" + "mapsupply"));
    market = ParseXml<MarketScript>(Resources.Load<TextAsset>("data/" + "market"));
    mission = ParseXml<MissionScript>(Resources.Load<TextAsset>("data/" + "mission"));
    modelist = ParseXml<ModelistScript>(Resources.Load<TextAsset>("data/" + "modelist"));
    modelSort = ParseXml<ModelSortScript>(Resources.Load<TextAsset>("data/" + "modelSort"));
    modes = ParseXml<ModesScript>(Resources.Load<TextAsset>("data/" + "modes"));
    monster = ParseXml<MonsterScript>(Resources.Load<TextAsset>("data/" + "monster"));
    monsterai = ParseXml<MonsteraiScript>(Resources.Load<TextAsset>("data/" + "monsterai"));
    NameConfig = ParseXml<NameConfigScript>(Resources.Load<TextAsset>("data/" + "NameConfig"));
    network = ParseXml<NetworkScript>(Resources.Load<TextAsset>("data/" + "network"));
    npcname = ParseXml<NpcnameScript>(Resources.Load<TextAsset>("data/" + "npcname"));
    parameter = ParseXml<ParameterScript>(Resources.Load<TextAsset>("data/" + "parameter"));
    pay = ParseXml<PayScript>(Resources.Load<TextAsset>("data/" + "pay"));
    protective = ParseXml<ProtectiveScript>(Resources.Load<TextAsset>("data/" + "protective"));
    pvedate = ParseXml<PvedateScript>(Resources.Load<TextAsset>("data/" + "pvedate"));
    pvedatemulty = ParseXml<PvedatemultyScript>(Resources.Load<TextAsset>("data/" + "pvedatemulty"));
    pveevent = ParseXml<PveeventScript>(Resources.Load<TextAsset>("data/" + "pveevent"));
    pvemap = ParseXml<PvemapScript>(Resources.Load<TextAsset>("data/" + "pvemap"));
    pvemission = ParseXml<PvemissionScript>(Resources.Load<TextAsset>("data/" + "pvemission"));
    pvemissioncomp = ParseXml<PvemissioncompScript>(Resources.Load<TextAsset>("data/" + "pvemissioncomp"));
    pvemonster = ParseXml<PvemonsterScript>(Resources.Load<TextAsset>("data/" + "pvemonster"));
    pvemonsterdis = ParseXml<PvemonsterdisScript>(Resources.Load<TextAsset>("data/" + "pvemonsterdis"));
    pveratedata = ParseXml<PveratedataScript>(Resources.Load<TextAsset>("data/" + "pveratedata"));
    pveskilldata = ParseXml<PveskilldataScript>(Resources.Load<TextAsset>("data/" + "pveskilldata"));
    pvpmode = ParseXml<PvpmodeScript>(Resources.Load<TextAsset>("data/" + "pvpmode"));
    pvpreward = ParseXml<PvprewardScript>(Resources.Load<TextAsset>("data/" + "pvpreward"));
    question = ParseXml<QuestionScript>(Resources.Load<TextAsset>("data/" + "question"));
    raidmonster = ParseXml<RaidmonsterScript>(Resources.Load<TextAsset>("data/" + "raidmonster"));
    raidskillmon = ParseXml<RaidskillmonScript>(Resources.Load<TextAsset>("data/" + "raidskillmon"));
    resourcedata = ParseXml<ResourcedataScript>(Resources.Load<TextAsset>("data/" + "resourcedata"));
    roulette = ParseXml<RouletteScript>(Resources.Load<TextAsset>("data/" + "roulette"));
    rule = ParseXml<RuleScript>(Resources.Load<TextAsset>("data/" + "rule"));
    scenematerial = ParseXml<ScenematerialScript>(Resources.Load<TextAsset>("data/" + "scenematerial"));
    seasontime = ParseXml<SeasontimeScript>(Resources.Load<TextAsset>("data/" + "seasontime"));
    skin = ParseXml<SkinScript>(Resources.Load<TextAsset>("data/" + "skin"));
    socketerror = ParseXml<SocketerrorScript>(Resources.Load<TextAsset>("data/" + "socketerror"));
    suit = ParseXml<SuitScript>(Resources.Load<TextAsset>("data/" + "suit"));
    tabard = ParseXml<TabardScript>(Resources.Load<TextAsset>("data/" + "tabard"));
    taskreward = ParseXml<TaskrewardScript>(Resources.Load<TextAsset>("data/" + "taskreward"));
    // Parsed with the same DanScript type as dan, so both files must share that row layout.
    teamdan = ParseXml<DanScript>(Resources.Load<TextAsset>("data/" + "teamdan"));
    tips = ParseXml<TipsScript>(Resources.Load<TextAsset>("data/" + "tips"));
    tseasontime = ParseXml<TseasontimeScript>(Resources.Load<TextAsset>("data/" + "tseasontime"));
    uavbuffdata = ParseXml<UavbuffdataScript>(Resources.Load<TextAsset>("data/" + "uavbuffdata"));
    uavcontainer = ParseXml<UavcontainerScript>(Resources.Load<TextAsset>("data/" + "uavcontainer"));
    uavdrawing = ParseXml<UavdrawingScript>(Resources.Load<TextAsset>("data/" + "uavdrawing"));
    uavevolution = ParseXml<UavevolutionScript>(Resources.Load<TextAsset>("data/" + "uavevolution"));
    uavlevel = ParseXml<UavlevelScript>(Resources.Load<TextAsset>("data/" + "uavlevel"));
    uavperformance = ParseXml<UavperformanceScript>(Resources.Load<TextAsset>("data/" + "uavperformance"));
    uavrandom = ParseXml<UavrandomScript>(Resources.Load<TextAsset>("data/" + "uavrandom"));
    uavreform = ParseXml<UavreformScript>(Resources.Load<TextAsset>("data/" + "uavreform"));
    uavskilldata = ParseXml<UavskilldataScript>(Resources.Load<TextAsset>("data/" + "uavskilldata"));
    uavskillstone = ParseXml<UavskillstoneScript>(Resources.Load<TextAsset>("data/" + "uavskillstone"));
    uavui = ParseXml<UavuiScript>(Resources.Load<TextAsset>("data/" + "uavui"));
    versionpic = ParseXml<VersionpicScript>(Resources.Load<TextAsset>("data/" + "versionpic"));
    vip = ParseXml<VipScript>(Resources.Load<TextAsset>("data/" + "vip"));
    vipactivation = ParseXml<VipactivationScript>(Resources.Load<TextAsset>("data/" + "vipactivation"));
    vipprivilege = ParseXml<VipprivilegeScript>(Resources.Load<TextAsset>("data/" + "vipprivilege"));
    weaponup = ParseXml<WeaponupScript>(Resources.Load<TextAsset>("data/" + "weaponup"));
    wxconfig = ParseXml<WxconfigScript>(Resources.Load<TextAsset>("data/" + "wxconfig"));
    xmlLandingPrize = ParseXml<XmlLandingPrizeScript>(Resources.Load<TextAsset>("data/" + "xmlLandingPrize"));
    xmlMap = ParseXml<XmlMapScript>(Resources.Load<TextAsset>("data/" + "xmlMap"));
    xmlModes = ParseXml<XmlModesScript>(Resources.Load<TextAsset>("data/" + "xmlModes"));
    xmlPveMap = ParseXml<XmlPveMapScript>(Resources.Load<TextAsset>("data/" + "xmlPveMap"));
        // Stores the text directly, with no XML parsing. If this asset is missing, the .text
        // access throws here.
        crosshairstyle = Resources.Load<TextAsset>("data/crosshairstyle").text;
    // The resource is named "customUIDefault" while the field is customUIData, so renaming either
    // one means updating this line.
    customUIData = ParseXml<CustomUIData>(Resources.Load<TextAsset>("data/customUIDefault"));
        // Runs only after every table is parsed. At that point the parsed arrays and the crosshair
        // string are all that Load keeps, so the TextAssets are no longer referenced by this
        // method. The call starts an asynchronous unload and does not wait for it to finish.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 解析XML文件，返回解析之后的对象数组
    /// </summary>
    public T[] ParseXml<T>(TextAsset text) where T : ScriptableBase, new()
    {
        // Builds a full DOM of the file in memory. LoadXml throws XmlException when the text is
        // not well-formed XML.
        XmlDocument doc = new XmlDocument();
        // Setting XmlResolver to null stops the document from resolving external resources, such
        // as DTDs or external entities, while it loads.
        doc.XmlResolver = null;
        doc.LoadXml(text.text);

        // Finds the root element named ROWDATA. If the file's root has another name, this returns
        // null, and the loop below throws a NullReferenceException on rootnode.ChildNodes.
        XmlNode rootnode = doc.SelectSingleNode("ROWDATA");
        List<T> list = new List<T>();

        // The first ROW element is skipped and treated as a header row. For example, with four ROW
        // children under ROWDATA, the first is dropped and three instances are returned.
        bool rowFlag = true;
        foreach (XmlNode item in rootnode.ChildNodes)
        {
            XmlNode row = item;
            // Child nodes that are not named ROW, such as other elements or comments, are ignored.
            // They do not count as the header either, so the first ROW element is always the one
            // skipped.
            if (row.Name == "ROW")
            {
                if (rowFlag)
                {
                    rowFlag = false;
                    continue;
                }

                // The new() constraint on T is what allows a fresh row object to be created here.
                // Each row object fills its own fields from its ROW node through Parse, so the
                // column handling lives in each row type.
                T instance = new T();
                instance.Parse(row);
                list.Add(instance);
            }
        }

        // Returns null rather than an empty array when no data rows were found, for example a file
        // with only the header ROW. Callers must check for null before reading Length or indexing.
        return list.Count > 0 ? list.ToArray() : null;
    }
}
