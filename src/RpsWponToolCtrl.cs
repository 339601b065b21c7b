/*
 * Attached to a spawned weapon; Init parents the weapon to the owner's WeaponBone with zero local
 * offset and rotation, then gives every MeshRenderer below it, inactive ones included, the skin
 * RpsManToolMgr finds for the weapon's imageURL.
 */
using UnityEngine;

public class RpsWponToolCtrl : MonoBehaviour 
{
    RpsManToolCtrl _manCtrl;
    weaponsdata _wponData;
    MeshRenderer[] renders;
	
    public void Init(RpsManToolCtrl manCtrl, weaponsdata wponData)
    {
        _manCtrl = manCtrl;
        _wponData = wponData;
        renders = GetComponentsInChildren<MeshRenderer>(true);
        SetPosition();
        InitSkin();
    }

    public void SetPosition()
    {
        transform.parent = _manCtrl.WeaponBone;
        transform.localPosition = new Vector3(0, 0, 0);
        transform.localRotation = Quaternion.identity;
    }

    public void InitSkin()
    {
        for (int i = 0; i < renders.Length; i++)
        {
            renders[i].material = RpsManToolMgr.Instance.GetWponSkinMaterial(_wponData.baseData.imageURL);
        }
    }
    void Start()
    {
    }

    void Update()
    {
    }
}
