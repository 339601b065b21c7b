/*
 * Holds the two preview characters, the weapon prefab list and the skin materials for the preview
 * tool. Awake sets the static Instance so that RpsManToolCtrl and RpsWponToolCtrl can reach them.
 * Start shows Role_2 first.
 */
using UnityEngine;
using System.Collections.Generic;

using Fighting;

public class RpsManToolMgr : MonoBehaviour
{
    public RpsManToolCtrl Role_1;
    public RpsManToolCtrl Role_2;
    public static RpsManToolMgr Instance;

    public List<FightWponSkin> Wpons;

    public List<Material> WponSkins;

    RpsManToolCtrl _curMan;

    weaponsXToData _weaponsData;

    bool _swap = false;

    string _inputLbl = string.Empty;
    public weaponsXToData WeaponsData
    {
        get
        {
            return _weaponsData;
        }
    }
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        _weaponsData = new weaponsXToData();
        SwapMan(false);
    }
    void Update()
    {
    }

    /// <summary>
    /// true selects Role_1 and false selects Role_2; the chosen role becomes _curMan, the other is
    /// deactivated, and the active one moves to x 0, y 0 and keeps its z.
    /// </summary>
    void SwapMan(bool swap)
    {
        _swap = swap;
        if (_swap)
        {
            _curMan = Role_1;
            Role_1.gameObject.SetActive(true);
            Role_2.gameObject.SetActive(false);
            Role_1.transform.position = new Vector3(0, 0, Role_1.transform.position.z);
        }
        else
        {
            _curMan = Role_2;
            Role_1.gameObject.SetActive(false);
            Role_2.gameObject.SetActive(true);
            Role_2.transform.position = new Vector3(0, 0, Role_2.transform.position.z);
        }
    }

    /// <summary>
    /// Returns the first skin whose name contains wponName, or null if none does.
    /// </summary>
    public Material GetWponSkinMaterial(string wponName)
    {
        foreach(Material mat in WponSkins)
        {
            if (mat.name.Contains(wponName))
                return mat;
        }
        return null;
    }
}
