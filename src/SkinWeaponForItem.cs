/*
 * Applies a skin material to an item's weapon renderers from a DataItemBase record. Init first
 * takes a material from the SkinWeapon on the same object, then replaces it on every renderer with
 * one loaded from Resources under a name built from the record's icon, and moves the mesh
 * renderers onto the UI layer.
 */
using UnityEngine;

public class SkinWeaponForItem : Photon.MonoBehaviour
{
    public bool isHightQuality=false;
    public MeshRenderer[] weaponMaterial;
    public SkinnedMeshRenderer[] weaponMaterialSkin;
    private string _weaponName;
    private DataItemBase _data;

    public void Init(DataItemBase data)
    {
        _data = data;
        _weaponName = _data.imageURL;
        string mname = _weaponName + "_01_" + (_data.quality - 1);
        SkinWeapon t_skinWeapon = gameObject.GetComponent<SkinWeapon>();
        // Throws if no SkinWeapon is attached or its index lacks this name, so SkinWeapon.Awake
        // must already have run.
        Material material = t_skinWeapon.skinMaterial[t_skinWeapon.materialList[mname]];
        for (int i = 0; i < weaponMaterial.Length; i++)
        {
            weaponMaterial[i].sharedMaterial = material;
        }
        for (int i = 0; i < weaponMaterialSkin.Length; i++)
        {
            weaponMaterialSkin[i].sharedMaterial = material;
        }
        foreach (MeshRenderer render in weaponMaterial)
        {
            render.gameObject.layer = LayerMask.NameToLayer("UI");
            // icon must parse as an integer: imageURL "m4" with icon "2" loads
            // "Prefabs/Material/m4_01_1".
            Material loadedMaterial = Resources.Load("Prefabs/Material/" + _data.imageURL + "_01_" + (int.Parse(_data.icon) - 1)) as Material;
            render.sharedMaterial = loadedMaterial;
        }
        foreach (SkinnedMeshRenderer render in weaponMaterialSkin)
        {
            Material loadedMaterial = Resources.Load("Prefabs/Material/" + _data.imageURL + "_01_" + (int.Parse(_data.icon) - 1)) as Material;
            render.sharedMaterial = loadedMaterial;
        }
    }

}
