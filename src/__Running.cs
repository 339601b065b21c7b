/*
 * Helpers that trim trailing zero bytes from a string's UTF-8 form, create one folder per enum
 * member, and run a batch file until it ends.
 */
using MELVILIX.Running;
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using UnityEngine;

public static class __Running
{
    public static ReplaceTextContent txt = new ReplaceTextContent();

    /// <summary>
    /// Trims trailing zero bytes from the UTF-8 encoding of the given text
    /// </summary>
    /// <param name="vName">text whose utf8 encoding is checked</param>
    /// <returns></returns>
	public static string GetVerifyAvailableChar(string vName)
	{
		if (vName == string.Empty)
			return string.Empty;
		Byte[] buffer = Encoding.UTF8.GetBytes(vName);
		int len = buffer.Length;
		int realLen = 0;
		// Scans back from the last byte for a nonzero one: "ab" plus two NUL characters encodes to
		// four bytes, index 1 is found and "ab" is returned. If all bytes are zero, one byte is
		// kept.
		while (--len > -1)
		{
			if (buffer[len] != 0)
			{
				realLen = len;
				break;
			}
		}

		return Encoding.UTF8.GetString(buffer, 0, realLen + 1);
	}

	public static void CreateDirectoryFromType(string dirRoot, Type type)
	{
		Array values = Enum.GetValues(type);
		for (int i = 0; i < values.Length; i++)
		{
			// dirRoot is joined without adding a separator, so it needs a trailing one; member
			// names are lowercased.
			string dirName = dirRoot + values.GetValue(i).ToString().ToLower();
			dirName = dirName.Replace('/', Path.DirectorySeparatorChar);
			if (!Directory.Exists(dirName)) {
				Directory.CreateDirectory(dirName);
			}
		}
	}

	public static void RunBat(string batPath)
	{
		Process buildBat = new Process();
		FileInfo batPathFile = new FileInfo(batPath);
		// Runs the script from its own folder so relative paths inside it resolve there;
		// WaitForExit blocks the caller until it finishes.
		buildBat.StartInfo.WorkingDirectory = batPathFile.Directory.FullName;
		buildBat.StartInfo.FileName = batPath;
		buildBat.StartInfo.CreateNoWindow = false;
		buildBat.Start();
		buildBat.WaitForExit();
	}
}
