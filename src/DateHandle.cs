/*
 * Turns the current clock into elapsed ticks, seconds, milliseconds or microseconds. The count
 * runs either from the epoch kept in TimeStamp1970 or from a caller-supplied tick count, or from
 * both subtracted together. The static constructor fills TimeStamp1970, and most getters re-check
 * it through InitTimeStamp1970 before subtracting. A tick is 100 ns, and the Ticks2 helpers divide
 * it down with truncating integer division.
 */
using UnityEngine;
using System;

public static class DateHandle
{
	public static long TimeStamp1970; 
	
	static DateHandle ()
	{
		TimeStamp1970 = -1;

		TimeStamp1970 = new DateTime (1970, 1, 1, 0, 0, 0, 0).Ticks;
	}

	/// <summary>
	/// 获取标准时间戳
	/// </summary>
	/// <returns>当前时间 - TimeStamp1970得到的秒数</returns>
	public static int GetIntTimeStamp1970 ()
	{
		InitTimeStamp1970 ();
		long t = DateTime.Now.Ticks - TimeStamp1970;
	
		// Convert.ToInt32 throws OverflowException once the second count exceeds int.MaxValue.
		return Convert.ToInt32(Ticks2Second (t));
	}
	
	//获取时间戳
	public static long GetLongTimeStamp1970()
	{
		InitTimeStamp1970();
		return DateTime.UtcNow.Ticks - TimeStamp1970;			

	}

	
	/// <summary>
	/// 获取1970至今秒数
	/// </summary>
	/// <returns>当前时间 - offsetTicks - TimeStamp1970</returns>
	public static long GetTimeStamp1970Sec (long offsetTicks)
	{
		InitTimeStamp1970 ();
		// The offset and the epoch are both subtracted. With offsetTicks 0 the result is plain
		// seconds since the epoch.
		long temp = DateTime.UtcNow.Ticks - offsetTicks - TimeStamp1970;
		return Ticks2Second (temp);
	}

	public static long GetTimeStamp1970Ms (long offsetTicks)
	{
		InitTimeStamp1970 ();
		long temp = DateTime.UtcNow.Ticks - offsetTicks - TimeStamp1970;
		return Ticks2Ms (temp);
	}

	public static long GetTimeStamp1970Usec (long offsetTicks)
	{
		long temp = DateTime.UtcNow.Ticks - offsetTicks - TimeStamp1970;
		return Ticks2Usec (temp);
	}

	public static long GetTimeStampSec (long offsetTicks)
	{
		// Time since a tick count taken earlier from DateTime.UtcNow.Ticks. A value 25,000,000
		// ticks old gives 2, because 2.5 s is truncated.
		long temp = DateTime.UtcNow.Ticks - offsetTicks;
		return Ticks2Second (temp);
	}

	public static long GetTimeStampMs (long offsetTicks)
	{
		long temp = DateTime.UtcNow.Ticks - offsetTicks;
		return Ticks2Ms (temp);
	}

	public static long GetTimeStampUsec (long offsetTicks)
	{
		long temp = DateTime.UtcNow.Ticks - offsetTicks;
		return Ticks2Usec (temp);
	}
		
	public static long Ticks2Usec (long ticks)
	{
		// A tick is 100 ns, so there are 10 ticks per microsecond; 25 ticks give 2.
		return ticks / 10;
	}
	
	public static long Ticks2Ms (long ticks)
	{
		// 10,000 ticks per millisecond; 25,000 ticks give 2.
		return ticks / 10000;
	}
	
	public static long Ticks2Second (long ticks)
	{
		// 10,000,000 ticks per second.
		return ticks / 10000000;
	}
		
	static void InitTimeStamp1970 ()
	{
		// A negative value marks the epoch as unset, so this restores it if the public field was
		// set below zero.
		if (TimeStamp1970 < 0) {
			TimeStamp1970 = new DateTime (1970, 1, 1, 0, 0, 0, 0).Ticks;
		}
	}
}
