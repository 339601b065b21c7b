/// <summary>
/// Turns round brackets into angle brackets, so "(b)" becomes "&lt;b&gt;"; other characters stay
/// unchanged.
/// </summary>
public class MultilingualTools
{
    public static string FormatStringByAngleBrackets(string str)
    {
        string modifyString = string.Empty;
        modifyString = str.Replace("(", "<");
        modifyString = modifyString.Replace(")", ">");
        return modifyString;
    }
}
