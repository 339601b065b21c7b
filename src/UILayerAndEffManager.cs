/*
 * Keeps particle effects layered against an NGUI panel, in the editor too. Each effect's material
 * render queue is set to the panel's starting queue plus offsetBase plus that effect's own order.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UILayerAndEffManager : MonoBehaviour {
    public UIPanel panelBase;
    public int offsetBase;
    public ParticleSystem[] effs;
    public int[] orders;

    public bool update;

    void Start()
    {
        SetRenderQ();
    }

    void Update()
    {
        if (update)
        {
            SetRenderQ();
        }
    }

    private void SetRenderQ()
    {
        if (panelBase != null)
        {
            // For example, 3000 + 10 + an orders[i] of 2 gives 3012; orders needs an entry for
            // every effect.
            int q = panelBase.startingRenderQueue + offsetBase;
            for (int i = 0; i < effs.Length; i++)
            {
                ParticleSystem eff = effs[i];
                SetRenderQ(eff, q + orders[i]);
            }
        }
    }

    void SetRenderQ(ParticleSystem ps, int q)
    {
        
        ps.renderer.sharedMaterial.renderQueue = q;
    }
}
