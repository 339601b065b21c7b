/*
 * A lazily created singleton GameObject whose children are the pooled objects. SendToPool renames,
 * reparents and deactivates an object; GetFromPool finds a child by that name and reactivates it
 * without detaching it from the pool.
 */
using UnityEngine;
 // 对象池
public class PoolManager : MonoBehaviour
{
	private static PoolManager inst;
	
	public static PoolManager Inst
	{
		get
		{
			if (inst == null)
			{
				GameObject gobj = new GameObject("PoolManager", typeof(PoolManager));
				
				inst = gobj.GetComponent<PoolManager>();
			}
			
			return inst;
		}
	}
	
	public GameObject GetFromPool(string resName)
	{
		GameObject gobj = null;
		
		Transform trans = transform.FindChild(resName);
		
		if (trans != null)
		{
			gobj = trans.gameObject;
		}
		
		// gobj stays null when no child has that name, and null is returned.
		if (gobj != null)
		{
			gobj.SetActive(true);
		}
		
		return gobj;
	}
	
	public void SendToPool(GameObject gobj, string resName)
	{
		if (gobj != null)
		{
			gobj.name = resName;
			
			gobj.transform.parent = transform;
			
			gobj.transform.localPosition = Vector3.zero;
			
			gobj.SetActive(false);
		}
	}
}
