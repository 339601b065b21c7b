/*
 * Plays sounds by resource id. The id is looked up in the resource data, the clip is loaded
 * through AssetCache by resource name, and it is played as a one-shot at a world point or on a
 * given AudioSource. The list helpers copy a monster's hit or die sound ids.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// pve音频播放器
/// </summary>
public class PveAudioPlayer
{
    private static PveAudioPlayer _instance;

    public PveAudioPlayer()
    { 
    }

    public static PveAudioPlayer Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PveAudioPlayer();
            }
            return _instance;
        }
    }

    /// <summary>
    ///  在某点暂放音效
    /// </summary>
    public void PlayAtPoint(int soundId, Vector3 pos)
    {
        var resData = XmlsManager.Inst.resourcedata.getDataById(soundId);
        if (resData != null)
        {
            var obj = AssetCache.Inst.LoadAsset(AssetType.AUDIO, resData.resName);
            if (obj != null)
            {
                // PlayClipAtPoint makes a temporary source that Unity removes after the clip ends,
                // so nothing here needs cleanup.
                AudioSource.PlayClipAtPoint(obj as AudioClip, pos);
            }
        }
    }

    /// <summary>
    /// 持续播放声音
    /// </summary>
    public void PlayBySource(AudioSource source, int soundId)
    {
        var resData = XmlsManager.Inst.resourcedata.getDataById(soundId);
        // The clip is replaced and restarted only when the source has none or holds one with a
        // different name. With the same name, playback carries on as it is.
        if (resData != null && ((source.clip != null && resData.resName != source.clip.name) || source.clip == null))
        {
            var obj = AssetCache.Inst.LoadAsset(AssetType.AUDIO, resData.resName);
            if (obj != null)
            {
                source.clip = obj as AudioClip;
                source.Play();
            }
        }
    }

    public List<int> GetHitClip(Pvemonster monsterData)
    {
        List<int> result = new List<int>();
        // A null array gives an empty list, not null; GetDieClip does the same.
        int[] hitClip = monsterData.hitSound;
        if (hitClip != null)
        {
            for (int i = 0; i < hitClip.Length; i++)
            {
                result.Add(hitClip[i]);
            }
        }
        return result;
    }

    public List<int> GetDieClip(Pvemonster monsterData)
    {
        List<int> result = new List<int>();
        int[] dieClip = monsterData.dieSound;
        if (dieClip != null)
        {
            for (int i = 0; i < dieClip.Length; i++)
            {
                result.Add(dieClip[i]);
            }
        }
        return result;
    }
}
