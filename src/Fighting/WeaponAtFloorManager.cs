/*
 * Tracks weapons lying on the ground. RegisterGroundWeapon stores the weapon data in
 * floorWeaponData and, if that accepts it, spawns a model keyed by ordeId in weaponAtFloorShow and
 * launches it. PickupWeaponCallBack returns the stored data and removes both the record and the
 * model, while doDelete performs the removal alone. Fight end and scene change destroy the spawned
 * models through listeners added in Start and released in OnDestroy.
 */
using System.Collections.Generic;
namespace Fighting
{
    /// <summary>
    /// 地面武器管理器
    /// </summary>
    public class WeaponAtFloorManager : UnityEngine.MonoBehaviour
    {
        /// <summary>
        ///1.服务器广播抛武器消息地面都能看到
        ///2.拾取武器消息以后，本地必须移除该地上武器（如果地面上存在着）
        ///3.拾取武器消息至拾取人可用  只有在拾取对话框提示确认全部条件都存在后才能拾取
        /// </summary>
        //key ordeid
        private Dictionary<int, UnityEngine.GameObject> weaponAtFloorShow;
        /// <summary>
        /// 地面武器管理器
        /// </summary>
        public Dictionary<int, UnityEngine.GameObject> WeaponAtFloorShow
        {
            // Returns the live dictionary itself, keyed by ordeId, with the spawned model as each
            // value.
            get { return weaponAtFloorShow; }
        }
        //地面武器数据
        public FightDataAtFloor floorWeaponData;

        /// <summary>
        /// throwXDis replaces the size of a live throw's sideways force after totalDis multiplies
        /// the whole force.
        /// </summary>
        public int throwXDis = 10;
        public int totalDis = 3;

        /// <summary>
        /// Both collections are created here, so registering before Awake would fail.
        /// </summary>
        void Awake()
        {
            weaponAtFloorShow = new Dictionary<int, UnityEngine.GameObject>();
            floorWeaponData = new FightDataAtFloor();
        }
        void Start() {
            FightEventManager.Instance.AddListener((byte)EventCode.FIGHT_END, ClearTotalWpon);
            FightEventManager.Instance.AddListener((byte)EventCode.CHANGE_SCENE, ClearTotalWpon);
        }
        void OnDestroy()
        {
            // The listeners released here match those added in Start.
            FightEventManager.Instance.ReleaseListener((byte)EventCode.FIGHT_END, ClearTotalWpon);
            FightEventManager.Instance.ReleaseListener((byte)EventCode.CHANGE_SCENE, ClearTotalWpon);
        }

        //清除武器
        public void ClearTotalWpon(object[] data)
        {
            // Only models are destroyed here; floorWeaponData keeps its records.
            foreach (UnityEngine.GameObject msg in weaponAtFloorShow.Values)
            {
                if (msg != null)
                {
                    UnityEngine.Object.Destroy(msg);
                }
            }
            weaponAtFloorShow.Clear();
        }

        /// <summary>
        /// 注册地上武器
        /// </summary>
        /// <param name="itemData"></param>
        /// <param name="isDead">是否是死亡丢包</param>
        /// <param name="isDestroy">是否删除武器</param>
        public void RegisterGroundWeapon(FightRunData itemData, bool isDead, bool isDestroy = true)
        {
            if (itemData == null) return;

            // A false result from AddWeaponAtFloor stops registration before any model is spawned.
            bool haveitem = floorWeaponData.AddWeaponAtFloor(itemData);
            if (!haveitem) return;

            //无效的声明
            UnityEngine.GameObject obj = GetWponObj(itemData.imageURL, itemData.quality);
            if (obj == null) return;

            //声明成功
            obj.transform.position = itemData.throwPosition + UnityEngine.Vector3.up;
            obj.transform.rotation = itemData.throwRoat;
            obj.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);

