/*
 * Keeps one scene-wide set of inspector-assigned materials, indexed by asset name in Awake, and
 * looks up skin materials through a key built from a base name and a quality.
 */
using UnityEngine;
using System.Collections.Generic;

public class AssetPool : MonoBehaviour {
    private static AssetPool mInst;
    public static AssetPool Inst {
        get {
            return mInst;
        }
    }

    public Material[] materials;

    private Dictionary<string, Material> dic = new Dictionary<string, Material>();

    public Material GetSkinMaterial(string name, int quality) {
        // For name "hero" and quality 2 the key is "hero_01_2". A key with no match returns null.
        string path = name + "_01_" + quality;
        if (dic.ContainsKey(path)) {
            return dic[path];
        }
        return null;
    }

    void Awake() {
        mInst = this;
        for (int i = 0; i < materials.Length; i++) {
            // Dictionary.Add throws if two materials share a name.
            dic.Add(materials[i].name, materials[i]);
        }
    }
}
