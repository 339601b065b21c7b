/*
 * Wraps a DataItemBase config record as a runtime weapon or item instance. Most properties read
 * straight through baseData, while the fields hold per-instance state such as ammo counts, owner
 * and throw parameters. Instances travel as object arrays: Reset(object[]) unpacks indices 0 to 8,
 * and GetDataForThrow fills 0 to 5 in the same order. The damage property ties into
 * FightPlayerDataManager, multiplying base damage by its gain bonus and the local player's
 * damagePer. AimVariables, FireRay and FireParam are small serializable helpers; FireRay keeps the
 * last ray and hit so callers can read them after a raycast.
 */
using System;
using UnityEngine;
using static NormalEnumClass;

namespace Fighting
{
	/// <summary>
	/// Only the DataItemBase constructor sets baseData. After the other two constructors, BaseData
	/// must be assigned before any pass-through property is read, or that read throws
	/// NullReferenceException.
	/// </summary>
	public class FightRunData
	{
		public FightRunData()
		{
		}

		public FightRunData(DataItemBase _baseData)
		{
			baseData = _baseData;
		}

		/// <summary>
		/// Takes arrays in the layout Reset(object[]) reads.
		/// </summary>
		public FightRunData(object[] _data)
		{
			Reset(_data);
		}

		#region Properties
		protected DataItemBase baseData;
		/// <summary>
		/// _orderId
		/// </summary>
		public int ordeId;
		/// <summary>
		/// _serverId
		/// </summary>
		public int serverID;
		/// <summary>
		/// _baseId
		/// </summary>
		public int baseID;
		/// <summary>
		/// _ownerID
		/// </summary>
		public int ownerID;
		/// <summary>
		/// _cartridge
		/// </summary>
		public XorInt cartridge;
		/// <summary>
		/// _leaveCartridge
		/// </summary>
		public XorInt leaveCartridge;
		/// <summary>
		/// 伤害
		/// </summary>
		private int _damage;
		/// <summary>
		/// 当前使用者的装甲值
		/// </summary>
		public int bodyArmor;

		public int headDef;

		public int bodyDef;

		public int boomDef;
		public Vector3 throwPosition;	//_paZ
		public Quaternion throwRoat;	//_paR
		public Vector3 throwForce;		//_paF

		public bool isThrowFromHand;		//_isThrowFromHand

		/// <summary>
		/// 搏击时使用的，因为每件物品有自已的生命值
		/// </summary>
		public int initHp;

		public FightVip vip = new FightVip();

		public bool isOwner = true;

		public float life = 3f;
		
		/// <summary>
		/// 伤害（基础伤害乘以伤害加成）
		/// </summary>
		public int damage
		{
			get
			{
				// Computed on every read as baseData.damage × gain.AddDamagPer × the local
				// player's damagePer, then truncated; base 50 with multipliers 2 and 1 gives 100.
				// Reading it goes through GetSelf, which can create the local entry.
				return (int)(baseData.damage * FightPlayerDataManager.Inst.gain.AddDamagPer
					* FightPlayerDataManager.Inst.GetSelf().damagePer);
			}
			set
			{
				_damage = value;
			}
		}
		/// <summary>
		/// 弹匣子弹数
		/// </summary>
		public XorInt perClip
		{
			get
			{
				return (XorInt)baseData.sclipbnum;
			}
		}
		public int maxCartridge { get { return baseData.maxclipnum; } }
		/// <summary>
		/// 品质(用数字表示)
		/// </summary>
		public int quality { get { return int.Parse(baseData.icon); } }
		/// <summary>
		/// IMG_X:图片路径
		/// </summary>
		public string imageURL { get { return baseData.imageURL; } }
		/// <summary>
		/// IMG_X:图片路径
		/// </summary>
		public string materialName { get { return baseData.imageURL + "_" + (baseData.icon); } }
		/// <summary>
		/// 装备槽位
		/// </summary>
		public WeaponSoft equipSoft { get { return (WeaponSoft)baseData.equipSoft; } }
		/// <summary>
		/// 镜头类型
		/// </summary>
		public int sightType { get { return baseData.sightType; } }
		/// <summary>
		/// 子类型
		/// </summary>
		public int subClass { get { return baseData.subclass; } }
		/// <summary>
		/// 类类型
		/// </summary>
		public int classType { get { return baseData.classType; } }

		/// <summary>
		/// 这武器是否启用瞄准功能（1瞄准不共享，2瞄准共享, 3跳跃瞄准）
		/// </summary>
		public bool isAim
		{
			// True only for zoomin 1; values 2 and 3 make isAim false, although AimType still
			// reports them.
			get
			{
				//1瞄准不共享，2瞄准共享, 3跳跃瞄准
				if (baseData.zoomin == 1)
					return true;
				return false;
			}
		}

