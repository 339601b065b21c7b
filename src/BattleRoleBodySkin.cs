/*
 * When configSkin is called, puts the given team's material into one chosen slot of each listed
 * SkinnedMeshRenderer; each entry names the renderer, the slot index, and a material array indexed
 * by team.
 */
using UnityEngine;

//1.2.4新规则 SkinMesh形式
//给人物的皮肤贴图替换器
//1:需要一个MaterialArray
//2:攻击方和防守方结果不一样
//3:要在挂这个脚本前 Start中 给值
public class BattleRoleBodySkin : MonoBehaviour
{
    [System.Serializable]
    public class SkinnedMaterialReplace
    {
        public SkinnedMeshRenderer skinnedTarget;
        public int replaceTargetMaterialIndex;
        public Material[] teamMaterial;
    }
    public SkinnedMaterialReplace[] materialReplaces;
    [HideInInspector]
    public int teamIndex;//0 is attack , 1 is defend , others be rarely used

    /// <summary>
    /// A negative index is stored and nothing changes; an index past an entry's teamMaterial array
    /// skips only that entry.
    /// </summary>
    public void configSkin(int vTeamIndex)
    {
        teamIndex = vTeamIndex;
        if (teamIndex<0)
        {
            return;
        }
        if (materialReplaces.Length >0) {
            for (int i = 0; i < materialReplaces.Length; i++)
            {
                replaceOneMaterial(materialReplaces[i]);
            }
        }
    }

    void replaceOneMaterial(SkinnedMaterialReplace vOneReplace)
    {
        if (vOneReplace.skinnedTarget)
        {
            if (teamIndex >= vOneReplace.teamMaterial.Length)
            {
                return;
            }
            // The materials property returns an array, so the slot is edited in that array and the
            // whole array is assigned back to apply the change.
            var mats = vOneReplace.skinnedTarget.materials;
            int theArrayLen = mats.Length;
            if (theArrayLen > 0)
            {
                mats[vOneReplace.replaceTargetMaterialIndex] = vOneReplace.teamMaterial[teamIndex];
                vOneReplace.skinnedTarget.materials = mats;
            }
        }
    }
}
