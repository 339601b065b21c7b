/*
 * Drives one character in a weapon preview tool. Awake finds the child bone named
 * "Bone001_v_r_weapon" that weapons attach to, and UseWeapon swaps in a weapon instance from
 * RpsManToolMgr.Wpons and sets the weapon type. Fire and Reload change the upper-body state in
 * _data, PlayAnimation copies _data into five integer Animator parameters, and a delayed ResetIdle
 * returns the state to Idle. RpsManToolMgr.Instance must be set before UseWeapon runs.
 */
using UnityEngine;

using Fighting;

public class RpsManToolCtrl : MonoBehaviour 
{
    Transform _manTrans;
    Animator _animator;
    Transform _weaponBone;

    float _curAnimTime = 0;

    RpsWponToolCtrl _oldWpon;

    public Transform WeaponBone
    {
        get
        {
            return _weaponBone;
        }
    }

    NewAnimBlend.AnimDataThirdBlend _data = new NewAnimBlend.AnimDataThirdBlend();
    void Awake()
    {
        _manTrans = GetComponent<Transform>();
        _animator = GetComponent<Animator>();
        Transform[] trans = GetComponentsInChildren<Transform>();
        // If several children share the bone name, the last one in hierarchy order wins; if none
        // has it, WeaponBone stays null.
        foreach (Transform bone in trans)
        {
            if (bone.name == "Bone001_v_r_weapon")
                _weaponBone = bone;
        }
    }

    void Start()
    {
        // Start runs after Awake, so _manTrans is already set when Reset reads it.
        Reset();
    }
    void Update()
    {

    }

    /// <summary>
    /// Destroys the previous weapon first, then instantiates the first prefab whose name contains
    /// the weapon's imageURL; RpsWponToolCtrl.Init parents that instance to WeaponBone and applies
    /// its skin.
    /// </summary>
    public void UseWeapon(weaponsdata wpondata)
    {
        if (_oldWpon != null)
            Destroy(_oldWpon.gameObject);

        foreach (FightWponSkin obj in RpsManToolMgr.Instance.Wpons)
        {
            if (obj.name.Contains(wpondata.baseData.imageURL))
            {
                GameObject go = (GameObject)Instantiate(obj.gameObject);
                RpsWponToolCtrl wponCtrl = go.AddComponent<RpsWponToolCtrl>();
                wponCtrl.Init(this, wpondata);
                _oldWpon = wponCtrl;
                break;
            }
        }

        // Common.GetFightWeaponType maps the weapon class and subclass to a weapon type, which
        // passes through a byte to become an EWeaponsType.
        _data.weaponType = (NewAnimBlend.EWeaponsType)(byte)Common.GetFightWeaponType((WeaponType)wpondata.baseData.classType, wpondata.baseData.subclass);
        _data.upperState = NewAnimBlend.EUpperState.Idle;
        PlayAnimation();
    }
    public void Fire()
    {
        _data.upperState = NewAnimBlend.EUpperState.Fire;
        PlayAnimation();
        // Invoke finds the method by its name, so renaming ResetIdle breaks this call; earlier
        // pending calls are not cancelled, and each one still sets Idle when its delay ends.
        Invoke("ResetIdle", 0.5f);
    }

    public void Reload()
    {
        _data.upperState = NewAnimBlend.EUpperState.Reload;
        PlayAnimation();
        Invoke("ResetIdle", 2);
    }

    public void PlayAnimation()
    {
        // These names must match integer parameters in the Animator controller; each enum is
        // passed as its byte value.
        _animator.SetInteger("StandType", (byte)_data.standType);
        _animator.SetInteger("WalkType", (byte)_data.walkType);
        _animator.SetInteger("UpperState", (byte)_data.upperState);
        _animator.SetInteger("WeaponsType", (byte)_data.weaponType);
        _animator.SetInteger("DirType", (byte)_data.dir);
    }

    public void ResetIdle()
    {
        _data.upperState = NewAnimBlend.EUpperState.Idle;
        PlayAnimation();
    }

    public void Reset()
    {
        // Reset leaves upperState and weaponType unchanged and does not call PlayAnimation.
        _data.postion = _manTrans.position;
        _data.lookAt = _manTrans.localEulerAngles;
        _data.isWalk = false;
        _data.walkType = NewAnimBlend.EWalkType.Idle;
        _data.standType = NewAnimBlend.EStandType.Stand;
        _data.dir = NewAnimBlend.EDir.Forward;
    }
}
