// The project's state of the player in a battle: hp, gold, item gains, whether firing and moving are allowed, and the camera that follows another player after death.
using UnityEngine;

public class BattleFightManager
{
    private static BattleFightManager _inst;

    public static BattleFightManager Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new BattleFightManager();
            }
            return _inst;
        }
    }

    public int curHp;
    public int curGold;
    public bool isCanFire = true;
    public bool isCanMove = true;
    public bool isOnSetFightUI = false;
    public FightData.DataFightItemGain FightItemTool = new FightData.DataFightItemGain();

    private Transform _playerDieCamera;

    /// <summary>
    /// The camera shown after the player died, looking at the player being watched; made on first use.
    /// </summary>
    public Transform PlayerDieCamera
    {
        get
        {
            if (_playerDieCamera == null)
            {
                GameObject go = new GameObject("PlayerDieCamera");
                go.AddComponent<Camera>();
                go.SetActive(false);
                _playerDieCamera = go.transform;
            }
            return _playerDieCamera;
        }
    }

    /// <summary>
    /// Puts the death camera on parent (at its origin, looking along it) and shows it.
    /// </summary>
    public void OnShowCameraWithParent(Transform parent)
    {
        Transform cam = PlayerDieCamera;
        cam.parent = parent;
        cam.localPosition = Vector3.zero;
        cam.localRotation = Quaternion.identity;
        cam.gameObject.SetActive(parent != null);
    }

    /// <summary>
    /// End of the battle: the death camera goes and the next battle starts from a fresh state.
    /// </summary>
    public void dispose()
    {
        if (_playerDieCamera != null)
        {
            Object.Destroy(_playerDieCamera.gameObject);
            _playerDieCamera = null;
        }
        if (_inst == this)
        {
            _inst = null;
        }
    }
}
