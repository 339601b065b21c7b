/*
 * Static helpers that play audio clips and then control them by GameObject name. Clips come from a
 * Resources path, from CombatAudio by resource name, or from an id resolved through XmlsManager
 * and AssetCache. Most playing overloads create a new GameObject with an AudioSource at a
 * position. Non-looping objects are destroyed after the clip's length. An empty name falls back to
 * AudioSource.PlayClipAtPoint and returns null. StopSound, ContineSound, SetSoundVolume and
 * TweenSoundVol find a source again with GameObject.Find(name), so the name given at play time is
 * the handle.
 */
using UnityEngine;

//简易声音管理器
//这个类可以放到某个对象上游戏过程中使用
public class SimpleAudioManager : MonoBehaviour {

    public SimpleAudioManager()
    {
        
    }

    /// <summary>
    /// 播放音效文件(挂载在gameObject上)
    /// </summary>
    /// <param name="path">播放文件的路径</param>
    /// <param name="loop">是否循环播放</param>
    /// <param name="isMusic">是否背景音乐</param>
    /// <param name="name">Music的对象名</param>
    /// <returns></returns>
    public static void PlaySound(string path, bool loop = false, bool isMusic = false, string name = "AudioSource")
    {
        
        // The as-cast yields null when the path is missing or is not an AudioClip. A warning is
        // logged instead of throwing.
        AudioClip ac = Resources.Load(path) as AudioClip;
        if (ac != null)
        {
            // Plays at the world origin with the player's sound setting as volume.
            PlaySound(ac, Vector3.zero, loop, isMusic, name);
        }
        else
        {
            Debug.LogWarning("尝试播放声音，但是失败了：" + path); 
        }      
    }
    /// <summary>
    /// 使用attached创建一个声音资源。
    /// </summary>
    /// <param name="ac">音效文件</param>
    /// <param name="sourcePos">挂载的位置</param>
    /// <param name="loop">是否循环播放</param>
    /// <param name="isMusic">暂时无用</param>
    /// <param name="name">与音效相关的Object名</param>
    /// <returns></returns>
    public static GameObject PlaySound(AudioClip ac, Vector3 sourcePos, bool loop = false, bool isMusic = false, string name = "AudioSource")
    {
        if (ac == null)
        {
            Debug.LogWarning("Play Sound AC Is Null");
            return null;
        }
        //创建一个对象
        GameObject obj = new GameObject();
        //定位这个对象
        obj.transform.position = sourcePos;
        // This name is the lookup key for the stop, resume and volume helpers. Several sources
        // sharing the default "AudioSource" make GameObject.Find pick just one of them.
        obj.name = name;
        AudioSource audioSource = obj.AddComponent<AudioSource>();
        audioSource.clip = ac;
        audioSource.loop = loop;
        audioSource.volume = SystemSetStaticData.PlayerSetSound;
        audioSource.Play();
        // One-shot sources remove themselves when the clip ends. Looping ones stay until StopSound
        // destroys them.
        if (!loop) { Destroy(obj, ac.length); }
        return obj;
    }

    public static GameObject PlaySound(AudioClip ac, Vector3 sourcePos, float volume, bool loop = false,string name = "")
    {
       
        {
            if (ac == null)
            {
                Debug.LogWarning("Play Sound AC Is Null");
                return null;
            }



            // Without a name, Unity's fire-and-forget PlayClipAtPoint is used. Null is returned
            // because there is nothing to find or stop later.
            if (string.IsNullOrEmpty(name))
            {
                AudioSource.PlayClipAtPoint(ac, sourcePos, volume);
                return null;
            }

            GameObject obj = new GameObject();
            obj.transform.position = sourcePos;
            obj.name = name;
            AudioSource audioSource = obj.AddComponent<AudioSource>();
            audioSource.clip = ac;
            audioSource.loop = loop;
            audioSource.volume = volume;
            audioSource.Play();
            if (!loop) { Destroy(obj, ac.length); }

            return obj;
        }
    }