            WeaponItem item = obj.GetComponent<WeaponItem>();
            if (item == null)
            {
                item = obj.AddComponent<WeaponItem>();
            }
            // The model's name and WeaponItem.ordeId both carry the id that doDelete and pickup
            // later look up.
            obj.name = itemData.ordeId.ToString();
            item.enabled = true;
            item.ordeId = itemData.ordeId;
            weaponAtFloorShow[itemData.ordeId] = obj;
            //死亡丢包 不再发射
            if (!isDead && itemData.throwForce != UnityEngine.Vector3.zero)
            {
                // Example with totalDis 3 and throwXDis 10: force (0.5, 2, 1) becomes (1.5, 6, 3),
                // then x is forced to 10, giving (10, 6, 3). An x of 0 or below becomes -10. Death
                // drops keep their force as given.
                itemData.throwForce = itemData.throwForce * totalDis;
                if(itemData.throwForce.x > 0)
                {
                    itemData.throwForce.x = throwXDis;
                }
                else
                {
                    itemData.throwForce.x = -throwXDis;
                }
            }
            // The satchel charge is launched upright at double scale with the remind effect. Its
            // ground state and drop position are stored in GameStaticData before event "68" is
            // dispatched.
            if (itemData.equipSoft == NormalEnumClass.WeaponSoft.SatchelCharge)
            {
                item.transform.eulerAngles = UnityEngine.Vector3.zero;
                item.AddForce(itemData.throwForce, true, true);
                obj.transform.localScale = new UnityEngine.Vector3(2f, 2f, 2f);
                ResoucesLoadC4_remind(obj);
                GameStaticData._C4State = EC4State.OnGround;
                GameStaticData.C4GroundPos = itemData.throwPosition;
                FightEventManager.Instance.DispatchEvent("68", new object[] { "blastmode_drop", 1 });
            }
            else
            {
                // In Guide mode the guide step ends and the weapon is kept instead of destroyed.
                if (PhotonTool.lastRoomData.gameMode == "Guide")
                {
                    GuideManager.Inst.RunStepEnd();
                    isDestroy = false;
                }
                item.AddForce(itemData.throwForce, false, isDestroy);
            }
        }

        //通过拾取武器 取得武器数据
        /// <summary>
        /// 返回FightRunData
        /// </summary>
        /// <param name="photonID">photonID</param>
        /// <returns></returns>
        public FightRunData PickupWeaponCallBack(int photonID)
        {
            // Unknown ids return null and leave the models as they are.
            FightRunData result = floorWeaponData.GetWeaponAtFloorData(photonID);//得到武器数据
            if (result == null)
            {
                return null;
            }
            doDelete(photonID);
            return result;
        }
        public void doDelete(int photonID)
        {
            if (floorWeaponData != null)
            {
                floorWeaponData.DeleteWeaponAtFloor(photonID);
            }
            if (weaponAtFloorShow.ContainsKey(photonID))
            {
                UnityEngine.Object.Destroy(weaponAtFloorShow[photonID]);
                weaponAtFloorShow.Remove(photonID);
            }
        }

        /// <summary>
        /// Loads and instantiates the prefab for wponName, then swaps its material for the quality
        /// variant. The prefab is expected to carry FightWponSkin.
        /// </summary>
        public UnityEngine.GameObject GetWponObj(string wponName,int quality)
        {
            UnityEngine.GameObject wponObj = ResroucesLoad(wponName, URL._wpon(wponName, null, false));
            if (wponObj == null) return null;
            FightWponSkin skins = wponObj.GetComponent<FightWponSkin>();
            skins.material = ShaderManager.Inst.GetShaderByMaterailParam(skins.material, URL._wponMaterial(wponName, quality));
            skins.UsedSkinner(skins.material);
            return wponObj;
        }

        UnityEngine.GameObject ResroucesLoad(string wponName, string url)
        {
            // The asset named wponName is loaded first and its result discarded. The instance
            // comes from url, or is null if that load fails.
            AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT, wponName);
            UnityEngine.Object obj = AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT, url);
            return obj != null ? UnityEngine.Object.Instantiate(obj) as UnityEngine.GameObject : null;
        }

        /// <summary>
        /// Both helpers load their prefab from Resources, parent it to root, reset it and set a
        /// fixed local offset. A null root returns null without loading.
        /// </summary>
        public static UnityEngine.GameObject ResoucesLoadC4_remind(UnityEngine.GameObject root)
        {
            if (root != null)
            {
                UnityEngine.GameObject go = UnityEngine.Resources.Load("Prefabs/effect/UI/C4_remind", typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
                go = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(go);
                go.transform.parent = root.transform;
                ExpandTools.Reset(go.transform);
                go.transform.localPosition = new UnityEngine.Vector3(0.09f, 0.04f, -0.11f);
                return go;
            }
            return null;
        }
        public static UnityEngine.GameObject ResoucesLoadC4_pretend_remind(UnityEngine.GameObject root)
        {
            if (root != null)
            {
                UnityEngine.GameObject go = UnityEngine.Resources.Load("Prefabs/effect/UI/C4_pretend_remind", typeof(UnityEngine.GameObject)) as UnityEngine.GameObject;
                go = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(go);
                go.transform.parent = root.transform;
                ExpandTools.Reset(go.transform);
                go.transform.localPosition = new UnityEngine.Vector3(-0.05f, 0.04f, -0.09f);
                return go;
            }
            return null;
        }
    }
}
