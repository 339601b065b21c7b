/*
 * Start merges the meshes of every MeshFilter found on this object and its children into one new
 * mesh on this object's MeshFilter, then deactivates the source objects. It then walks
 * objectsToCombine and sorts each submesh into a CombineInstance list per material, matched by
 * material name. The index of a material in materials is the index of its list in
 * combineInstanceArrays.
 */
using UnityEngine;
using System.Collections;

public class Combine : MonoBehaviour {
    public GameObject[] objectsToCombine;

    MeshFilter[] meshFilters;
    ArrayList materials = new ArrayList();
    ArrayList combineInstanceArrays = new ArrayList();

    // Use this for initialization
    void Start () {
		MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
			CombineInstance[] combine = new CombineInstance[meshFilters.Length];
			for (int i=0; i< meshFilters.Length; i ++)
			{
				combine[i].mesh = meshFilters[i].sharedMesh;
				// Multiplying this object's world-to-local matrix by the child's local-to-world
				// matrix puts the child's vertices in this object's local space, so the merged
				// mesh lines up under this transform.
				combine[i].transform = transform.worldToLocalMatrix * meshFilters[i].transform.localToWorldMatrix;
				// Hides the source objects so they are not drawn a second time.
				meshFilters[i].gameObject.active=false;
			}
			// A fresh Mesh is assigned first, so CombineMeshes writes into a new mesh and not into
			// an existing one.
			transform.GetComponent<MeshFilter>().mesh = new Mesh();
			transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
			// GetComponentsInChildren includes this object's own MeshFilter, so the loop above may
			// have deactivated this object; it is turned back on here.
			transform.gameObject.active=true;
		
		foreach (GameObject go in objectsToCombine) {
		    // Unity's bool test on a GameObject is also false for destroyed objects, so those
		    // entries are skipped.
		    if (!go)
		        continue;
		    meshFilters = go.GetComponentsInChildren<MeshFilter>();

		    foreach (MeshFilter meshFilter in meshFilters) {
		        MeshRenderer currentRenderer = meshFilter.GetComponent<MeshRenderer>();
		        if (!currentRenderer)
                    continue;
		        // Requiring one material per submesh keeps sharedMaterials[subMeshIndex] in range
		        // below.
		        if (currentRenderer.materials.Length != meshFilter.sharedMesh.subMeshCount)
		            continue;
		        for (int subMeshIndex = 0; 
		            subMeshIndex < meshFilter.sharedMesh.subMeshCount;
		            subMeshIndex++)
		        {
                    //条件合并-相同材质的网格  找到loop中的位置 || -1 
		            int currentMaterialLoop = Contains(materials, currentRenderer.sharedMaterials[subMeshIndex].name);
		            if (currentMaterialLoop == -1) {
		                //没找到 材质数组加入
		                materials.Add(currentRenderer.sharedMaterials[subMeshIndex]);
		                currentMaterialLoop = materials.Count - 1;
		            }
		            //合并组 追加一个新的列表
                    combineInstanceArrays.Add(new ArrayList());
		            
		            //相同材质的情况下 往的相同材质合并组里 追加信息
		            CombineInstance combineInstance = new CombineInstance();
		            // Unlike the first pass, this transform is in world space.
		            combineInstance.transform = currentRenderer.transform.localToWorldMatrix;
		            combineInstance.subMeshIndex = subMeshIndex;
		            combineInstance.mesh = meshFilter.sharedMesh; 
		            (combineInstanceArrays[currentMaterialLoop] as ArrayList).Add(combineInstance);
		        }
		        
		    }
		    

		}

	}
	
	// Does a list contain the an item?
	int Contains(ArrayList searchList, string searchName) {
        // Returns the index of the first entry whose name matches, or -1; each entry is cast to
        // Material.
        for (int i = 0; i < searchList.Count; i++) {
            if (((Material)searchList[i]).name == searchName) {
                return i;
            }
        }
    	return -1;
	}
}
