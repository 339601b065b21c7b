/*
 * Gets a material keyed roleName_name from ShaderManager and assigns it as the shared material of
 * the attached SkinnedMeshRenderer; OnDestroy destroys that material.
 */
using UnityEngine;
/// <summary>
/// 模型部件MonoBehavior
/// </summary>
public class ModelPartBase : MonoBehaviour
{
    protected SkinnedMeshRenderer _render;
    protected string _name = "glasses";
    protected string _roleName = string.Empty;
    Material mt;

    void OnDestroy()
    {
        if (mt != null)
        {
            Destroy(mt);
        }
    }

    public virtual void Init(string roleName)
    {
        _roleName = roleName;
        // Example: role "hero" with the default part name gives the key "hero_glasses".
        mt = ShaderManager.Inst.GetShaderByMaterailParam(mt, string.Format("{0}_{1}", _roleName, _name));

        _render = GetComponent<SkinnedMeshRenderer>();

        if (_render!=null)
        {
            _render.sharedMaterial = mt;
        }
        else
        {
            Debug.LogError("没有找到" + _name + "的meshrenderer");
        }
    }
}
