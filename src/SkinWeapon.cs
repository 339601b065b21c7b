/*
 * Switches weapon renderers to one of the skin materials assigned to skinMaterial, picking it by a
 * name built from an image key and a quality level. Awake indexes skinMaterial by material name,
 * and each ChangeMaterial overload builds the name, looks it up and assigns the match as the
 * shared material of the given renderers. A name with no match leaves the renderers unchanged. The
 * array overloads build the index themselves when it is still null, such as when they are called
 * before Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinWeapon : Photon.MonoBehaviour
{
    public Material[] skinMaterial;

    /// <summary>
    /// Maps each material name to its index in skinMaterial; null slots are skipped, and if two
    /// materials share a name the later index wins.
    /// </summary>
    public Dictionary<string, int> materialList;

	private void Awake ()
	{
	    this.materialList = new Dictionary<string, int>();
	    if (this.skinMaterial != null)
	    {
	        for (var i = 0; i < this.skinMaterial.Length; i++)
	        {
	            if (this.skinMaterial[i] != null)
	            {
	                this.materialList[this.skinMaterial[i].name] = i;
	            }
	        }
	    }
	}

    public void ChangeMaterial(MeshRenderer changeTarget, string imageUrl, bool isHighQuickly, int quality)
    {
        // Unlike the array overloads, this one does not build the index and does nothing before
        // Awake has run.
        if (this.materialList == null)
        {
            return;
        }
        // The suffix is quality minus one: imageUrl "ak" with quality 3 gives "ak_01_2", or
        // "ak_gao_01_2" when isHighQuickly is set.
        string mname = imageUrl + "_01_" + (quality - 1);
        if (isHighQuickly)
        {
            mname = imageUrl + "_gao_01_" + (quality - 1);
        }
        if (this.materialList.ContainsKey(mname))
        {
            changeTarget.sharedMaterial = this.skinMaterial[this.materialList[mname]];
        }
    }

    public void ChangeMaterial(MeshRenderer[] changeTarget, string imageUrl, bool isHighQuickly, int quality)
    {
        if (this.materialList == null)
        {
            this.materialList = new Dictionary<string, int>();
            if (this.skinMaterial != null)
            {
                for (var i = 0; i < this.skinMaterial.Length; i++)
                {
                    if (this.skinMaterial[i] != null)
                    {
                        this.materialList[this.skinMaterial[i].name] = i;
                    }
                }
            }
        }  
        if (this.materialList == null)
        {
            return;
        }
        string mname = imageUrl + "_01_" + (quality - 1);
        if (isHighQuickly)
        {
            mname = imageUrl + "_gao_01_" + (quality - 1);
        }
        if (this.materialList.ContainsKey(mname))
        {
            if (this.skinMaterial[this.materialList[mname]] == null)
            {
                return;
            }
            for (var i = 0; i < changeTarget.Length; i++)
            {
                changeTarget[i].sharedMaterial = this.skinMaterial[this.materialList[mname]];
            }
        }
    }

    public void ChangeMaterial(SkinnedMeshRenderer[] changeTarget, string imageUrl, bool isHighQuickly, int quality)
    {
        if (this.materialList == null)
        {
            this.materialList = new Dictionary<string, int>();
            if (this.skinMaterial != null)
            {
                for (var i = 0; i < this.skinMaterial.Length; i++)
                {
                    if (this.skinMaterial[i] != null)
                    {
                        this.materialList[this.skinMaterial[i].name] = i;
                    }
                }
            }
        }
        if (this.materialList == null)
        {
            return;
        }
        string mname = imageUrl + "_01_" + (quality - 1);
        if (isHighQuickly)
        {
            mname = imageUrl + "_gao_01_" + (quality - 1);
        }
        if (this.materialList.ContainsKey(mname))
        {
            for (var i = 0; i < changeTarget.Length; i++)
            {
                changeTarget[i].sharedMaterial = this.skinMaterial[this.materialList[mname]];
            }
        }
    }

}
