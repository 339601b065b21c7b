/*
 * Carries every stat of a weapon or armour item for a fight and converts it to a flat object array
 * and back, so it can be sent to another client and rebuilt there. GetDataAtFloor and the array
 * constructor share one fixed slot order, with slots 48 and 49 optional on input. GetDefenseData
 * gives a shorter string array of the armour values. Damage is stored raw and scaled on read by
 * the fight's global damage multiplier.
 */
using UnityEngine;

namespace FightData
{
    [System.Serializable]
    public class DataFightWeapon
    {
        //弹药数
        public XorInt cartridge;
        //剩余弹药
        public XorInt leaveCartridge;
        public XorInt perClip;//最大
        //最大备弹
        public int maxCartridge;
        //是否是从手上掉落的武器
        public bool isThrowFromHand;
        //武器道具服务器ID
        public int serverID;
        //武器道具客户端ID
        public string clientID;
        public int configID;
        //武器的在池子里的索引
        public int photonID;
        //武器品质（1~5）
        public int quality;
        //武器图片
        public string imageURL;
        //装备等级
        public int equipSoft;
        //是否可以投掷
        public bool isCanThrow;
        /// <summary>
        /// 武器子类型
        /// </summary>
        public int subClass;
        //当前耐久
        public int curDurability;
        //总防弹数
        public int bodyArmor;
        //头部承受
        public int headDef;
        //身体承受
        public int bodyDef;
        //爆炸承受
        public int boomDef;
        //枪械伤害抵挡
        public int reduceGun;
        //头部伤害抵挡
        public int reduceHead;
        //爆炸伤害抵挡
        public int reduceBoom;
        //武器伤害
        int _damage;
        //最大射程
        public int range = 100;
        //射程影响系数
        public int coeffRange;
        //标准射击距离
        public int distance;
        //距离影响系数
        public int coeffDistance;
        //扩散系数增加值
        public int addDistance;
        //最高准确度
        public int faccuracy;
        //最高稳定性
        public int fstability;
        //最高停止射击稳定性
        public int maxFstability;
        //最大后坐力
        public int frecoil;
        // 最高后坐力
        public int maxFrecoil;
        //后坐力恢复时间
        public int recoverTime;
        //装填时间
        public int reloadTime;
        //开镜最大准确度
        public int zoomin;
        //开镜准确度
        public int zinaccuracy;
        // 飞行速度
        public int fspeed = 500;
        // 存活时间
        public float life = 3f;
        //重量
        public int weight;
        //速度增加（% 加算）
        public int addSpeed;
        //克敌数值
        public int addGun;
        public int addHead;
        public int addBoom;
        public int addKnife;
        public int adfactor;
        //杀死目标恢复
        public int killRecover;
        //点射距离间隔
        public int aaimcdtime;
        //点射准星宽度
        public int aaimrange;
        //单次开枪子弹数
        public int onceFireNumber;

        //投掷点
        public Vector3 throwPosition;
        //旋转
        public Quaternion throwRoat;
        //受力
        public Vector3 throwForce;

        /// <summary>
        /// Reinterprets zoomin as an aim type; isAim tests the same field against 1.
        /// </summary>
        public NormalEnumClass.AimType AimType { get { return (NormalEnumClass.AimType)zoomin; } }

        public int initHp = 0;

        /// <summary>
        /// Leaves every field at its declared default, such as range 100, fspeed 500 and life 3.
        /// </summary>
        public DataFightWeapon() { }