		/// <summary>
		/// 这武器是否启用瞄准功能（1瞄准不共享，2瞄准共享, 3跳跃瞄准）
		/// </summary>
		public AimType AimType
		{
			get
			{
				return (AimType)baseData.zoomin;
			}
		} 
		/// <summary>
		/// 武器当前的耐久
		/// </summary>
		public int curDurability { get { return baseData.curDurability; } }

		/// <summary>
		/// 武器的值是跑步速度
		/// </summary>
		public int fspeed { get { return baseData.fspeed; } set { baseData.fspeed = value; } }
		/// <summary>
		/// 射程，未配置时为200
		/// </summary>
		public int range { get { if(baseData.range == 0) return 200; return baseData.range; } }
		/// <summary>
		/// 攻击距离，近战武器取射程的十分之一
		/// </summary>
		public float atkRange
		{
			get
			{
				// classType 2 uses a tenth of the range, so the default 200 gives 20.
				if (classType == 2)//Melee
				{
					return range * 0.1f;
				}
				return range;
			}
		}
		public int coeffRange { get { return baseData.coeffRange; } }
		/// <summary>
		/// 武器的精度
		/// </summary>
		public int faccuracy { get { return baseData.faccuracy; } }
		public int fstability { get { return baseData.fstability; } }
		public int maxFstability { get { return baseData.maxFstability; } }
		/// <summary>
		/// 武器的后座值
		/// </summary>
		public int frecoil { get { return baseData.frecoil; } }
		public int maxFrecoil { get { return baseData.maxFrecoil; } }
		/// <summary>
		/// 武器恢复时间
		/// </summary>
		public int recoverTime { get { return baseData.recoverTime; } }
		/// <summary>
		/// 换弹时间
		/// </summary>
		public int reloadTime { get { return baseData.reloadtime; } }

		/// <summary>
		/// 瞄准精度1（千分比）
		/// </summary>
		public float zinaccuracy1 { get { return (baseData.zinaccuracy1) / 1000f; } }
		/// <summary>
		/// 瞄准精度2（千分比）
		/// </summary>
		public float zinaccuracy2 { get { return (baseData.zinaccuracy2) / 1000f;} }
		/// <summary>
		/// 重量
		/// </summary>
		public int weight { get { return baseData.weight; } }

		/// <summary>
		/// 每次开火的数量
		/// </summary>
		public int onceFireNumber { get { return baseData.fireNum; } }

		/// <summary>
		/// 基础数据
		/// </summary>
		public DataItemBase BaseData { get { return baseData; } set { baseData = value; } }
		/// <summary>
		/// 取第三人称数组
		/// </summary>
		public object[] GetDataForThird
		{
			get
			{
				// Fixed 9-slot layout: base ID, image, quality, armor, head/body/boom defense,
				// then an empty string and 0. quality parses baseData.icon as an integer, so a
				// non-numeric icon throws FormatException here.
				object[] data = new object[9];
				data[0] = baseID;
				data[1] = imageURL;
				data[2] = quality;
				data[3] = bodyArmor;
				data[4] = headDef;
				data[5] = bodyDef;
				data[6] = boomDef;
				data[7] = string.Empty;
				data[8] = 0;
				return data;
			}
		}
		/// <summary>
		/// 取投掷需要的数组 
		/// </summary>
		/// <returns></returns>
		public object[] GetDataForThrow
		{
			get
			{
				// Only the Main, Secondary and SatchelCharge slots produce an array; any other
				// slot returns null.
				if (equipSoft == 	WeaponSoft.Main ||
				   	equipSoft == WeaponSoft.Secondary ||
				   	equipSoft == WeaponSoft.SatchelCharge)
				{
					// Slots 6 to 8 stay null and slot 9 is false; indices 0 to 5 line up with what
					// Reset(object[]) reads.
					object[] data = new object[10];
					data[0] = ordeId;
					data[1] = serverID;
					data[2] = ownerID;
					data[3] = baseID;
					data[4] = cartridge.value;
					data[5] = leaveCartridge.value;
					data[9] = false;

					return data;
				}
				else
				{
					return null;
				}
			}
		}

		#endregion

