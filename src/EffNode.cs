/*
 * Serializable struct of two strings and two Vector3 values; a default instance has null strings
 * and zero vectors.
 */
using System;
using UnityEngine;

[Serializable]
public struct EffNode
{
    public string effname;
    public string bon;
    public Vector3 pos;
    public Vector3 rot;
}
