/*
 * Loads assets from Unity Resources under a type-specific folder and passes each result to a
 * callback; Load picks a single-object load, or for audio loads everything under the path.
 */
using UnityEngine;

namespace AssetLoader
{
	public class ResourceLoad
	{
		private string path = "webgl/{0}/{1}";

		private void LoadOnly (AssetType type, string name, OnLoaderOneResource callback)
		{
			// For AssetType.MATERIAL and name "hero" the path becomes "webgl/material/hero"; a
			// missing asset reaches the callback as null.
			string loadPath = string.Format (path, type.ToString ().ToLower (), name);
			Object obj = Resources.Load (loadPath, typeof(Object));

			if (callback != null)
				callback (type, name, obj);
		}

		private void LoadGroup (AssetType type, string name, OnLoaderOneResource callback)
		{
			string loadPath = string.Format (path, type.ToString ().ToLower (), name);
			Object[] objs = Resources.LoadAll (loadPath);
			int len = objs.Length;
			
			for(int i = 0; i < len; i++)
			{
				if (callback != null)
					callback (type, objs [i].name, objs [i]);
			}
		}
		
		public void Load(AssetType type, string name, OnLoaderOneResource callback)
		{
			switch (type)
			{
			case AssetType.AUDIO:
				LoadGroup(type, name, callback);
					break;
			default:
				LoadOnly(type, name, callback);
					break;
			}
		}
    }
}
