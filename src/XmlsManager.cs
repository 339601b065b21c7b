/*
 * Acts as the central registry of the loaded data tables. A lazily created singleton, reached
 * through Inst, exposes one public field per table. Initialization constructs the tables in a
 * fixed order and logs how long that took. The shown table constructors read their source elements
 * from the static Xml, so Xml has to be set before Initialization runs. Lookups that span tables,
 * such as GetSomeOneInAllWeaponsById, work only after the relevant field has been assigned.
 */
using System.Xml;
using UnityEngine;

public class XmlsManager
{
    /// <summary>
    /// Backing field for Inst; it is null until Inst is first read.
    /// </summary>
    static XmlsManager mInst;
    /// <summary>
    /// OnParseFinish forwards to this callback when it is set.
    /// </summary>
    Callback<float> onParseFinish;
    public SocketErrorXToData	socketerror;

    public XmlsManager() { }

    /// <summary>
    /// Creates the instance on first access and returns that same instance afterwards. The public
    /// constructor still allows separate instances that Inst does not know about.
    /// </summary>
    public static XmlsManager Inst
    {
        get
        {
            if (mInst == null)
                mInst = new XmlsManager();
            return mInst;
        }

    }

    /// <summary>
    /// Initialization assigns none of the fields from here through _rankXToData, so they stay null
    /// until other code stores a table in them.
    /// </summary>
    public textXToData _testData;
    public BulletXToData _bulletData;
    public AnnouncementXToData _announceData;
    public FragmentXToData _FragmentData;
    public shopXToData _shopXToData;
    public MydravivoShopXTToData _mydravivoShopXTToData;
    public BiomaterialXToData _biomaterialXToData;    
    public BiolevelXToData _biolevelXToData;
    public CameraDataXToData _cameraDataXToData;
    public SuccinctXToData _succinctXToData;
    public SuccinctpriceXToData _succinctpriceXToData;
    public	BattleobjectXToData _battleobjectXToData;
	public	ConfigDataToData ConfigData;
	public ExChangeXToData _exchangeData;
	public RankXToData _rankXToData;
	
	public CorpsinfoXToData             corpsinfo;          
	public CorpsexpansionXToData        corpsexpansion;
	public VipactivationXToData         vipactivation;
	public RaidmonsterXToData           raidmonster;
	public RaidskillmonXToData          raidskillmon;
	public BuffLimitOptionDataXToData   BuffLimitOptionData;
	public EffectConfigDataXToData      EffectConfigData;
	
	
	public XmlMapXToData        xmlMap;
	public ModesXToData         modes;
    /// <summary>
    /// Initialization does not assign this field either; GetSomeOneInAllWeaponsById checks it for
    /// null before use.
    /// </summary>
    public weaponsXToData       _weaponsData;
    public LoadrewardXToData    loadreward;
    public ActivityXToData      activity;
    public ItemXToData          item;
    public RouletteXToData      roulette;
    public MissionXToData       mission;
    public DiamondchangeXToData diamondchange;
    public ResourcedataXTodata  resourcedata;
    public TaskrewardXToData    taskreward;
    public BoxXToData           box;
    public LevelupXToData       levelup;
    public PvedatemultyXToData  pvedatemulty;
    /// <summary>
    /// Its constructor also registers the first loaded stage with
    /// GameProData.Inst().pvePlotManager.
    /// </summary>
    public PvedateXToData       pvedate;
    public PveskilldataXToData  pveskilldata;    
    public PvemissionXToData    pvemission;
    public PvemissioncompXToData pvemissioncomp;
    public PvemapXToData         pvemap;
    public PveratedataXToData    pveratedata;
    public WeaponupXToData       weaponup;
    public PvemonsterdisXToData  pvemonsterdis;
    public BuffdataToData        buffdata;
    public PvemonsterXToData     pvemonster;
    public AimapToXData          aimap;
    public GuideXToData          _guideXToData;
    public XmlPveMapXToData		xmlPveMap;
    public ModelSortXToData     modelSort;
    public PayXToData           pay;
    public CheckinsXToData      checkins;
    public BiomonsterXToData    biomonster;
    public SkinXToData          skin;
    public ChannelXtoData       channel;
    public PvpmodeXToData       pvpmode;
    public VipXToData           vip;
    public VipprivilegeXToData  vipP;
    public TipsXToData          tips;
    public BattleXToData        battle;
    public DanXToData           dan;
    public TeamdanXToData       teamdan;
    public VersionpicXToData    versionpic;
    public HonorshopXToData     honorshop;
    public rulesXToData         rule;
	public CustomUIXToData CustomUIXToData;
    public SeasontimeXToData    seasontime;
    public TSeasontimeXToData   tseasontime;
    public MarketXToData        market;
    public HeadportraitXToData  headportrait;
    public GuildHelpXToData GuildHelp;
    public GuildIconXToData     GuildIcon;
    public NpcnameToXData       npcname;
	
	public UavSkillDataXToData  UavSkillToXData;
    public UavBuffDataXToData   UavBuffDatas;
	public UavuiXToData 		uavui;
	public UavContainerXToData UavContainerData;
	public UavEvolutionDataXToData UavEvolutionData;
    public UavreformDataXToData UavReformData;
    public UavperformanceXToData Uavperformance;
    public UavLevelXToData UavLevelData;
    /// <summary>
    /// Has the same type as UavContainerData; Initialization creates a separate instance for each.
    /// </summary>
    public UavContainerXToData UavContainerDatas;

    public ConnectXToData         ConnectDatas;

