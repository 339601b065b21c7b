/*
 * Converts between DateTime ticks and Unix-epoch or elapsed time values. Ticks are 100-nanosecond
 * units, so the Ticks2 helpers divide by 10, 10,000 and 10,000,000 for microseconds, milliseconds
 * and seconds; the 1970 methods subtract the cached epoch tick count from DateTime.UtcNow, and the
 * offset variants also subtract a tick count supplied by the caller.
 */
using System;

public static class __DateTime
{
    private const int D2S_RATE = 86400;
    private const int H2S_RATE = 3600;
    private const int M2S_RATE = 60;
    private const int S2S_RATE = 1;
    private const float S2M_RATE = 0.017f;

    /// <summary>
    /// Tick count of 1970-01-01 00:00; -1 marks it as not yet set, which InitTimeStamp1970 checks
    /// before recomputing it.
    /// </summary>
    public static long TimeStamp1970 = -1;

    static __DateTime()
    {
        TimeStamp1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0).Ticks;
    }

    public static int GetIntTimeStamp1970()
    {
        InitTimeStamp1970();
        var ticks = DateTime.UtcNow.Ticks - TimeStamp1970;
        return Convert.ToInt32(Ticks2Second(ticks));
    }

    public static int GetIntTimeStamp1970Seconds()
    {
        return Convert.ToInt32((DateTime.UtcNow
            - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
    }

    public static long GetLongTimeStamp1970()
    {
        InitTimeStamp1970();
        return DateTime.UtcNow.Ticks - TimeStamp1970;
    }

    public static long GetTimeStamp1970Sec(long offsetTicks)
    {
        InitTimeStamp1970();
        var ticks = DateTime.UtcNow.Ticks - offsetTicks - TimeStamp1970;
        return Ticks2Second(ticks);
    }

    public static long GetTimeStamp1970Ms(long offsetTicks)
    {
        InitTimeStamp1970();
        var ticks = DateTime.UtcNow.Ticks - offsetTicks - TimeStamp1970;
        return Ticks2Ms(ticks);
    }

    public static long GetTimeStamp1970Usec(long offsetTicks)
    {
        var ticks = DateTime.UtcNow.Ticks - offsetTicks - TimeStamp1970;
        return Ticks2Usec(ticks);
    }

    /// <summary>
    /// Without the epoch, offsetTicks acts as a start point: passing an earlier
    /// DateTime.UtcNow.Ticks returns the seconds elapsed since then.
    /// </summary>
    public static long GetTimeStampSec(long offsetTicks)
    {
        var ticks = DateTime.UtcNow.Ticks - offsetTicks;
        return Ticks2Second(ticks);
    }

    public static long GetTimeStampMs(long offsetTicks)
    {
        var ticks = DateTime.UtcNow.Ticks - offsetTicks;
        return Ticks2Ms(ticks);
    }

    public static long GetTimeStampUsec(long offsetTicks)
    {
        var ticks = DateTime.UtcNow.Ticks - offsetTicks;
        return Ticks2Usec(ticks);
    }

    public static int[] SecondsToDayHMSTotal(int ticks)
    {
        var dhms = new int[4];
        // Each entry is a total, not a remainder: 90061 seconds gives {1, 25, 1501, 90061}.
        dhms[0] = ticks / D2S_RATE;
        dhms[1] = ticks / H2S_RATE;
        dhms[2] = ticks / M2S_RATE;
        dhms[3] = ticks;
        return dhms;
    }

    public static ushort[] SecondsToDayHMS(int ticks)
    {
        var dhms = new ushort[4];
        dhms[0] = (ushort) (ticks / D2S_RATE);
        // Each unit is taken from the remainder of the next larger one: 90061 seconds gives {1, 1,
        // 1, 1}, one day, hour, minute and second.
        dhms[1] = (ushort) (ticks % D2S_RATE / H2S_RATE);
        dhms[2] = (ushort) (ticks % H2S_RATE / M2S_RATE);
        dhms[3] = (ushort) (ticks % M2S_RATE / S2S_RATE);
        return dhms;
    }

    public static long Ticks2Usec(long ticks)
    {
        // Integer division truncates: 15 ticks gives 1 microsecond.
        return ticks/10;
    }

    public static long Ticks2Ms(long ticks)
    {
        return ticks/10000;
    }

    public static long Ticks2Second(long ticks)
    {
        return ticks/10000000;
    }

    private static void InitTimeStamp1970()
    {
        if (TimeStamp1970 < 0)
        {
            TimeStamp1970 = new DateTime(1970, 1, 1, 0, 0, 0, 0).Ticks;
        }
    }
}
