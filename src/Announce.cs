/*
 * Parses an announcement of the form title|content into two read-only properties, after turning
 * literal \n and \t sequences into real newline and tab characters.
 */
using UnityEngine;
using System.Collections;

public class Announce
{
	private string _title;
	private string _content;
	public Hashtable json;

	public Announce(string str)
	{
        str = str.Replace("\\n", "\n");
        str = str.Replace("\\t", "\t");
		// Only the first two pieces are kept, so text after a second '|' is dropped; the string
		// needs at least one '|' for a[1] to exist.
		string[] a = str.Split(new char[] { '|' });
		_title = a[0];
        _content = a[1];
	}

	public string Title
	{
		get { return _title; }
	}

	public string Content
	{
		get { return _content; }
	}
}
