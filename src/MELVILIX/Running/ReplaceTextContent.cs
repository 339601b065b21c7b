/*
 * Rewrites a value that follows a marker in a text: each method finds the first occurrence of
 * match, removes the characters after it up to a stop condition, and inserts intert there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



namespace MELVILIX.Running	
{
	public class ReplaceTextContent {

		public ReplaceTextContent() {
		}

		public static string ReplayTextString(string source, string match, string intert)
		{
			int idx1 = source.IndexOf(match);
			int idx2 = idx1 + match.Length;
			int idx3 = idx2;
			// Stops before the next double quote, which is kept: source name="old", match name="
			// and intert new give name="new".
			while (idx3 < source.Length && source[idx3] != '\"')
			{
				idx3++;
			}
			source = source.Remove(idx2, idx3 - idx2);
			source = source.Insert(idx2, intert);
			return source;
		}

		public static string ReplayTextInt(string source, string match, string intert)
		{
			int idx1 = source.IndexOf(match);
			int idx2 = idx1 + match.Length;
			int idx3 = idx2;
			// Stops at the first non-digit, so a minus sign or decimal point ends the run and
			// stays in the result.
			while (idx3 < source.Length && source[idx3] >= '0' && source[idx3] <= '9')
			{
				idx3++;
			}
			source = source.Remove(idx2, idx3 - idx2);
			source = source.Insert(idx2, intert);
			return source;
		}

		public static string ReplayTextFloat(string source, string match, string intert)
		{
			int idx1 = source.IndexOf(match);
			int idx2 = idx1 + match.Length;
			int idx3 = idx2;
			// Runs up to the next semicolon, so the removed value may hold a point or sign:
			// speed=1.5; with match speed= and intert 2.0 gives speed=2.0;.
			while (idx3 < source.Length && source[idx3] != ';')
			{
				idx3++;
			}
			source = source.Remove(idx2, idx3 - idx2);
			source = source.Insert(idx2, intert);
			return source;
		}

	}
}
