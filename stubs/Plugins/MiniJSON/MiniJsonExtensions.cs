// Replaces MiniJSON: the MiniJsonExtensions string and collection extensions (JSON to Hashtable/ArrayList, numbers as double, and back).
using System;
using System.Collections;
using System.Globalization;
using System.Text;

public static class MiniJsonExtensions
{
    public static string toJson(this Hashtable obj)
    {
        StringBuilder sb = new StringBuilder();
        return Write(obj, sb) ? sb.ToString() : null;
    }

    public static ArrayList arrayListFromJson(this string json)
    {
        return Parse(json) as ArrayList;
    }

    public static Hashtable hashtableFromJson(this string json)
    {
        return Parse(json) as Hashtable;
    }

    static object Parse(string json)
    {
        if (json == null)
        {
            return null;
        }
        int i = 0;
        object value;
        if (!ReadValue(json, ref i, out value))
        {
            return null;
        }
        SkipSpace(json, ref i);
        return i == json.Length ? value : null;
    }

    static void SkipSpace(string s, ref int i)
    {
        while (i < s.Length && char.IsWhiteSpace(s[i]))
        {
            i++;
        }
    }

    static bool ReadValue(string s, ref int i, out object value)
    {
        value = null;
        SkipSpace(s, ref i);
        if (i >= s.Length)
        {
            return false;
        }
        char c = s[i];
        if (c == '{')
        {
            Hashtable table = new Hashtable();
            i++;
            SkipSpace(s, ref i);
            if (i < s.Length && s[i] == '}')
            {
                i++;
                value = table;
                return true;
            }
            while (true)
            {
                SkipSpace(s, ref i);
                string key;
                if (i >= s.Length || s[i] != '"' || !ReadString(s, ref i, out key))
                {
                    return false;
                }
                SkipSpace(s, ref i);
                if (i >= s.Length || s[i] != ':')
                {
                    return false;
                }
                i++;
                object item;
                if (!ReadValue(s, ref i, out item))
                {
                    return false;
                }
                table[key] = item;
                SkipSpace(s, ref i);
                if (i >= s.Length)
                {
                    return false;
                }
                if (s[i] == ',')
                {
                    i++;
                    continue;
                }
                if (s[i] == '}')
                {
                    i++;
                    value = table;
                    return true;
                }
                return false;
            }
        }
        if (c == '[')
        {
            ArrayList list = new ArrayList();
            i++;
            SkipSpace(s, ref i);
            if (i < s.Length && s[i] == ']')
            {
                i++;
                value = list;
                return true;
            }
            while (true)
            {
                object item;
                if (!ReadValue(s, ref i, out item))
                {
                    return false;
                }
                list.Add(item);
                SkipSpace(s, ref i);
                if (i >= s.Length)
                {
                    return false;
                }
                if (s[i] == ',')
                {
                    i++;
                    continue;
                }
                if (s[i] == ']')
                {
                    i++;
                    value = list;
                    return true;
                }
                return false;
            }
        }
        if (c == '"')
        {
            string str;
            if (!ReadString(s, ref i, out str))
            {
                return false;
            }
            value = str;
            return true;
        }
        if (c == '-' || (c >= '0' && c <= '9'))
        {
            int start = i;
            while (i < s.Length && "+-.eE0123456789".IndexOf(s[i]) >= 0)
            {
                i++;
            }
            double number;
            if (!double.TryParse(s.Substring(start, i - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return false;
            }
            value = number;
            return true;
        }
        if (string.CompareOrdinal(s, i, "true", 0, 4) == 0)
        {
            i += 4;
            value = true;
            return true;
        }
        if (string.CompareOrdinal(s, i, "false", 0, 5) == 0)
        {
            i += 5;
            value = false;
            return true;
        }
        if (string.CompareOrdinal(s, i, "null", 0, 4) == 0)
        {
            i += 4;
            return true;
        }
        return false;
    }

    static bool ReadString(string s, ref int i, out string value)
    {
        value = null;
        StringBuilder sb = new StringBuilder();
        i++;
        while (i < s.Length)
        {
            char c = s[i++];
            if (c == '"')
            {
                value = sb.ToString();
                return true;
            }
            if (c != '\\')
            {
                sb.Append(c);
                continue;
            }
            if (i >= s.Length)
            {
                return false;
            }
            c = s[i++];
            switch (c)
            {
                case 'b': sb.Append('\b'); break;
                case 'f': sb.Append('\f'); break;
                case 'n': sb.Append('\n'); break;
                case 'r': sb.Append('\r'); break;
                case 't': sb.Append('\t'); break;
                case 'u':
                    int code;
                    if (i + 4 > s.Length || !int.TryParse(s.Substring(i, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
                    {
                        return false;
                    }
                    sb.Append((char)code);
                    i += 4;
                    break;
                default: sb.Append(c); break;
            }
        }
        return false;
    }

    static bool Write(object value, StringBuilder sb)
    {
        if (value == null)
        {
            sb.Append("null");
        }
        else if (value is string || value is char)
        {
            WriteString(value.ToString(), sb);
        }
        else if (value is bool)
        {
            sb.Append((bool)value ? "true" : "false");
        }
        else if (value is IDictionary)
        {
            IDictionary table = (IDictionary)value;
            sb.Append('{');
            bool first = true;
            foreach (DictionaryEntry entry in table)
            {
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;
                WriteString(entry.Key.ToString(), sb);
                sb.Append(':');
                if (!Write(entry.Value, sb))
                {
                    return false;
                }
            }
            sb.Append('}');
        }
        else if (value is IEnumerable)
        {
            sb.Append('[');
            bool first = true;
            foreach (object item in (IEnumerable)value)
            {
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;
                if (!Write(item, sb))
                {
                    return false;
                }
            }
            sb.Append(']');
        }
        else if (value is Enum)
        {
            sb.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
        }
        else if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint || value is long || value is ulong || value is float || value is double || value is decimal)
        {
            double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (double.IsNaN(number) || double.IsInfinity(number))
            {
                return false;
            }
            sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
        else
        {
            WriteString(value.ToString(), sb);
        }
        return true;
    }

    static void WriteString(string s, StringBuilder sb)
    {
        sb.Append('"');
        foreach (char c in s)
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\b': sb.Append("\\b"); break;
                case '\f': sb.Append("\\f"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (c < ' ' || c > '~')
                    {
                        sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        sb.Append(c);
                    }
                    break;
            }
        }
        sb.Append('"');
    }
}
