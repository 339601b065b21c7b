/*
 * Four members numbered implicitly, from NONE at 0 through MEMBERINFO at 3.
 */
using System;

[Serializable]
public enum HistoryType
{
    NONE,
    GVGINTERNATIONINFO,
    GVGINFO,
    MEMBERINFO
}
