using System;

//语言类型
/// <summary>
/// 文本key
/// </summary>
public static class LanguageManager
{
    /// <summary>
    /// Stored by LanguageCache in Awake and when a switch is saved.
    /// </summary>
    public static Language CurrentLanguage = Language.zhCN;
    //全局使用
    private static string buffer = string.Empty;

    //default language
    public static Language DefaultLanguage
    {
        get { return Language.enUS; }
    }

    /// <summary>
    /// 替换换行符 \r=>#n
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string ReplaceNewLine(string text)
    {
        // Escaped two-character sequences and real line breaks all become the "#n" marker. "\r\n"
        // is replaced before "\r", so it ends up as one "#n".
        text = text.Replace(@"\r\n", "#n");
        text = text.Replace("\r\n", "#n");

        text = text.Replace(@"\r", "#n");
        text = text.Replace("\r", "#n");

        text = text.Replace("\n", "#n");
        text = text.Replace(@"\n", "#n");

        text = text.Replace(Environment.NewLine, "#n");

        return text;
    }


    public static string GetText(LanguageKey key)
    {
        return GetText(key.ToString());
    }

    /// <summary>
    /// 获取文本
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string GetText(string key)
    {
        buffer = LanguageCache.I.TranslatePack.GetString(key);
        // "#n" and "#sp" markers from the text files are expanded here; a missing key yields an
        // empty string.
        buffer = buffer.Replace("#n", Environment.NewLine);
        buffer = buffer.Replace("#sp", " ");
        return buffer;
    }

    /// <summary>
    /// 获取key 通过语言
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public static string GetKey(string text)
    {
        buffer = LanguageCache.I.TranslatePack.GetStringKey(text);
        return buffer;
    }
}
