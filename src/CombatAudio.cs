/*
 * Provides one shared audio hub: a singleton listener object that, in Awake, creates one child
 * AudioSource per sound category and a name lookup of the clips assigned in uiAudio. Callers play,
 * loop or stop a category by SoundType. Clips named by string come from that lookup first and from
 * AssetCache otherwise. Inst creates the object from a Resources prefab on first use.
 */
using Combat.Other;
using System.Collections.Generic;
using UnityEngine;

public class CombatAudio : MonoBehaviour
{
    private static CombatAudio mInst;
    public static CombatAudio Inst
    {
        get
        {
            if (mInst == null)
            {
                // Instantiating the prefab runs its Awake, which registers mInst.
                mInst = CreateAudioListen();
            }
            return mInst;
        }
    }

    public AudioListener listen;

    public AudioClip[] uiAudio;
    public Transform self;

    private Dictionary<SoundType, AudioSource> _dic = new Dictionary<SoundType, AudioSource>();
    private Dictionary<string, AudioClip> _ui = new Dictionary<string, AudioClip>();

    void Awake()
    {
        self = transform;
        mInst = this;

        // Adds a listener only when none was assigned in the prefab.
        if(listen == null)
        {
            listen = gameObject.AddComponent<AudioListener>();
        }

        // Each category is registered once; a second AddSound for the same type would throw,
        // because _dic.Add rejects duplicate keys.
        AddSound(SoundType.Music, Vector3.zero, true);
        AddSound(SoundType.SoundUI, Vector3.zero);
        AddSound(SoundType.Ambience, Vector3.up * -1.7f);
        AddSound(SoundType.Combat, Vector3.zero);
        AddSound(SoundType.RespawnVoice, Vector3.zero);
        AddSound(SoundType.FIGHT_EFF, Vector3.zero);
        AddSound(SoundType.FIGHT_AUDIO_SCENE, Vector3.zero);
        AddSound(SoundType.Voice, Vector3.zero);
        AddSound(SoundType.EFFECT, Vector3.zero);
        AddSound(SoundType.MediumSound, Vector3.zero);
        AddSound(SoundType.KILLSOUND, Vector3.zero);

        int count = uiAudio == null ? 0 : uiAudio.Length;
        for (int i = 0; i < count; i++)
        {
            // When two clips share a name, the first one wins.
            if (!_ui.ContainsKey(uiAudio[i].name))
            {
                _ui.Add(uiAudio[i].name, uiAudio[i]);
            }
        }
    }

    public void Play(SoundType type, string audioName)
    {
        // An unregistered type throws KeyNotFoundException, and the loop flag keeps whatever value
        // it was last given.
        _dic[type].clip = LoadAudio(audioName);
        _dic[type].Play();
    }

    public void Play(SoundType type, string audioName, bool isLoop)
    {
        _dic[type].clip = LoadAudio(audioName);
        _dic[type].loop = isLoop;
        _dic[type].Play();
    }


    public void Play(SoundType type, AudioClip clip)
    {
        _dic[type].clip = clip;
        _dic[type].Play();
    }

    public void Stop(SoundType type)
    {
        _dic[type].clip = null;
        _dic[type].Stop();
    }

    public AudioClip LoadAudio(string name)
    {
        // Empty names and "0" yield no clip.
        if (string.IsNullOrEmpty(name) || name.Equals("0"))
        {
            return null;
        }

        if (_ui != null && _ui.ContainsKey(name))
        {
            return _ui[name];
        }
        return AssetCache.Inst.LoadAsset(AssetType.AUDIO, name) as AudioClip;
    }

    private void AddSound(SoundType type, Vector3 pos)
    {
        AddSound(type, pos, 1f, false);
    }

    private void AddSound(SoundType type, Vector3 pos, bool loop)
    {
        AddSound(type, pos, 1f, loop);
    }

    private void AddSound(SoundType type, Vector3 pos, float volume, bool loop)
    {
        GameObject go = new GameObject(string.Format("{0}", type.ToString().ToLower()));
        AudioSource source = go.AddComponent<AudioSource>();
        // The volume argument is replaced by the player's music or sound setting, and a MusicInit
        // or SoundInit component is attached to match.
        if (type == SoundType.Music)
        {
            go.AddComponent<MusicInit>();
            volume = SystemSetStaticData.PlayerSetMusic;
        }
        else
        {
            volume = SystemSetStaticData.PlayerSetSound;
            go.AddComponent<SoundInit>();
        }
        source.volume = volume;
        source.loop = loop;
        source.playOnAwake = false;

        _dic.Add(type, source);

        go.transform.parent = transform;
        go.transform.localPosition = pos;
    }

    /// <summary>
    /// Unlike the other overload, this one keeps the given volume and attaches no init component.
    /// It shares _dic, so the type must not already be registered, which rules out every type Awake
    /// adds.
    /// </summary>
    private void AddSound(int owner, SoundType type, Vector3 pos, float volume, bool loop)
    {
        GameObject go = new GameObject(string.Format("{0}_{1}", owner, type.ToString().ToLower()));
        AudioSource source = go.AddComponent<AudioSource>();

        source.volume = volume;
        source.loop = loop;
        source.playOnAwake = false;

        _dic.Add(type, source);

        go.transform.parent = transform;
        go.transform.localPosition = pos;
    }

    public static CombatAudio CreateAudioListen()
    {
        if (mInst == null)
        {
            GameObject prefab = Resources.Load("Hud/UIFightComponent/__CombatAudio", typeof(GameObject)) as GameObject;
            prefab = GameObject.Instantiate(prefab) as GameObject;
            return prefab.GetComponent<CombatAudio>();
        }
        return mInst;
    }
}
