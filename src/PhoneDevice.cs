/*
 * Keeps the GPU matching table in a static list and uses it to rate the current GPU. Init must run
 * first: it appends one Device per ROW, and with an empty list GetGraphicsLevel returns -1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PhoneDevice
{
    public static List<Device> cpu = new List<Device>();

    public static List<Device> gpu = new List<Device>();

    private static int[] MEMORY = new int[] {
        1024 - 256,
        1024 + 256,
        1024 * 3
    };

    public static void Init()
    {
        GpuXml configXml = new GpuXml(ParseGPU);
    }

    private static void ParseGPU(System.Xml.XmlNode node)
    {
        Device device = new Device();
        device.Parse(node);
        Debug.Log("ParseGPU -> " + device);
        gpu.Add(device);
    }

    public static int GetCPULevel(ref string error)
    {
        int max = cpu.Count;
        int level = 100;

        return level;
    }

    public const int RVGRAM = 1024 / 2;

    /// <summary>
    /// Rows are tried in list order and the loop stops at the first full match, so earlier rows
    /// win. Partial matches before that row can lower the level from the 255 start value. A level
    /// still at 255 is returned as -1.
    /// </summary>
    public static int GetGraphicsLevel(ref string error)
    {
        int max = gpu.Count;
        byte level = 255;
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        string name = UnityEngine.SystemInfo.graphicsDeviceName.ToLower();
        int memory = UnityEngine.SystemInfo.graphicsMemorySize;
        bool find = false;
        for (int i = 0; i < max; i++)
        {
            gpu[i].Compare(name, memory, ref level, ref find, ref builder);
            if (find)
            {
                break;
            }
        }
        error = builder.ToString();
        return level == 255 ? -1 : level;
    }
}
