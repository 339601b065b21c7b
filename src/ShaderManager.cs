/*
 * Keeps one template material per known shader, keyed by shader name, and builds configured
 * materials from the material manifest. Templates come from the serialized shader list in Awake
 * and from the manifest's shader names in InitParseShader. GetShaderByMaterailParam copies the
 * template for a record's shader when given no material. It then applies each key's value, loading
 * textures by name through the given AssetUse or else the shared AssetCache. Before
 * InitParseShader loads the manifest, name lookups find no record and the material passes through
 * unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using AssetLoader;

public class ShaderManager : MonoBehaviour
{
	private static ShaderManager mInst;
	public static MaterialManifest mtManifest;
	private Dictionary<string, Material> materials = new Dictionary<string, Material>();
	public List<Shader> shaders = new List<Shader>();
	
	public static ShaderManager Inst
	{
		get
		{
			if (mInst == null)
			{
				// AddComponent runs Awake, which also assigns mInst, so an object named "__Frame"
				// must exist in the scene.
				mInst = GameObject.Find ("__Frame").AddComponent<ShaderManager>();
			}
			
			return mInst;
		}
	}
	
	void Awake ()
	{
		// Name IDs must be registered before any material is configured, because GetNameID reads
		// only that table.
		ShaderParameter.Init ();

		mInst = this;
		
		int iLen = shaders.Count;
		
		for(int i = 0; i < iLen; i++)
		{
			materials.Add (shaders[i].name, new Material (shaders[i]));
		}
	}
	
	public Shader GetShaderByPath(string name)
	{
		int iLen = shaders.Count;
		
		for(int i = 0; i < iLen; i++)
		{
			if (shaders[i].name.Equals (name))
				return shaders[i];
		}
		
		// Shader.Find may return null; only a found shader is cached in the list.
		Shader rule = Shader.Find (name);
		
		if (rule != null)
			shaders.Add (rule);
		
		return rule;
	}
	
	public Material GetMatByShader(string name)
	{
		if(materials.ContainsKey(name))
			return materials[name];
		else
		{
			// On a miss the found shader joins the list, but the new material is not stored, so
			// every miss builds a fresh one.
			Shader found = Shader.Find(name);
			if (found == null)
				return null;
			shaders.Add(found);
			
			Material m = new Material(found);
			
			return m;
		}
	}
	
	public Material GetShaderByMaterailParam(Material mt, string materialName)
	{
		return GetShaderByMaterailParam (mt, GetMaterialPropertyByName (materialName), null);
	}
	
	public Material GetShaderByMaterailParam(Material mt, string materialName, AssetUse use)
	{
		return GetShaderByMaterailParam (mt, GetMaterialPropertyByName (materialName), use);
	}
	
	public Material GetShaderByMaterailParam(Material mt, MaterialManifest.MaterialProperty param, AssetUse use)
	{
		if (param == null)
			return mt;
		
		if (mt == null)
		{
			// Wrapping the template in new Material gives the caller its own copy, so later
			// settings leave the cached template untouched.
			mt = new Material (GetMatByShader (param.shader));
			mt.name = param.name;
		}
		
		int len = param.keys.Length;
		
		for(int i = 0; i < len; i++)
		{
			string ky = param.keys [i];
			
			// A _Cube key is always loaded as a Cubemap whatever its recorded type;
			// ParseMaterialParameter records it as a Texture.
			if (ky == "_Cube")
			{
				Cubemap cube = ((use == null) ? AssetCache.Inst.LoadAsset (AssetType.MATERIAL, param.property [i].val) : use.LoadAsset (AssetType.MATERIAL, param.property [i].val)) as Cubemap;
				
				mt.SetTexture (ShaderParameter.GetNameID (ky), cube);
			}
			else
			{
				MaterialManifest.ValType vt = param.property [i].type;
				switch (vt)
				{
					case MaterialManifest.ValType.Texture:
						mt.SetTexture (ShaderParameter.GetNameID (ky), ((use == null) ? AssetCache.Inst.LoadAsset (AssetType.MATERIAL, param.property [i].val) : use.LoadAsset (AssetType.MATERIAL, param.property [i].val)) as Texture);
						break;
					case MaterialManifest.ValType.Float:
						mt.SetFloat (ShaderParameter.GetNameID (ky), param.property [i].arr [0]);
						break;
					case MaterialManifest.ValType.Color:
						mt.SetColor (ShaderParameter.GetNameID (ky), param.property [i].color);
						break;
					case MaterialManifest.ValType.Vector4:
						mt.SetVector (ShaderParameter.GetNameID (ky), param.property [i].vector4);
						break;
				}
			}
		}
		
		return mt;
	}
	
	public void InitParseShader ()
	{
		mtManifest = AssetCache.Inst.LoadAsset (AssetType.SCRIPT, "materialmanifest") as MaterialManifest;
		
		mtManifest.ParseToDic ();
		
		int len = mtManifest.shaders.Length;
		
		List<Shader> hisShaders = new List<Shader> ();
		
		for(int i = 0; i < len; i++)
		{
			// Shaders that already have a template are skipped; names Shader.Find cannot resolve
			// are logged and left out.
			if(!materials.ContainsKey (mtManifest.shaders [i]))
			{
				Shader itemShader = Shader.Find (mtManifest.shaders [i]);
				
                if(itemShader != null)
				    hisShaders.Add (itemShader);
                else
                    Debug.LogError("Error : Not Found [" + mtManifest.shaders[i] + "] Shader");
			}
		}
		
		len = hisShaders.Count;
		
		for(int i = 0; i < len; i++)
		{
            if (hisShaders[i] != null)
    			materials.Add (hisShaders[i].name, new Material (hisShaders[i]));
		}
		
		shaders.AddRange (hisShaders);
	}
	
	private MaterialManifest.MaterialProperty GetMaterialPropertyByName(string name)
	{
		if (mtManifest == null)
			return null;
		
		return mtManifest.GetMaterialProperty (name);
	}
}
