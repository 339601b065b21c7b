/*
 * A singleton object created on first access, 200 units below the origin, that reparents
 * transforms under itself at zero local offset.
 */
using UnityEngine;

public class ThirdPool : MonoBehaviour
{
	private static ThirdPool mInst;

	public static ThirdPool Inst
	{
		get
		{
			if (mInst == null)
			{
				mInst = new GameObject("__ThirdPool") { transform = { position = Vector3.up * -200 } }.AddComponent<ThirdPool>();
			}
			return mInst;
		}
	}

	public Transform self;

	void Awake()
	{
		// Awake runs during AddComponent, so self is set before Inst returns.
		self = transform;
	}

	public void ParentToPool(GameObject target)
	{
	}

	/// <summary>
	/// 加入池中的目标会随池的移动而移动【可直接运用当前camera相对池的坐标关系算出目标的绝对坐标】
	/// </summary>
	/// <param name="target"></param>
	public void ParentToPool(Transform target)
	{
		if (target != null)
		{
			target.parent = self;
			target.localPosition = Vector3.zero;
		}
	}
}