    public static GameObject PlaySound(string resName, Vector3 sourcePos, float volume, bool loop = false, string name = "")
    {
        // Resolves the clip through CombatAudio, then delegates to the volume overload above.
        AudioClip ac = GetClip(resName);
        if (ac == null)
        {
            Debug.LogWarning("Play Sound AC Is Null");
            return null;
        }
        return PlaySound(ac, sourcePos, volume, loop, name);
    }
    /// <summary>
    /// 关闭声音
    /// </summary>
    /// <param name="name"></param>
    public static void StopSound(string name = "AudioSource", bool forever = true)
    {
        // GameObject.Find matches only active objects, by name.
        GameObject go = GameObject.Find(name);
        if (go != null)
        {
            AudioSource audioSource = go.GetComponent<AudioSource>();
            audioSource.Stop();
            // With forever false the object survives, stopped, so ContineSound can restart it.
            if (forever)
            {
                DestroyObject(go);
            }
        }
    }


    /// <summary>
    /// 继续播放
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public static bool ContineSound(string name)
    {
        bool isSucess = false;
        GameObject go = GameObject.Find(name);
        if (go != null)
        {
            AudioSource audioSource = go.GetComponent<AudioSource>();
            if (!audioSource.isPlaying)
            {
                audioSource.Play();
            }
            // Returns true whenever the object exists, even if it was already playing.
            isSucess = true;
        }
        return isSucess;
    }

    /// <summary>
    ///  该变音量
    /// </summary>
    /// <param name="name"></param>
    /// <param name="volume">音量</param>
    public  static  void  SetSoundVolume(string name,float volume){
        GameObject go = GameObject.Find(name);
        if (go != null)
        {
            AudioSource audioSource = go.GetComponent<AudioSource>();
            audioSource.volume = volume;
        }
    }

    /// <summary>
    /// 渐进Volume  注意：name是进入到点取的对象名
    /// </summary>
    /// <param name="name"></param>
    /// <param name="vol"></param>
    /// <param name="dur"></param>
    public static  void TweenSoundVol( string name,float vol,float dur)
    {
        GameObject go = GameObject.Find(name);
        if (go!=null){
            // Volume changes over dur seconds through TweenVolume on the found object.
            TweenVolume.Begin(go,dur,vol);
        }
    }

    /// <summary>
    /// 通过资源名播放声音
    /// </summary>
    /// <param name="source"></param>
    /// <param name="resName"></param>
    /// <param name="vol"></param>
    public static void PlaySound(AudioSource source, string resName, float vol)
    {
        AudioClip ac = GetClip(resName);
        if (ac != null)
        {
            // Stops first so the caller's existing source is reused with the new clip and volume.
            // A null clip leaves the source untouched.
            if (source.isPlaying)
            {
                source.Stop();
            }
            source.clip = ac;
            source.volume = vol;
            source.Play();
        }
    }

    /// <summary>
    /// Same as the resource-name overload but takes a clip directly. Null does nothing.
    /// </summary>
    public static void PlaySound(AudioSource source,AudioClip ac,float vol)
    {
        if (ac != null)
        {
            if (source.isPlaying)
            {
                source.Stop();
            }
            source.clip = ac;
            source.volume = vol;
            source.Play();
        }
    }

    public static void Play2DSound(string resName, float vol, string name = "", bool loop = false)
    {
        AudioClip ac = GetClip(resName);
        if (ac != null)
        {
            // Both branches play at the world origin. Only the named branch honours loop and can
            // be found later.
            if (string.IsNullOrEmpty(name))
            {
                AudioSource.PlayClipAtPoint(ac, Vector3.zero, vol);
            }
            else
            {
                PlaySound(ac,Vector3.zero,vol,loop,name);             
            }
        }
    }

    public static AudioClip GetClip(int soundId)
    {
        AudioClip ac = null;

        // The id maps to a resource record whose resName is loaded as an AUDIO asset. Any missing
        // step returns null.
        Resourcedata _db = XmlsManager.Inst.resourcedata.getDataById(soundId);

        if (_db != null)
        {
            var _o = AssetCache.Inst.LoadAsset(AssetType.AUDIO, _db.resName);
            if (_o != null)
            {
                ac = _o as AudioClip;
            }
        }

        return ac;
    }

    public static AudioClip GetClip(string resName)
    {
        AudioClip ac = null;

        // No null check here. Callers of this method test the result themselves.
        ac = CombatAudio.Inst.LoadAudio(resName);

        return ac;
    }
}