    public AchivXToData		AchivDatas;
    /// <summary>
    /// Table constructors read their sources from this field, for example Xml.pvedate and
    /// Xml.guildhelp. It must be set before Initialization, or those constructors throw
    /// NullReferenceException.
    /// </summary>
    public static XmlScriptable Xml;
    public static RaidMonEffCfg RaidEffCfgForMon;
    /// <summary>
    /// Holds no table of its own; each read forwards to Combat.VirtualData.Inst.character.
    /// </summary>
    public CharacterXToData _characterXToData { get { return Combat.VirtualData.Inst.character; } }
    
    
    public GlobalpayXToData globalpay;
    public NetworkXToData network;
    public SceneMaterialXToData sceneMaterialData;
    public LanguageXToData languageXToData;
    public WxConfigXToData wxConfigXToData;
    /// <summary>
    /// Builds the tables in the order listed. The shown table constructors load their data as soon
    /// as they run, so XML parse errors and duplicate-id exceptions surface here. The start time in
    /// UTC ticks is taken first and later passed to DateHandle.GetTimeStampMs for the closing log
    /// line.
    /// </summary>
    public void Initialization()
    {

        long t1 = System.DateTime.UtcNow.Ticks;
        socketerror = new SocketErrorXToData();

		corpsexpansion = new CorpsexpansionXToData();
		corpsinfo = new CorpsinfoXToData();


        xmlMap = new XmlMapXToData();
        modes = new ModesXToData();



        loadreward = new LoadrewardXToData();
        activity = new ActivityXToData();
        item = new ItemXToData();
        pvemission = new PvemissionXToData();
        weaponup = new WeaponupXToData();
        pvemissioncomp = new PvemissioncompXToData();
        pvemap = new PvemapXToData();
        pvemonsterdis = new PvemonsterdisXToData();
        roulette = new RouletteXToData();
        pveratedata = new PveratedataXToData();
        npcname = new NpcnameToXData();
        mission = new MissionXToData();
        diamondchange = new DiamondchangeXToData();
        taskreward = new TaskrewardXToData();
        box = new BoxXToData();
        levelup = new LevelupXToData();
        // Needs GameProData.Inst() and its pvePlotManager to be usable here, because this
        // constructor registers the first stage with it.
        pvedate = new PvedateXToData();
        buffdata = new BuffdataToData();
        pvemonster = new PvemonsterXToData();
        pveskilldata = new PveskilldataXToData();
        resourcedata = new ResourcedataXTodata();




        pvedatemulty = new PvedatemultyXToData();
        aimap = new AimapToXData();
        _guideXToData = new GuideXToData();
		xmlPveMap = new XmlPveMapXToData();
        modelSort = new ModelSortXToData();
        pay = new PayXToData();
        checkins = new CheckinsXToData();
        biomonster = new BiomonsterXToData();
        skin = new SkinXToData();
        channel = new ChannelXtoData();
        pvpmode = new PvpmodeXToData();
        vip = new VipXToData();
        vipP = new VipprivilegeXToData();
        tips = new TipsXToData();
        battle = new BattleXToData();
        dan = new DanXToData();
        teamdan = new TeamdanXToData();
        versionpic = new VersionpicXToData();
        honorshop = new HonorshopXToData();
        rule = new rulesXToData();
        seasontime = new SeasontimeXToData();
        tseasontime = new TSeasontimeXToData();
        market = new MarketXToData();
        headportrait = new HeadportraitXToData();
        GuildHelp = new GuildHelpXToData();
        GuildIcon = new GuildIconXToData();

		raidmonster = new RaidmonsterXToData();
		raidskillmon = new RaidskillmonXToData();

		uavui = new UavuiXToData();
		UavContainerData = new UavContainerXToData();
		UavEvolutionData = new UavEvolutionDataXToData();
        UavReformData = new UavreformDataXToData();
        Uavperformance = new UavperformanceXToData();
        UavContainerDatas = new UavContainerXToData();
        UavSkillToXData = new UavSkillDataXToData();
        UavBuffDatas = new UavBuffDataXToData();
        UavLevelData = new UavLevelXToData();
		vipactivation = new VipactivationXToData();
		BuffLimitOptionData = new BuffLimitOptionDataXToData();
		EffectConfigData = new EffectConfigDataXToData();
		CustomUIXToData = new CustomUIXToData();
        ConnectDatas = new ConnectXToData();

        AchivDatas = new AchivXToData();
        globalpay = new GlobalpayXToData();

        network = new NetworkXToData();

        sceneMaterialData = new SceneMaterialXToData();
        languageXToData = new LanguageXToData();
        wxConfigXToData = new WxConfigXToData();
        NameManager nameManager = NameManager.Instance;
        // Logs the result of DateHandle.GetTimeStampMs for the start ticks, which spans every
        // construction above.
        Debug.Log(DateHandle.GetTimeStampMs(t1));
    }

    public void ParseXml(Callback<float> onfinish)
    {
    }
    /// <summary>
    /// Passes val to onParseFinish; the null check means nothing happens when no callback has been
    /// set.
    /// </summary>
    public void OnParseFinish(float val)
    {
        if (onParseFinish != null)
            onParseFinish(val);
    }

    // 查找每个装备库里数据 效率稍低
    public DataItemBase GetSomeOneInAllWeaponsById(int vId)
    {
        if (_weaponsData != null && _weaponsData.getDataById(vId) != null)
        {
            return _weaponsData.getDataById(vId).baseData;
        }
        return null;
    }
}