        /// <summary>
        /// Reads the array in the slot order listed in GetDataAtFloor and needs at least 48
        /// entries. Integers go through Convert.ToInt32, while slots 43 to 45 must hold a boxed
        /// Vector3, Quaternion and Vector3 because they are unboxed by cast. headDef and configID
        /// have no slot and stay 0.
        /// </summary>
        public DataFightWeapon(object[] _data)
        {
            serverID = System.Convert.ToInt32(_data[0]);
            clientID = _data[1].ToString();
            photonID = System.Convert.ToInt32(_data[2]);
            quality = System.Convert.ToInt32(_data[3]);
            imageURL = _data[4].ToString();
            equipSoft = System.Convert.ToInt32(_data[5]);
            isCanThrow = System.Convert.ToBoolean(_data[6]);
            zoomin = System.Convert.ToInt32(_data[7]);
            // The three ammunition counts arrive as plain ints and are turned back into XorInt by
            // explicit cast.
            cartridge = (XorInt)System.Convert.ToInt32(_data[8]);
            leaveCartridge = (XorInt)System.Convert.ToInt32(_data[9]);
            perClip = (XorInt)System.Convert.ToInt32(_data[10]);
            bodyArmor = System.Convert.ToInt32(_data[11]);
            bodyDef = System.Convert.ToInt32(_data[12]);
            boomDef = System.Convert.ToInt32(_data[13]);
            reduceGun = System.Convert.ToInt32(_data[14]);
            reduceHead = System.Convert.ToInt32(_data[15]);
            reduceBoom = System.Convert.ToInt32(_data[16]);
            fspeed = System.Convert.ToInt32(_data[17]);
            // life is a float but goes through Convert.ToInt32, which rounds to the nearest
            // integer with ties to even; for example, 3.0 stays 3, 2.5 becomes 2 and 2.7 becomes
            // 3.
            life = System.Convert.ToInt32(_data[18]);
            _damage = System.Convert.ToInt32(_data[19]);
            range = System.Convert.ToInt32(_data[20]);
            coeffRange = System.Convert.ToInt32(_data[21]);
            distance = System.Convert.ToInt32(_data[22]);
            coeffDistance = System.Convert.ToInt32(_data[23]);
            addDistance = System.Convert.ToInt32(_data[24]);
            faccuracy = System.Convert.ToInt32(_data[25]);
            fstability = System.Convert.ToInt32(_data[26]);
            maxFstability = System.Convert.ToInt32(_data[27]);
            frecoil = System.Convert.ToInt32(_data[28]);
            maxFrecoil = System.Convert.ToInt32(_data[29]);
            recoverTime = System.Convert.ToInt32(_data[30]);
            reloadTime = System.Convert.ToInt32(_data[31]);
            zinaccuracy = System.Convert.ToInt32(_data[32]);
            weight = System.Convert.ToInt32(_data[33]);
            addSpeed = System.Convert.ToInt32(_data[34]);
            addGun = System.Convert.ToInt32(_data[35]);
            addHead = System.Convert.ToInt32(_data[36]);
            addBoom = System.Convert.ToInt32(_data[37]);
            addKnife = System.Convert.ToInt32(_data[38]);
            adfactor = System.Convert.ToInt32(_data[39]);
            killRecover = System.Convert.ToInt32(_data[40]);
            aaimcdtime = System.Convert.ToInt32(_data[41]);
            aaimrange = System.Convert.ToInt32(_data[42]);
            throwPosition = (Vector3)_data[43];
            throwRoat = (Quaternion)_data[44];
            throwForce = (Vector3)_data[45];
            // Slot 46 is assigned to zoomin after slot 7, so the value from slot 46 is the one
            // kept.
            zoomin = System.Convert.ToInt32(_data[46]);
            subClass = System.Convert.ToInt32(_data[47]);

            // Shorter arrays are accepted: without slot 48 durability stays 0, and without slot 49
            // the per-shot bullet count stays 0.
            if (_data.Length > 48)
            {
                curDurability = System.Convert.ToInt32(_data[48]);
            }
            if (_data.Length > 49)
            {
                onceFireNumber = System.Convert.ToInt32(_data[49]);
            }
        }

