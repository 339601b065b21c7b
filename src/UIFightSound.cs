/*
 * Maps the AudioClips assigned in the inspector by clip name and exposes that mapping through a
 * static instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFightSound : MonoBehaviour
{
    private static UIFightSound mInst;
    public static UIFightSound Inst
    {
        get
        {
            return mInst;
        }
    }

    public AudioClip[] clips;

    Dictionary<string, AudioClip> dic = new Dictionary<string, AudioClip>();
    void Awake()
    {
        // Each Awake overwrites the instance, so the last one to wake wins.
        mInst = this;
    }

    // Use this for initialization
    void Start()
    {
        // Null slots are skipped; two clips with the same name make Dictionary.Add throw.
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i] != null)
            {
                dic.Add(clips[i].name, clips[i]);
            }
        }
    }

    /// <summary>
    /// Returns null for an unknown name, and for every name until Start has filled the dictionary.
    /// </summary>
    public AudioClip LoadAudio(string key)
    {
        if (dic.ContainsKey(key))
        {
            return dic[key];
        }
        return null;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
