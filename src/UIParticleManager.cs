/*
 * Sets render queues on a list of renderers, in the editor as well. This happens every frame when
 * update is set, or otherwise once after a frame delay.
 */
using UnityEngine;
[ExecuteInEditMode]
public class UIParticleManager : MonoBehaviour {
    public UIPanel panel;
    public Renderer[] renders;
    public int offset;    
    public bool atSameQ;
    public int startQ;

    public int waitFrame;

    public bool update;
    bool hasSet;
    int t = -1;
    void Update()
    {
        if (update)
        {
            SetQ();
        }
        else if (!hasSet)
        {
            // t starts at -1, so a waitFrame of 0 applies on the first Update and 2 on the third.
            t++;
            if (t == waitFrame)
            {
                SetQ();
                hasSet = true;
            }
        }
    }

    void SetQ()
    {
        for (int i = 0; i < renders.Length; i++)
        {
            Renderer render = renders[i];
            int q = 0;
            // A positive startQ replaces the panel's queue. For example, panel 3000, offset 5 and
            // three renderers give 3005, 3006 and 3007, unless atSameQ keeps all of them at 3005.
            if (startQ > 0)
            {
                q = startQ + offset;
            }
            else
            {
                q = panel.startingRenderQueue + offset;
            }
                
            if (!atSameQ)
            {
                q += i;
            }
            SetRenderQ(render, q);
        }
    }

    void SetRenderQ(Renderer render,int q)
    {
        render.sharedMaterial.renderQueue = q;
    }
}
