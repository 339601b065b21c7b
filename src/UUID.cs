/*
 * Builds random nine-digit ints whose first digit is 1-9 and the rest 0-9, so results run from
 * 100,000,000 to 999,999,999 and always fit in an int. RandomID draws from one shared
 * System.Random; URandomID draws from Unity's Random.
 */
using UnityEngine;
using System.Text;

public static class UUID {

	/// <summary>
	/// One instance serves every call, so calls continue a single sequence instead of reseeding.
	/// </summary>
	private static readonly System.Random sharedRandom = new System.Random (System.Environment.TickCount);

	/// <summary>
	/// 唯一
	/// </summary>
	/// <returns>The Id.</returns>
	public static int RandomID ()
	{
		StringBuilder builder = new StringBuilder ();
		System.Random rd = sharedRandom;
		builder.Append (rd.Next (1, 10));
		
		for (int i = 1; i < 9; i++) {
			builder.Append (rd.Next (0, 10));			
		}
		
		return int.Parse( builder.ToString() );
	}

	public static int URandomID ()
	{
		StringBuilder builder = new StringBuilder ();

		builder.Append (Random.Range (1, 10));
		
		for (int i = 1; i < 9; i++) {
			builder.Append (Random.Range (0, 10));			
		}
		
		return int.Parse( builder.ToString() );
	}
}
