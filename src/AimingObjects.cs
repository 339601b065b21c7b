/*
 * Keeps a static registry of aimable characters, which AutomaticAiming scans every 0.05 s for
 * targets. Instances join the registry in Awake and leave it in OnDestroy. isEnable tracks the
 * enabled state. The aim points come from targets, an array the editor menu fills with bones
 * matched by exact name.
 */
using UnityEngine;

public class AimingObjects : MonoBehaviour {

	private PhotonView mview;
	[System.NonSerialized]
	public bool isEnable;
	public PhotonView view{
		get{
			if( mview == null){
				// The lookup is on the hierarchy root, and it repeats on each access while no
				// PhotonView is found there.
				mview = transform.root.GetComponent<PhotonView>();
			}
			return mview;
		}
	}
	public int OwnerId{
		get{
			// A set value of 0 or more takes priority; otherwise the root PhotonView's ownerId is
			// used, or -1 without one. Example: unset with view.ownerId 3 gives 3, and after
			// OwnerId = 5 it gives 5.
			return mOwnerId > -1 ? mOwnerId:view == null ? -1 : view.ownerId;
		}
		set{
			mOwnerId = value;
		}
	}
	private int mOwnerId = -1;
	public Transform[] targets;
	public Transform[] Targets{ get{return targets;} }
	public static System.Collections.Generic.List<AimingObjects> nodeLst = new System.Collections.Generic.List<AimingObjects>();
	public void Awake()
	{
		nodeLst.Add(this);
	}
	public void OnEnable()
	{
		this.isEnable = true;
	}
	public void OnDisable()
	{
		this.isEnable = false;
	}
	public void OnDestroy()
	{
		nodeLst.Remove(this);
	}

	[ContextMenu("FetchNode")]
	private void FetchNode(){
		System.Collections.Generic.List<Transform> tmpTargets = new System.Collections.Generic.List<Transform>();
		// The true argument also collects inactive children, so bones under disabled objects are
		// kept.
		Transform[] renders = this.GetComponentsInChildren<Transform>(true);
		for(int i = 0;i < renders.Length;++i){
			if(renders[i].name.Equals("Bip001 Pelvis")||renders[i].name.Equals("Bip001 Spine2")||renders[i].name.Equals("Bip001 L Calf")||renders[i].name.Equals("Bip001 R Calf")||renders[i].name.Equals("Bip01 Pelvis")||renders[i].name.Equals("Bip01 Spine2")||renders[i].name.Equals("Bip01 L Calf")||renders[i].name.Equals("Bip01 R Calf")){
				tmpTargets.Add(renders[i]);
			}
		}
		targets = tmpTargets.ToArray();
	}
}