		/// <summary>
		/// 重构　（穿透复杂的PhotonSerialize 解析）
		/// </summary>
		/// <param name="_data"></param>
		public void Reset(object[] _data)
		{
			// Expects at least 9 entries. Numeric slots go through Convert.ToInt32, so any boxed
			// numeric type works, but slots 6 to 8 are unboxed directly and must hold a Vector3, a
			// Quaternion and a Vector3.
			ordeId = Convert.ToInt32(_data[0]);
			serverID = Convert.ToInt32(_data[1]);
			ownerID = Convert.ToInt32(_data[2]);
			baseID = Convert.ToInt32(_data[3]);
			cartridge = (XorInt)Convert.ToInt32(_data[4]);
			leaveCartridge = (XorInt)Convert.ToInt32(_data[5]);
			throwPosition = (Vector3)_data[6];
			throwRoat = (Quaternion)_data[7];
			throwForce = (Vector3)_data[8];
		}

		/// <summary>
		/// 重新Init"cartridge","leaveCartridge"属性
		/// </summary>
		public void Reset()
		{
			// Recomputes both ammo counts from baseData through FightVIPData, so baseData must be
			// set first.
			cartridge = (XorInt)FightVIPData.CalculateSclipbnum(this, baseData);
			leaveCartridge = (XorInt)FightVIPData.CalculateIniclipnum(this, baseData);
		}

		/// <summary>
		/// 玩家的速度跟重量有关，跟角色有关
		/// </summary>
		/// <param name="cht"></param>
		/// <returns></returns>
		public float GetBaseSpeed(Character cht)
		{
			// Speed falls as item weight rises: charSpeed 5000 and weight 500 give 4.5.
			return (cht.charSpeed - this.weight) * 0.001f;
		}

		public override string ToString()
		{
			// The damage slot is printed as -1, so formatting never runs the damage getter or its
			// FightPlayerDataManager lookups.
			return string.Format("[FightRunData: damage={0}, perClip={1}, maxCartridge={2}, quality={3}, imageURL={4}, materialName={5}, equipSoft={6}, sightType={7}, subClass={8}, classType={9}, isAim={10}, AimType={11}, curDurability={12}, fspeed={13}, range={14}, atkRange={15}, coeffRange={16}, faccuracy={17}, fstability={18}, maxFstability={19}, frecoil={20}, maxFrecoil={21}, recoverTime={22}, reloadTime={23}, zinaccuracy1={24}, weight={25}, onceFireNumber={26}, BaseData={27}, GetDataForThird={28}, GetDataForThrow={29}＋＋serverID = {30}]", -1, perClip, maxCartridge, quality, imageURL, materialName, equipSoft, sightType, subClass, classType, isAim, AimType, curDurability, fspeed, range, atkRange, coeffRange, faccuracy, fstability, maxFstability, frecoil, maxFrecoil, recoverTime, reloadTime, zinaccuracy1, weight, onceFireNumber, BaseData, GetDataForThird, GetDataForThrow, serverID);
		}



	}

	[Serializable]
	public class AimVariables
	{
		public Vector3 aimPosition = Vector3.zero;
		public float smoothTime = 5;
		public float aimBobbingAmount;
		public bool playAnimation;
		public int toFov = 45;
	}

	[Serializable]
	public class FireRay
	{
		[NonSerialized]
		public Camera camera;
		[NonSerialized]
		public RaycastHit hit;
		[NonSerialized]
		public Vector3 direction;
		public float tability;
		[NonSerialized]
		public Ray ray;
		[NonSerialized]
		public int pose;
		/// <summary>
		/// Starting mask only; Initialize replaces it with FightLayer.LAYER_FULL_ATTACK.
		/// </summary>
		public LayerMask mask = 917761;
		
		/// <summary>
		/// Must run before either raycast, since both read camera.
		/// </summary>
		public void Initialize (Camera camera)
		{
			this.camera = camera;
			mask = FightLayer.LAYER_FULL_ATTACK;
		}
		
		public bool Raycast (Vector3 screen, float range)
		{
			// ray and hit are kept in fields so callers can read the hit after a true result;
			// range caps the ray length.
			ray = camera.ScreenPointToRay(screen);
			return Physics.Raycast(ray, out hit, range, mask);
		}
		
		public bool RaycastWorld (Vector3 worldPos, float range)
		{
			// Casts from the camera position toward a world point instead of through a screen
			// point. Ray normalizes the direction, so only the point's direction from the camera
			// matters.
			ray = new Ray(camera.transform.position, worldPos - camera.transform.position);
			return Physics.Raycast(ray, out hit, range, mask);
		}
	}
	
	[Serializable]
	public class FireParam
	{
		[Tooltip("开火音效")]
		public AudioClip audioClip;
		[Tooltip("开火起始点")]
		public Transform firePoint;
		
		public void Init(int id)
		{

		}
	}
}
