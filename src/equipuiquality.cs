/*
 * Holds one quality tier's number, colour, markup wrapper and two sprite names; the full
 * constructor sets them all, and afterwards they can only be read.
 */
using UnityEngine;

public class Equipuiquality 

{
	private int _qua;
	private Color _color;
	private string _code;
	/// <summary>
	/// These two start as empty strings, so the parameterless constructor gives empty sprite names
	/// but leaves _code null.
	/// </summary>
	private string _nameSpr = string.Empty;
	private string _underframe = string.Empty;

	public Equipuiquality()
	{
	}

	public Equipuiquality(int qua,Color color,string code,string nameSpr,string underframe)
	{
		_qua = qua;
		_color = color;
		// Builds a format template: code "abc" gives "[abc]{0}[-]", into which callers can
		// string.Format their text.
		_code = string.Format ("[{0}]{1}[-]", code, "{0}");
		_nameSpr = nameSpr;
		_underframe = underframe;
	}

	public int quality {
		get {
			return _qua;
		}
	}

	public Color color {
		get {
			return _color;
		}
	}

	public string code {
		get {
			return _code;
		}
	}

	public string nameSpr {
		get {
			return _nameSpr;
		}
	}

	public string underframeSpr {
		get {
			return _underframe;
		}
	}
}
