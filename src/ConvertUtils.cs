/*
 * Converts strings to int or float and falls back to 0 for null, empty or unparsable input,
 * because TryParse sets its out value to 0 when it fails.
 */
using UnityEngine;

public static class ConvertUtils
{
    /// <summary>
    /// 字符串转整数值
    /// </summary>
    /// <param name="val">字符串内容</param>
    /// <returns> int | 0</returns>
    public static int ToInt32(string val)
    {
        if (string.IsNullOrEmpty(val))
            return 0;

        int result = 0;
        int.TryParse(val, out result);
        return result;
    }

    /// <summary>
    /// 字符串转浮点数值
    /// </summary>
    /// <param name="val">字符串内容</param>
    /// <returns>float | 0.0f</returns>
    public static float ToSingle(string val)
    {
        if (string.IsNullOrEmpty(val))
            return 0.0f;

        float result = 0.0f;
        // float.TryParse follows the current culture, so whether "1.5" parses depends on the
        // device's decimal separator.
        float.TryParse(val, out result);
        return result;
    }
}
