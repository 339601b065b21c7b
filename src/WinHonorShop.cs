/*
 * Shop window that tracks the goods type and weapon subtype chosen through the type-click
 * broadcast, which it listens for only while enabled. OnTypeClick maps each shop class to a store
 * type and, for weapons, a subtype; both fields are written only there.
 */
using UnityEngine;
using Broadcast;

public class WinHonorShop : BaseWin
{
    private StoreType _curGoodsType;
    private SubWeaponType _curWponType;

    /// <summary>
    /// Never assigned in this class, so it keeps its default of 0.
    /// </summary>
    private int SUB_TYPE_TOTAL;

    public WinHonorShop()
        : base()
    { }

    private void Start()
    {
    }

    private void Update()
    {

    }

    private void OnEnable()
    {        
        BroadcastMsg.Instance.AddListener<int>(ShopMsg.TypeClick.ToString(), OnTypeClick);
    }

    private void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener<int>(ShopMsg.TypeClick.ToString(), OnTypeClick);
    }

    private void OnTypeClick(int classType)
    {
        // Gun maps to Equip_Type with Pistol, and AllWpn to Equip_Type with None. Fashion and
        // BodyArmor set Armor_Type but leave the weapon subtype unchanged. Award and unknown
        // values change nothing.
        switch (classType)
        {
            case (int)ShopClass.AllWpn: //total weapon
                _curGoodsType = StoreType.Equip_Type;
                _curWponType = SubWeaponType.None;                
                break;

            case (int)ShopClass.Gun: //gun
                _curGoodsType = StoreType.Equip_Type;
                _curWponType = SubWeaponType.Pistol;                
                break;
            case (int)ShopClass.Melee: //melee
                _curGoodsType = StoreType.Equip_Type;
                _curWponType = SubWeaponType.Melee;                
                break;
            case (int)ShopClass.Award:   //Head Top
                break;
            case (int)ShopClass.Fashion: //Body
                _curGoodsType = StoreType.Armor_Type;                
                break;
            case (int)ShopClass.BodyArmor: //Body Armor
                _curGoodsType = StoreType.Armor_Type;                
                break;
        }
    }
}
