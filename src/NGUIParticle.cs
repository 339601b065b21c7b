/*
 * Plays particle systems inside an NGUI panel, setting each one's material render queue and
 * sorting order from the panel so the particles draw in line with its widgets.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// OnEnable, and so Play, also runs in the editor.
/// </summary>
[ExecuteInEditMode]
public class NGUIParticle : BaseEffect
{
    int renderQ;
    public ParticleSystem[] particle;
    public UIPanel panel;
    public bool isEnable;
    public int depth = 1;

	//等待的影响播放的frame数
	public int waitNum = 2;

    void OnEnable()
    {
        if (isEnable) Play();
    }

	/// <summary>
	/// 播放启动时候，调用等待帧，等待rendeQuieue生效
	/// </summary>
	public override void Play()
	{
		StartCoroutine (waitPlay());
	}

	IEnumerator waitPlay()
	{
		for(int i = 0 ;i < waitNum ;i++)
			yield return new WaitForFixedUpdate ();

		// Without a panel the queue stays at 3000; with one it is the panel's starting queue plus
		// depth, e.g. 3000 + 1 = 3001.
		renderQ = 3000;
		if (panel != null)
		{
			renderQ = panel == null ? 3010 : panel.startingRenderQueue + depth;
		}
		if (particle != null)
		{
			int num = particle.Length;
			for (int i = 0; i < num; ++i)
			{
				if (particle[i] != null)
				{
					// Each system is stopped before its settings change and played again
					// afterwards.
					particle[i].Stop();
					if (particle[i].renderer != null)
					{
						if (particle[i].renderer.sharedMaterial != null)
							particle[i].renderer.sharedMaterial.renderQueue = renderQ;

						if (panel != null)
							particle[i].renderer.sortingOrder = panel.sortingOrder;
					}
					particle[i].Play();
				}
			}
		}
	}

    /// <summary>
    /// Stops every non-null system without touching render queues.
    /// </summary>
    public override void Stop()
    {
        if (particle != null)
        {
            int num = particle.Length;
            for (int i = 0; i < num; ++i)
            {
                if (particle[i] != null)
                {
                    particle[i].Stop();
                }
            }
        }
    }
}
