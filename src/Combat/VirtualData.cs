/*
 * Lazy singleton that owns the equipment, character, ballistic, mode, item parameter, country, gun
 * group, drone and suit table objects. It also keeps local caches of equipment and prop items and
 * a shared room description. Init must be called before the table properties are read, because
 * they stay null until it creates them. Equipment items are stored by instance ID and also indexed
 * by their weaponsoft category. GetLocalDataById uses the weapon type to choose which cache to
 * search. The RPC, connect and join methods fill in fixed values.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using Combat.Controller;
using Combat.Data;


namespace Combat
{
    public class VirtualData
    {
        /// <summary>
        /// Created on the first read of Inst; creating it does not load any table.
        /// </summary>
        private static VirtualData mInst;

        // Local - Xml Config region

        private EquipattributeXToData _att;
        public EquipattributeXToData att
        {
            get { return _att; }
        }

        private EquipcontainerXToData _con;
        public EquipcontainerXToData con
        {
            get { return _con; }
        }

        private EquipformXToData _form;
        public EquipformXToData form
        {
            get { return _form; }
        }

        private EquipperformanceXToData _pref;
        public EquipperformanceXToData pref
        {
            get { return _pref; }
        }

        private EquipuiXToData _ui;
        public EquipuiXToData ui
        {
            get { return _ui; }
        }

        //l角色

        private CharacterXToData _character;
        public CharacterXToData character
        {
            get { return _character; }
        }

        //子弹

        private EquipballisticXToData _ballistic;

        public EquipballisticXToData ballistic
        {
            get { return _ballistic; }
        }

        private ModelistXToData _mode;
        public ModelistXToData modelist
        {
            get { return _mode; }
        }

        private ItemparameterXToData _itemp;
        public ItemparameterXToData itemp
        {
            get { return _itemp; }
        }
        //杠杆参数

        private ParameterXToData _parameter;
        public ParameterXToData parameter
        {
            get { return _parameter; }
        }

        //国家表

        private CountryXToData _country;
        public CountryXToData country
        {
            get { return _country; }
        }

        //枪械类型表	
        private GungroupXToData _gungroup;
        public GungroupXToData Gungroup
        {
            get { return _gungroup; }
        }

        //UAV相关表
        private UavdrawingXToData _uavdraw;
        public UavdrawingXToData uavdraw
        {
            get { return _uavdraw; }
        }

        private UavSkillstoneXToData _uavskillstone;
        public UavSkillstoneXToData uavskillstone
        {
            get { return _uavskillstone; }
        }

        //套装表
        private SuitXToData _suit;
        public SuitXToData suit
        {
            get { return _suit; }
        }

        /// <summary>
        /// Creates the instance on first read but does not call Init, so callers must do that
        /// themselves.
        /// </summary>
        public static VirtualData Inst
        {
            get
            {
                if (mInst == null)
                {

                    mInst = new VirtualData();
                }
                return mInst;
            }
        }

        /// <summary>
        /// This must be called.
        /// </summary>
        public void Init()
        {
            // Each call creates a new object for every table, so references taken from the
            // properties before a repeat call keep pointing at the old objects.
            _att = new EquipattributeXToData();
            _con = new EquipcontainerXToData();
            _form = new EquipformXToData();
            _pref = new EquipperformanceXToData();
            _ui = new EquipuiXToData();
            _character = new CharacterXToData();//赋值
            _ballistic = new EquipballisticXToData();//赋值
            _mode = new ModelistXToData();//赋值
            _itemp = new ItemparameterXToData();//赋值
            _parameter = new ParameterXToData();//赋值
            _country = new CountryXToData();
            _gungroup = new GungroupXToData();
            _uavdraw = new UavdrawingXToData();
            _uavskillstone = new UavSkillstoneXToData();
            _suit = new SuitXToData();
        }

        //////////////////////////////////////////////////////////////////// server incomming messages

        public object[] RPC_Reborn(int ownerID, int skinID, MonoBehaviour mono)
        {
            // Returns a ten-slot array: position, Euler angles, skin ID, TeamA, three values of
            // 1000 and an int array, with the last two slots left null; mono must not be null.
            Transform tran = mono.transform;
            object[] data = new object[10];

            data[0] = tran.position;
            data[1] = tran.eulerAngles;

            data[2] = skinID;

            data[3] = FightTeam.TeamA;
          
            data[4] = 1000;
            data[5] = 1000;
            data[6] = 1000;
            data[7] = new int[] { 50, 10, 30 };
            return data;
        }

        public void ConnectMasterServer()
        {
            // Sets test authentication values, then connects to the master server at a fixed host
            // and port.
            PhotonTool.SetAuthValuesTest();
            PhotonTool.ConnectToMaster("192.168.16.102", 5055);
        }

        public QualifyingRoomData JoinRoom(int roomID = -1, string mode = "Ath")
        {
            // A negative roomID, which is the default, is replaced by UUID.RandomID().
            if (roomID < 0)
            {
                roomID = UUID.RandomID();
            }

            // Fields are written into the shared roomdata instance, so every call returns the same
            // object and earlier holders see the new values.
            roomdata.roomID = roomID;
            roomdata.roundDuration = 6000;
            roomdata.isRoomMaster = 1;
            roomdata.maxPlayers = 6;
            roomdata.offline = true;
            roomdata.isPvp = false;
            roomdata.mapName = "CombatScene";
            roomdata.gameMode = mode;
            roomdata.modeID = 201;
            roomdata.roomName = "Test Scence";
            roomdata.state = RoundState.WaitForPlayering;
            roomdata.matchmode = FightMatchMode.PersonMode;

            PhotonTool.JoinOrCreateRoom(roomdata, roomdata.roomID);

            return roomdata;
        }

        /// <summary>
        /// Gets equip sort typed dictionary.
        /// 获取装备类型
        /// </summary>
        public Dictionary<int, List<int>> LocalEquipSortTypeDictionary
        {
            get
            {
                return _localEquipSortTypeDictionary;
            }
        }

        /// <summary>
        /// Gets or sets the equip dictionary.
        /// 获取设置服务器背包数据
        /// </summary>
        public Dictionary<int, Uibase> equipLocalDictionary
        {
            get
            {
                return _equipLocalDictionary;
            }
        }

        /// <summary>
        /// Equipment items keyed by instance ID.
        /// </summary>
        private Dictionary<int, Uibase> _equipLocalDictionary = new Dictionary<int, Uibase>();
        /// <summary>
        /// Maps a weaponsoft category to the IDs of its equipment items; AddLocalEquipItemData
        /// keeps it in step with _equipLocalDictionary.
        /// </summary>
        private Dictionary<int, List<int>> _localEquipSortTypeDictionary = new Dictionary<int, List<int>>();

        /// <summary>
        /// 服务器返回背包Data
        /// </summary>
        /// <param name="vData"></param>
        public void AddLocalEquipItemData(Uibase vData)
        {
            // A null item is ignored; an ID already present is overwritten with the new object.
            if (vData == null)
                return;
            if (_equipLocalDictionary.ContainsKey(vData.id))
            {
                _equipLocalDictionary[vData.id] = vData;
            }
            else
            {
                _equipLocalDictionary.Add(vData.id, vData);
            }


            // Reuses the category's list or starts a new one, adds the ID once, then stores it
            // back. For example, adding IDs 7 and 9 with weaponsoft 2 gives {2: [7, 9]}, and
            // adding 7 again leaves it unchanged.
            List<int> idList = new List<int>();
            if (_localEquipSortTypeDictionary.ContainsKey(vData.weaponsoft))
            {
                idList = _localEquipSortTypeDictionary[vData.weaponsoft];
            }

            if (!idList.Contains(vData.id))
            {
                idList.Add(vData.id);
            }

            _localEquipSortTypeDictionary[vData.weaponsoft] = idList;
        }

        /// <summary>
        /// 通过物品实例ID获得本地物品
        /// </summary>
        /// <param name="keyId"></param>
        /// <returns></returns>
        public Uibase GetLocalEquipItem(int keyId)
        {
            // Returns null when the ID is not cached.
            if (_equipLocalDictionary.ContainsKey(keyId))
            {
                return _equipLocalDictionary[keyId];
            }
            return null;
        }

        /// <summary>
        /// 通过物品实例ID判断类型，得到本地物品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Uibase GetLocalDataById(int id)
        {
            // Guns, melee, models, armor and bombs come from the equipment cache, and every other
            // weapon type falls back to the prop cache; either lookup returns null when the ID is
            // absent.
            WeaponType type = GameStaticData.GetWeaponType(id);
            Uibase data = null;
            if (type == WeaponType.Gun || type == WeaponType.Melee || type == WeaponType.Model || type == WeaponType.Armor || type == WeaponType.Bomb)
            {
                data = GetLocalEquipItem(id);
            }
            else
            {
                data = GetLocalPropItemData(id);
            }
            return data;
        }

        public Dictionary<int, Uibase> propLocalDictionary
        {
            get
            {
                return _propLocalDictionary;
            }
        }

        /// <summary>
        /// Prop items keyed by ID, kept apart from equipment and with no category index.
        /// </summary>
        private Dictionary<int, Uibase> _propLocalDictionary = new Dictionary<int, Uibase>();

        /// <summary>
        /// Shared room description that JoinRoom fills in and returns.
        /// </summary>
        public QualifyingRoomData roomdata = new QualifyingRoomData();

        /// <summary>
        /// Unlike AddLocalEquipItemData, there is no null check and no category index; an existing
        /// ID is replaced.
        /// </summary>
        public void AddLocalPropItemData(Uibase vData)
        {
            if (_propLocalDictionary.ContainsKey(vData.id))
            {
                _propLocalDictionary[vData.id] = vData;
            }
            else
            {
                _propLocalDictionary.Add(vData.id, vData);
            }
        }

        public Uibase GetLocalPropItemData(int id)
        {
            // Returns null when the ID is not cached.
            if (_propLocalDictionary.ContainsKey(id))
            {
                return _propLocalDictionary[id];
            }
            return null;
        }
    }
}