        /// <summary>
        /// True only when zoomin equals 1.
        /// </summary>
        public bool isAim
        {
            get
            {
                if (zoomin == 1)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Scales the raw damage by BattleFightManager.Inst.FightItemTool.AddDamagPer and truncates
        /// toward zero; for example, 33 at 1.15 gives 37.95, read as 37. The setter stores the raw
        /// value unscaled.
        /// </summary>
        public int damage
        {
            get
            {
                return (int)(_damage * BattleFightManager.Inst.FightItemTool.AddDamagPer);
            }
            set
            {
                _damage = value;
            }
        }

        /// <summary>
        /// Builds a 13-slot array whose slots 0 to 10 are strings in the same order as the
        /// DataFightDefense fields, from the image URL through equipSoft; slots 11 and 12 stay
        /// null.
        /// </summary>
        public object[] GetDefenseData
        {
            get
            {
                object[] itemDefence = new object[13];
                itemDefence[0] = imageURL;
                itemDefence[1] = quality.ToString();
                itemDefence[2] = bodyArmor.ToString();
                itemDefence[3] = headDef.ToString();
                itemDefence[4] = bodyDef.ToString();
                itemDefence[5] = boomDef.ToString();
                itemDefence[6] = reduceGun.ToString();
                itemDefence[7] = reduceHead.ToString();
                itemDefence[8] = reduceBoom.ToString();
                itemDefence[9] = configID.ToString();
                itemDefence[10] = equipSoft.ToString();
                return itemDefence;
            }
        }

        //得到的数据，用于传输到另外一端生成武器
        public object[] GetDataAtFloor
        {
            get
            {
                /*  [0] serverID
                    [1] clientID
                    [2] photonID
                    [3] quality
                    [4] imageURL
                    [5] equipSoft
                    [6] isCanThrow
                    [7] zoomin
                    [8] XorInt cartridge.value;
                    [9] XorInt leaveCartridge.value;
                    [10] XorInt perClip.value;
                    [11] bodyArmor
                    [12] bodyDef
                    [13] boomDef
                    [14] reduceGun
                    [15] reduceHead
                    [16] reduceBoom
                    [17] fspeed
                    [18] life
                    [19] _damage
                    [20] range
                    [21] coeffRange
                    [22] distance
                    [23] coeffDistance
                    [24] addDistance
                    [25] faccuracy
                    [26] fstability
                    [27] maxFstability
                    [28] frecoil
                    [29] maxFrecoil
                    [30] recoverTime
                    [31] reloadTime
                    [32] zinaccuracy
                    [33] weight
                    [34] addSpeed
                    [35] addGun
                    [36] addHead
                    [37] addBoom
                    [38] addKnife
                    [39] adfactor
                    [40] killRecover
                    [41] aaimcdtime
                    [42] aaimrange
                    [43] throwPosition
                    [44] throwRoat
                    [45] throwForce
                    [46] zoomin
                    [47] subClass
                    [48] curDurability
                    [49] onceFireNumber*/

                object[] itemGetData = new object[50];
                // Slot positions must match the array constructor exactly. A new field needs a
                // slot appended here and a matching read there, guarded by a length check.
                itemGetData[0] = serverID;
                itemGetData[1] = clientID;
                itemGetData[2] = photonID;
                itemGetData[3] = quality;
                itemGetData[4] = imageURL;
                itemGetData[5] = equipSoft;
                itemGetData[6] = isCanThrow;
                itemGetData[7] = zoomin;
                // XorInt fields are written through their value member, so the array holds plain
                // values that the constructor can convert back.
                itemGetData[8] = cartridge.value;
                itemGetData[9] = leaveCartridge.value;
                itemGetData[10] = perClip.value;
                itemGetData[11] = bodyArmor;
                itemGetData[12] = bodyDef;
                itemGetData[13] = boomDef;
                itemGetData[14] = reduceGun;
                itemGetData[15] = reduceHead;
                itemGetData[16] = reduceBoom;
                itemGetData[17] = fspeed;
                itemGetData[18] = life;
                // The raw damage is sent, so the rebuilt weapon applies the receiving side's
                // multiplier when it is read, not a multiplier already applied here.
                itemGetData[19] = _damage;
                itemGetData[20] = range;
                itemGetData[21] = coeffRange;
                itemGetData[22] = distance;
                itemGetData[23] = coeffDistance;
                itemGetData[24] = addDistance;
                itemGetData[25] = faccuracy;
                itemGetData[26] = fstability;
                itemGetData[27] = maxFstability;
                itemGetData[28] = frecoil;
                itemGetData[29] = maxFrecoil;
                itemGetData[30] = recoverTime;
                itemGetData[31] = reloadTime;
                itemGetData[32] = zinaccuracy;
                itemGetData[33] = weight;
                itemGetData[34] = addSpeed;
                itemGetData[35] = addGun;
                itemGetData[36] = addHead;
                itemGetData[37] = addBoom;
                itemGetData[38] = addKnife;
                itemGetData[39] = adfactor;
                itemGetData[40] = killRecover;
                itemGetData[41] = aaimcdtime;
                itemGetData[42] = aaimrange;
                itemGetData[43] = throwPosition;
                itemGetData[44] = throwRoat;
                itemGetData[45] = throwForce;
                itemGetData[46] = zoomin;
                itemGetData[47] = subClass;
                itemGetData[48] = curDurability;
                itemGetData[49] = onceFireNumber;
                return itemGetData;
            }
        }
    }
}
