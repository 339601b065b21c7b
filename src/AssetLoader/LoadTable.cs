/*
 * Main asset of a bundle that lists the entries to load from it; ToString prints the entries one
 * per line after a [Config] tag.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace AssetLoader {
	public class LoadTable : ScriptableObject {

		public string name = string.Empty;
		public List<string> names = new List<string>();

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < names.Count; i ++ )
			{
				sb.Append(names[i]);
				sb.Append("\n");
			}
			return string.Format("[Config]{0}",sb.ToString());
		}
	}
}
