// Replaces NGUI: NGUIText (alignment and symbol stripping) and RealTime (time that ignores the time scale).
using System.Text;
using UnityEngine;

static public class NGUIText
{
	public enum Alignment
	{
		Automatic,
		Left,
		Center,
		Right,
		Justified,
	}

	/// <summary>
	/// Removes the [rrggbb], [-], [b], [/b]... encodings from the text.
	/// </summary>
	static public string StripSymbols(string text)
	{
		if (text == null) return null;
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; )
		{
			if (text[i] == '[')
			{
				int close = text.IndexOf(']', i + 1);
				if (close > i && IsSymbol(text.Substring(i + 1, close - i - 1)))
				{
					i = close + 1;
					continue;
				}
			}
			sb.Append(text[i]);
			++i;
		}
		return sb.ToString();
	}

	static bool IsSymbol(string s)
	{
		switch (s)
		{
			case "-": case "b": case "/b": case "i": case "/i": case "u": case "/u": case "s": case "/s":
			case "sub": case "/sub": case "sup": case "/sup": case "c": case "/c": case "/url":
				return true;
		}
		if (s.StartsWith("url=")) return true;
		if (s.Length != 6 && s.Length != 8) return false;
		foreach (char ch in s)
			if (!System.Uri.IsHexDigit(ch)) return false;
		return true;
	}
}

public class RealTime : MonoBehaviour
{
	static public float time { get { return Time.realtimeSinceStartup; } }

	static int mFrame = -1;
	static float mTime = 0f;
	static float mDelta = 0f;

	/// <summary>
	/// Unscaled seconds per frame, from the engine's real time between the frames it was asked in.
	/// </summary>
	static public float deltaTime
	{
		get
		{
			int frame = Time.frameCount;
			if (frame != mFrame)
			{
				float now = Time.realtimeSinceStartup;
				mDelta = (mFrame < 0 || frame < mFrame) ? 0f : (now - mTime) / (frame - mFrame);
				mTime = now;
				mFrame = frame;
			}
			return mDelta;
		}
	}
}
