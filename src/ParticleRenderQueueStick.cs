/*
 * Every frame, sets the shared material of each renderer under this object, inactive ones
 * included, to render queue 3099. ExecuteInEditMode makes this also run in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleRenderQueueStick : MonoBehaviour
{
    /// <summary>
    /// 特效的缩放尺寸
    /// </summary>
    public float particleScale = 1f;
    private float prevScale;

    int renderQuene = 3099;

    Renderer[] _renderList;
    private void Start()
    {
        _renderList = transform.GetComponentsInChildren<UnityEngine.Renderer>(true);
        prevScale = particleScale;

    }
    void Update()
    {
        for (int i = 0; i < _renderList.Length; i++)
        {
            if (_renderList[i] != null)
            {
                Change(_renderList[i]);
            }
        }
    }
    private void Change(Renderer renderer)
    {
        if (renderer != null && renderer.sharedMaterial != null )
        {
            // Changing sharedMaterial affects every renderer using that material, not just this
            // one.
            renderer.sharedMaterial.renderQueue = renderQuene;
        }
    }
}
