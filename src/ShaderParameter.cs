/*
 * Caches Shader.PropertyToID results for a fixed set of property names and extracts a material's
 * current values for those names into manifest-style records. Init fills the ID table; GetNameID
 * reads it and throws KeyNotFoundException for any name Init did not register, such as a manifest
 * key outside this set. ParseMaterialParameter is the inverse of ShaderManager applying a record.
 * It appends matching key and value entries to two parallel lists that can become a record's keys
 * and property arrays.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShaderParameter
{
	public static int GetNameID(string name)
	{
		return nameIDs [name];
	}
	
	public const string _Color = "_Color";
	public const string _SpecColor = "_SpecColor";
	public const string _ReflectColor = "_ReflectColor";
	public const string _MainTex = "_MainTex";
	public const string _BlendTex = "_BlendTex";
	public const string _Alpha = "_Alpha";
	public const string _BumpMap = "_BumpMap";
	public const string _MaskTex = "_MaskTex";
	public const string _Shininess = "_Shininess";
	public const string _Cube = "_Cube";
	public const string _ParallaxMap = "_ParallaxMap";
	public const string _Intensity = "_Intensity";
	public const string _OnOff = "_OnOff";
    private static Dictionary<string, int> nameIDs = new Dictionary<string, int>();
	
	/// <summary>
	/// Init uses Dictionary.Add, so calling it twice throws on the first repeated name.
	/// </summary>
	public static void Init()
	{
		nameIDs.Add (_Color, Shader.PropertyToID (_Color));
		nameIDs.Add (_SpecColor, Shader.PropertyToID (_SpecColor));
		nameIDs.Add (_ReflectColor, Shader.PropertyToID (_ReflectColor));
		nameIDs.Add (_MainTex, Shader.PropertyToID (_MainTex));
		nameIDs.Add (_BumpMap, Shader.PropertyToID (_BumpMap));
		nameIDs.Add (_MaskTex, Shader.PropertyToID (_MaskTex));
		nameIDs.Add (_Shininess, Shader.PropertyToID (_Shininess));
		nameIDs.Add (_Cube, Shader.PropertyToID (_Cube));
		nameIDs.Add (_ParallaxMap, Shader.PropertyToID (_ParallaxMap));
		nameIDs.Add (_Intensity, Shader.PropertyToID (_Intensity));
		nameIDs.Add (_BlendTex, Shader.PropertyToID (_BlendTex));
		nameIDs.Add (_OnOff, Shader.PropertyToID (_OnOff));
		nameIDs.Add (_Alpha, Shader.PropertyToID (_Alpha));
	}
	
	/// <summary>
	/// The call order fixes the order of entries in both lists; only properties the material's
	/// shader has are recorded.
	/// </summary>
	public static void ParseMaterialParameter(Material mt, List<string> key, List<MaterialManifest.Property> val)
	{
		CheckTexture (mt, _MainTex, key, val);
		CheckTexture (mt, _BumpMap, key, val);
		CheckTexture (mt, _MaskTex, key, val);
		CheckTexture (mt, _ParallaxMap, key, val);
		// _Cube is stored as a Texture by name; on reload ShaderManager treats the _Cube key
		// specially and loads it as a Cubemap.
		CheckTexture (mt, _Cube, key, val);
		CheckTexture (mt, _BlendTex, key, val);
		CheckFloat (mt, _Shininess, key, val);
		CheckFloat (mt, _Intensity, key, val);
		
		CheckColor (mt, _Color, key, val);
		CheckColor (mt, _SpecColor, key, val);
		CheckColor (mt, _ReflectColor, key, val);
		
		CheckFloat (mt, _OnOff, key, val);
		CheckTexture (mt, _Alpha, key, val);
	}
	
	private static void CheckFloat(Material mt, string keyname, List<string> key, List<MaterialManifest.Property> val)
	{
		if (mt.HasProperty(keyname))
		{
			MaterialManifest.Property property = new MaterialManifest.Property ();
			property.type = MaterialManifest.ValType.Float;
			property.arr = new float[1];
			// Floats go into arr[0], the slot ShaderManager reads back; val stays null, matching
			// what parse leaves for Float.
			property.arr [0] = mt.GetFloat (keyname);
			val.Add (property);
			key.Add (keyname);
		}
	}
	
	private static void CheckColor(Material mt, string keyname, List<string> key, List<MaterialManifest.Property> val)
	{
		if (mt.HasProperty (keyname))
		{
			MaterialManifest.Property property = new MaterialManifest.Property ();
			property.type = MaterialManifest.ValType.Color;
			Color c = mt.GetColor (keyname);
			property.arr = new float[4];
			// A color of (1, 0.5, 0, 1) becomes arr {1, 0.5, 0, 1}, which Property.color turns
			// back into the same Color.
			property.arr[0] = c.r;
			property.arr[1] = c.g;
			property.arr[2] = c.b;
			property.arr[3] = c.a;
			val.Add (property);
			key.Add (keyname);
		}
	}
	
	private static void CheckVector4(Material mt, string keyname, List<string> key, List<MaterialManifest.Property> val)
	{
		if (mt.HasProperty (keyname))
		{
			MaterialManifest.Property property = new MaterialManifest.Property ();
			property.type = MaterialManifest.ValType.Vector4;
			Vector4 c = mt.GetVector (keyname);
			property.arr = new float[4];
			property.arr[0] = c.x;
			property.arr[1] = c.y;
			property.arr[2] = c.z;
			property.arr[3] = c.w;
			val.Add (property);
			key.Add (keyname);
		}
	}
	
	private static void CheckTexture(Material mt, string keyname, List<string> key, List<MaterialManifest.Property> val)
	{
		if (mt.HasProperty (keyname))
		{
			Texture tex = mt.GetTexture (keyname);
			
			// An empty texture slot adds nothing; a set one stores only the texture's name, which
			// is later passed to LoadAsset to find it again.
			if (tex != null)
			{
				MaterialManifest.Property property = new MaterialManifest.Property ();
				property.type = MaterialManifest.ValType.Texture;
				property.val = mt.GetTexture (keyname).name;
				key.Add (keyname);
				val.Add (property);
			}
		}
	}
}
