/*
 * Walks a directory tree depth first and adds to result every file path that passes filter, or
 * every file when filter is null; result is appended to, never cleared.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class FileTool
{
    public static void FetchFilesFromDir(ref List<string> result, string dir, Function<bool, string> filter)
    {
        string[] entries = Directory.GetFileSystemEntries(dir);
        for (int i = 0; i < entries.Length; ++i)
        {
            if (Directory.Exists(entries[i]))
                FetchFilesFromDir(ref result, entries[i], filter);
            else
            {
                if (filter == null || (filter != null && filter(entries[i])))
                    result.Add(entries[i]);
            }
        }
    }
}
