/*
 * Puts a texture on a UITexture, loaded from Resources by path or through AssetCache by name.
 * Awake loads the serialized path at once. Resources loads are applied after an optional delay
 * through Invoke, while hot loads are applied immediately. texs keeps the last loaded texture and
 * is unloaded when the component is destroyed.
 */
using System;
using UnityEngine;

public class TextureResourceLoad : MonoBehaviour
{
    /// <summary>
    /// Resource path OR HotResource name
    /// </summary>
    public string path;
    public UITexture UITexture;
    public Texture2D texs;

    private float _delay;

    public void Init()
    {
        LoadResource(path);
    }

    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// This function never support hot resource
    /// </summary>
    /// <param name="path"></param>
    /// <param name="delay"></param>
    public bool LoadResource(string path, float delay = 0)
    {
        if (path == string.Empty || string.IsNullOrEmpty(path))
            return false;
        // Returns false without loading when the path is empty or its texture is already shown.
        if (HasLoad(path))
            return false;
        _delay = delay;
        texs = Resources.Load(path) as Texture2D;
        LoadCallback();
        return true;
    }

    /// <summary>
    /// support hot resource
    /// </summary>
    /// <param name="name"></param>
    public bool LoadHotResource(string name)
    {
        bool result = false;
        if(!string.IsNullOrEmpty(name))
        {
            texs = (Texture2D)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, name);
            GetTex(); 
            result = true;
        }
        return result;
    }

    /// <summary>
    /// chech whether resource is load
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public bool HasLoad(string path)
    {
        if (path == string.Empty || string.IsNullOrEmpty(path))
            return false;
        string[] names = path.Split('/');//parser path
        // Only the last path segment is compared with the current texture's name; for example,
        // Textures/Bg/main matches a texture named main.
        if (names == null || names.Length == 0)
            return false;
        if (this.UITexture.mainTexture != null && this.UITexture.mainTexture.name == names[names.Length - 1])
            return true;
        return false;
    }

    public void LoadCallback()
    {
        if (texs == null)
            return;
        // GetTex is invoked by its name as a string, so renaming it breaks delayed loading without
        // a compile error.
        Invoke("GetTex", _delay);
    }

    private void GetTex()
    {
        this.UITexture.mainTexture = texs;
    }

    private void Update ()
    {

    }

    public void ResetTexture()
    {
        this.UITexture.mainTexture = null;
        // Besides clearing the texture, alpha is set to 0 so the widget draws nothing.
        this.UITexture.color = new Color(1, 1, 1, 0);
    }

    private void OnDestroy()
    {
        Resources.UnloadAsset(texs);
    }
}
