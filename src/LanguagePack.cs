/*
 * Stores translation strings in two parallel lists, where Keys[i] belongs to Values[i]; every
 * method adds or removes entries in both lists together. All lookups are linear searches.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class LanguagePack
{
	private List<string> Keys = new List<string>();
	private List<string> Values = new List<string>();

	/// <summary>
	/// The first value stored for a key wins; a duplicate key returns false and changes nothing.
	/// </summary>
	public bool AddNewString (string key, string value)
	{
		if (!this.Keys.Contains (key)) {
			this.Keys.Add (key);
			this.Values.Add (value);
			return true;
		} else {
			return false;
		}
	}
	public void ClearAll(){
		this.Keys.Clear ();
		this.Values.Clear ();
	}
	public void RemoveString (string key)
	{
		int index = this.Keys.IndexOf (key);
		this.Values.RemoveAt (index);
		this.Keys.RemoveAt (index);
	}
	public string GetString (string key)
	{
		if (this.Keys.Contains (key)) {
			return this.Values [this.Keys.IndexOf (key)];
		} else {
			return string.Empty;
		}
	}
	/// <summary>
	/// Reverse lookup: returns the key of the first entry whose value matches.
	/// </summary>
	public string GetStringKey (string text)
	{
		if (this.Values.Contains (text)) {
			return this.Keys [this.Values.IndexOf (text)];
		} else {
			return string.Empty;
		}
	}
}
