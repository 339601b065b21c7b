/*
 * Scales the start size and start speed of child particle systems by one factor. Each system's
 * original values are kept as a baseline, so repeated scaling never compounds. Start builds the
 * baseline list when it is missing and applies scaleTransform's x scale when it is positive.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticaleSystemScaleSimple : MonoBehaviour
{
	public float Scale
	{
		get
		{
			return _Scale;
		}
	}

	private float _Scale;

	[System.Serializable]
	public class ParticaleSystemScale
	{
		public ParticleSystem ps;
		public float size;
		public float speed;
	}

	public ParticaleSystemScale[] pss;
	public Transform               scaleTransform;

	// Use this for initialization
	void Start()
	{
		if (pss == null)
		{
			Fetch();
		}

		if(scaleTransform != null)
		{
			_Scale = scaleTransform.localScale.x;
		}

		// A scale of 0, which is what remains when scaleTransform is unset, leaves the particle
		// systems untouched.
		if(_Scale > 0)
		{
			SetParticleScale(_Scale);
		}
	}

	public void SetParticleScale(float scale)
	{
		_Scale = scale;
		if (pss != null)
		{
			int count  = pss.Length;
			for (int i = 0; i < count; i++)
			{
				ParticaleSystemScale pss1 = pss[i];
				if (pss1 != null && pss1.ps != null)
				{
					// Multiplies the stored baseline, not the current value: baseline size 2 with
					// scale 0.5 gives 1 on every call.
					pss1.ps.startSize  = pss1.size * scale;
					pss1.ps.startSpeed = pss1.speed * scale;
				}
			}
		}
	}

	[ContextMenu("Fetch")]
	void Fetch()
	{
		ParticleSystem[] psarr = GetComponentsInChildren<ParticleSystem>();
		int              parrC = psarr.Length;
		pss = new ParticaleSystemScale[parrC];
		for (int i = 0; i < parrC; i++)
		{
			pss[i]       = new ParticaleSystemScale();
			pss[i].ps    = psarr[i];
			pss[i].size  = psarr[i].startSize;
			pss[i].speed = psarr[i].startSpeed;
		}

		UnityEngine.Debug.Log(pss.GetType());
	}
}
