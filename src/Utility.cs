/*
 * Global switches and two helpers: one turns Unix seconds into a local DateTime, the other cuts a
 * string at its first NUL character.
 */
using UnityEngine;
using System;

class Utility
{
	public static bool RunOnEditor = true;

	public static bool UseLogin = true;

	public static bool NewFightModel = true;
	
	public static bool IsOnEditor = true;

	public static DateTime Time_tToDateTime(int time_t_value)
	{
		
		// The epoch start is converted to local time before the seconds are added, so 86400 gives
		// one day after that local value.
		DateTime origin_time = new DateTime(1970, 1, 1).ToLocalTime();
		return origin_time.AddSeconds(time_t_value);
	}

	/// <summary>
	/// Keeps the characters before the first '\0', e.g. "ab\0cd" gives "ab". A string without one
	/// is returned whole.
	/// </summary>
	public static string StringRemoveEndChars(string org)
	{
		int index = org.Length;
		for (int i = 0; i < org.Length; i++)
		{
			if (org[i] == '\0')
			{
				index = i;
				break;
			}
		}
		return org.Substring(0, index);
	}

}
