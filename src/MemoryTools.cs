/*
 * Static helpers for int and byte conversion, UTF-8 decoding, clipboard copy, BinaryFormatter
 * round trips, GB2312 file reading, file writing and small string edits. ReadTable and the
 * ParseData overloads work together: each text row is split into columns, and column i is written
 * into the i-th public property of a new T, with int and float columns converted through
 * ConvertUtils. ParseDataToList produces rows of string columns, which the List overload of
 * ParseData can then turn into objects. WriteFile calls PathsTool.CreateFileDir so that a missing
 * parent folder is created first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.IO.Compression;
using UnityEngine;


using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class MemoryTools : MonoBehaviour
{
    //创建的内存更改
    public static ushort UShort_Scale = 2;
    public static ushort Int32_Scale = 4;
    public static ushort Byte_Scale = 1;

    /// <summary>
    /// Splits i into four bytes with the least significant byte first, e.g. 0x01020304 gives {0x04,
    /// 0x03, 0x02, 0x01}; BytesToInt reverses this.
    /// </summary>
    public static byte[] IntToByte(int i)
    {
        byte[] bb = new byte[4];
        bb[0] = (byte)(0xff & i);
        bb[1] = (byte)((0xff00 & i) >> 8);
        bb[2] = (byte)((0xff0000 & i) >> 16);
        // 0xff000000 is a uint, so the mask is done in long arithmetic and the top byte still
        // comes out right for negative values.
        bb[3] = (byte)((0xff000000 & i) >> 24);
        return bb;
    }

    public static string ToString(byte[] bytes, int index, int length)
    {
        string str = string.Empty;
        str = Encoding.UTF8.GetString(bytes, index, length);
        return str;
    }

    /// <summary>
    /// Reads the first four entries as a little-endian int; bytes must hold at least four entries,
    /// and any extra entries are ignored.
    /// </summary>
    public static int BytesToInt(byte[] bytes)
    {
        int addr = 0;
        // & binds tighter than |, so this is addr | (bytes[0] & 0xFF).
        addr = addr | bytes[0] & 0xFF;
        addr = addr | ((bytes[1]&0xFF) << 8);
        addr = addr | ((bytes[2] & 0xFF) << 16);
        addr = addr | ((bytes[3] & 0xFF) << 24);
        return addr;
    }

    public static object BytesToStruct(byte[] bytes, Type strcutType)
    {
        return null;
    }


    public static string IntToString(int a)
    {
        StringBuilder sb = new StringBuilder();
        int b = a & (0xff);
        sb.Append(b + ".");
        b = (a >> 8) & 0xff;
        sb.Append(b + ".");
        b = a >> 16 & 0xff;
        sb.Append(b + ".");
        b = a >> 24 & 0xff;
        sb.Append(b);
        return sb.ToString();
    }

    //拷贝文本
    public static void CopyText(string str)
    {
        // The string is wrapped in a TextEditor so that Copy can place it on the system clipboard.
        TextEditor editor = new TextEditor();
        editor.content = new GUIContent(str);
        editor.OnFocus();
        editor.Copy();
    }

    /// <summary>
    /// Returns null for a null array; any other input must hold a graph written by BinaryFormatter,
    /// such as ObjectToBytes output, or Deserialize throws.
    /// </summary>
    public static object BytesToObject(Byte[] bytes)
    {
        if (bytes == null)
            return null;

        // 将字节数组转换成内存流
        MemoryStream stream = new MemoryStream(bytes);

        // 设置内存块的起始位置
        stream.Seek(0, SeekOrigin.Begin);

        // 声明对象接收变量
        object result = null;

        //将流反序列化成对象
        BinaryFormatter bf = new BinaryFormatter();
        result = bf.Deserialize(stream);
        return result;
    }

    /// <summary>
    /// 序列化对象，返回字节数组
    /// </summary>
    /// <param name="obj">对象实例</param>
    /// <returns></returns>
    public static byte[] ObjectToBytes(object obj)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            IFormatter f = new BinaryFormatter();
            // The type of obj must be marked [Serializable] for BinaryFormatter, otherwise
            // Serialize throws a SerializationException.
            f.Serialize(ms, obj);
            return ms.GetBuffer();
        }
    }

    /// <summary>
    /// 读取文件
    /// </summary>
    /// <param name="path">文件路径</param>
    /// <returns></returns>
    public static string ReadFile(string path)
    {
        string ret = string.Empty;

        // Decodes with GB2312 rather than UTF-8; every line, the last included, is rejoined with
        // "\n", so "\r\n" endings become "\n" and a non-empty file always ends with a newline.
        StreamReader sr = new StreamReader(path, Encoding.GetEncoding("GB2312"));           

        sr.BaseStream.Seek(0, SeekOrigin.Begin);

        ret = string.Empty;
        string rl = sr.ReadLine();
        while (rl != null)
        {
            ret = ret + rl + "\n";
            rl = sr.ReadLine();
        }
        sr.Dispose();
        sr.Close();

        return ret;
    }
    /// <summary>
    /// 写入配置文件
    /// </summary>
    /// <param name="path">路径</param>
    /// <param name="str">写入字符串</param>
    public static void WriteFile(string path, string str)
    {
        // A new file gets its folder created first; an existing file is opened through the
        // StreamWriter(path) constructor, which truncates it, so both branches replace the whole
        // content.
        if (!File.Exists(path))
        {
            PathsTool.CreateFileDir(path);
            StreamWriter writerF = File.CreateText(path);
            writerF.Write(str);
            writerF.Close();
        }
        else
        {
            StreamWriter writerF = new StreamWriter(path);
            writerF.Flush();
            writerF.BaseStream.Seek(0, SeekOrigin.Begin);
            writerF.Write(str); 
            writerF.Flush();
            writerF.Close();
        }
    }

    /// <summary>
    /// 改变文件
    /// </summary>
    /// <param name="path">路径</param>
    public static void ChangeFile(string path)
    {
    }

    /// <summary>
    /// 判断是否是小写
    /// </summary>
    /// <param name="c">字符</param>
    public static bool IsXiaoXie(char c)
    {
        // Char.IsLower accepts any Unicode lowercase letter, not only a to z.
        if (Char.IsLower(c))
            return true;
        return false;
    }

    /// <summary>
    /// Counts non-overlapping occurrences of str2 by cutting str1 after each match, e.g. "aaaa"
    /// with "aa" gives 2 and "aaa" with "aa" gives 1.
    /// </summary>
    public static int GetAppearTimes(string str1, string str2)
    {
        int count = 0;
        while (str1.IndexOf(str2) >= 0)
        {
            str1 = str1.Substring(str1.IndexOf(str2) + str2.Length);
            count++;
        }
        return count;
    }

    /// <summary>
    /// Upper-cases the first letter only when it is ASCII a to z, by subtracting 32 from its code,
    /// e.g. "abc" becomes "Abc"; any other first character leaves str unchanged.
    /// </summary>
    public static string FirstToUpper(string str)
    {
        string result = str;
        string temp = str;
        if (str[0] >= 'a' && str[0] <= 'z')
        {
            temp = ((char)(str[0] - 32)).ToString();
            str = str.Remove(0, 1);
            result = str.Insert(0, temp);
        }      
        return result;
    }

    /// <summary>
    /// Each non-empty line of content becomes one new T, and ParseData assigns its "|"-separated
    /// columns; empty lines are skipped and take no place in the list.
    /// </summary>
    public static List<T> ReadTable<T>(string content) where T: new()
    {
        List<T> list = new List<T>();
        using (StringReader sr = new StringReader(content)) 
        {
            string line = sr.ReadLine();
            while (line != null)
            {
                if (string.IsNullOrEmpty(line))
                {
                    line = sr.ReadLine();
                    continue;
                }

                T item = new T();
                var vs = line.Split(new string[] {"|"}, StringSplitOptions.None);
                ParseData(item, vs);

                list.Add(item);

                line = sr.ReadLine();
            }
        }
        return list;
    }

    // 这是一个非 template Default 做的事情。
    public static void ParseData<T>(T item, string[] values)
    {
        // Columns map to properties by their position in the array GetProperties returns; a
        // property of any type other than string, int or float still uses up its column but is not
        // set.
        var flds = item.GetType().GetProperties();
        if (flds != null && flds.Length > 0)
        {
            for (int i = 0; i < flds.Length; i++)
            {
                var fld = flds[i];

                // With fewer values than properties, the remaining properties keep the values item
                // already had; extra values are ignored.
                if (i >= values.Length)
                    break;
                if (fld.PropertyType == typeof(string))
                {
                    fld.SetValue(item, values[i], null);
                }
                if (fld.PropertyType == typeof(int))
                {
                    fld.SetValue(item, ConvertUtils.ToInt32(values[i]), null);
                }
                if (fld.PropertyType == typeof(float))
                {
                    fld.SetValue(item, ConvertUtils.ToSingle(values[i]), null);
                }
            }
        }
    }

    // 这是一个非 template Default 做的事情。
    public static void ParseData<T>(T item, List<string> values)
    {
        // Uses the same positional mapping as the array overload, for rows such as those
        // ParseDataToList returns.
        var flds = item.GetType().GetProperties();
        if (flds != null && flds.Length > 0)
        {
            for (int i = 0; i < flds.Length; i++)
            {
                var fld = flds[i];

                if (i >= values.Count)
                    break;
                if (fld.PropertyType == typeof(string))
                {
                    fld.SetValue(item, values[i], null);
                }
                if (fld.PropertyType == typeof(int))
                {
                    fld.SetValue(item, ConvertUtils.ToInt32(values[i]), null);
                }
                if (fld.PropertyType == typeof(float))
                {
                    fld.SetValue(item, ConvertUtils.ToSingle(values[i]), null);
                }
            }
        }
    }

    /// <summary>
    /// Removes every "\r", splits on "\n", skips the first startIndex lines, then splits each
    /// remaining line on commas and drops its first column. For "h,a\n1,x,y" with startIndex 1, the
    /// result is one row {"x","y"}; an empty line yields an empty row.
    /// </summary>
    public static List<List<string>> ParseDataToList(string str, int startIndex)
    {
        str = str.Replace("\r", string.Empty);
        List<List<string>> result = new List<List<string>>();
        var lines = str.Split('\n');
        for(int i = 0; i < lines.Length; i++)
        {
            // With a startIndex of 0 or less, no lines are skipped.
            if (i <= startIndex - 1)
                continue;
            var datas = lines[i].Split(',');
            List<string> list = new List<string>(datas);
            list.RemoveAt(0);
            result.Add(list);
        }     
        return result;
    }
}
