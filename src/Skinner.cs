/*
 * Holds a set of renderers and puts one shared material on all of them, destroying that material
 * when the component goes away. The static helpers fill a material's textures from AssetCache,
 * either on a given material or on a new one made from a shader.
 */
using System;
using UnityEngine;

public class Skinner : MonoBehaviour
{
    public Renderer[] skins;

    [NonSerialized]
    public Material material;
    /// <summary>
    /// Every renderer gets the same sharedMaterial, so they all share one instance, which OnDestroy
    /// later destroys.
    /// </summary>
    public virtual void UsedSkinner(Material shareMaterial)
    {
        material = shareMaterial;

        for (int i = 0; i < skins.Length; i++)
        {
            skins[i].sharedMaterial = material;
        }
    }

    public virtual void FilterSkinnerThrow(string wponName)
    {
        for (int i = 0; i < skins.Length; i++)
        {
            // Only the renderer whose GameObject name exactly equals wponName stays active; all
            // others are deactivated.
            skins[i].gameObject.SetActive(skins[i].name == wponName);
        }
    }

    void OnDestroy()
    {
        if (material != null)
        {
            Destroy(material);
        }
    }
    #region SKIN transform methods

    public static Material GetRoleMaterialByName(Material mt, string modet, string shader = "Custom/Diffuse")
    {
        Texture mainTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, modet);
        // Modifies the passed material in place and returns the same object.
        mt.mainTexture = mainTexture;
        return mt;
    }
    public static Material GetRoleMaterialByName(string modet, string shader = "Custom/Diffuse")
    {
        Texture mainTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, modet);
        Material mt = new Material(ShaderManager.Inst.GetMatByShader(shader));//得到移动武器材质
        Debug.Log("GetRoleMaterialByName 1 -> " + mainTexture);

        mt.mainTexture = mainTexture;

        Debug.Log("GetRoleMaterialByName 2 -> " + mt.mainTexture);
        return mt;
    }

    public static Material GetWponMaterialByName(Material mt, string name, int icon, string shader = "Custom/Diffuse")
    {
        // Texture keys are name_icon for the main texture and name_n for the bump map. For
        // example, name "ak" with icon 2 loads "ak_2" and "ak_n".
        Texture mainTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, name + "_" + icon);
        Texture bumbTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, name + "_n");

        mt.mainTexture = mainTexture;
        mt.SetTexture("_BumpMap", bumbTexture);

        return mt;
    }


    public static Material GetWponMaterialByName(string name, int icon, string shader = "Custom/Diffuse")
    {
        Texture mainTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, name + "_" + icon);
        Texture bumbTexture = (Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, name + "_n");
        Material mt = new Material(ShaderManager.Inst.GetMatByShader(shader));

        mt.mainTexture = mainTexture;
        mt.SetTexture("_BumpMap", bumbTexture);

        return mt;
    }
    #endregion
}
