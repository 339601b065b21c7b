/*
 * Returns the object to the pool after lifeTime seconds.
 */
using UnityEngine;

/// <summary>
/// 对自动销毁的物体进行回收
/// </summary>
public class WaitDestroyPool : MonoBehaviour
{
	private float time = 0;
	public float lifeTime = 1f;

	void OnEnable()
	{
		// Reset on each reuse so a pooled object gets its full lifeTime again.
		time = 0;
	}

	void Update()
	{
		time += Time.deltaTime;
		if (time > lifeTime)
		{
			Pool.Inst.Destroygo(gameObject);
		}
	}
}
