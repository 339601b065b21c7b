/*
 * Holds a serialized array of monster effect settings as a ScriptableObject asset. GetMonEffs
 * returns the first entry whose model name and txuId both match. If none matches, it returns a
 * default MonEffs whose IsNull is true.
 */
using UnityEngine;
using Combat.Data;
using System;
using Combat;

public class RaidMonEffCfg : ScriptableObject
{
    public MonEffs[] cfgs;

    public MonEffs GetMonEffs(string modelName, int txuId)
    {
        MonEffs monEffs = MonEffs.NULL;
        foreach (var item in cfgs)
        {
            if (item.model == modelName && item.txuId == txuId)
            {
                monEffs = item;
                break;
            }
        }
        return monEffs;
    }
}

[System.Serializable]
public struct MonEffs
{
    public string model;
    public int txuId;
    public EffNode[] effNodes;

    public bool IsNull
    {
        get
        {
            return string.IsNullOrEmpty(model) || effNodes == null;
        }
    }

    public static MonEffs NULL
    {
        get
        {
            return new MonEffs();
        }
    }
}
