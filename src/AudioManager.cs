/*
 * Plays game audio through three AudioSource fields. uisound sits on this object and plays
 * overlapping one-shot UI clips. bgsound sits on the first child and holds one looping-capable
 * clip. BgMusic is assigned separately. Clips come from Resources under "Audios/" or from
 * AssetCache.Inst by name. Start overwrites listener, uisound and bgsound with the components
 * found on this object and its first child, and Update keeps this object's rotation in step with
 * FollowObj.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    private Transform mtarget;

    public Transform target
    {
        get
        {
            return mtarget;
        }
        set
        {
            mtarget = value;
        }
    }
    private Transform self;
    public AudioListener listener;
    public AudioSource uisound;
    public AudioSource bgsound;
    public AudioSource BgMusic;
    public Transform FollowObj;

    public void PlayStop()
    {
        if (uisound)
        {
            uisound.Stop();
        }
    }

    /// <summary>
    /// 播放窗口音效
    /// </summary>
    public void PlayUISound(string name, bool isFullPath = false)
    {
        // With isFullPath false, a name such as "click" loads "Audios/click" from a Resources
        // folder.
        string path = isFullPath ? name : "Audios/" + name;
        AudioClip clip = (AudioClip)Resources.Load(path, typeof(AudioClip));
        if (uisound)
        {
            // PlayOneShot layers the clip over whatever uisound is already playing instead of
            // replacing its clip.
            uisound.PlayOneShot(clip);
        }
    }

    /// <summary>
    /// 播放窗口热更音效
    /// </summary>
    public void PlayUISoundHot(string name, float vol = 1)
    {
        if (uisound)
        {
            // vol scales only this one shot, not uisound.volume.
            uisound.PlayOneShot((AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, name), vol);
        }
    }


    public void Play2DSound(string name)
    {

    }

    public void Play3DSound(string name)
    {

    }

    public void PlayBackgroundSound(string name)
    {
        if (bgsound == null)
        {
            // This falls back to the same first-child lookup Start uses, so the object needs at
            // least one child.
            bgsound = transform.GetChild(0).audio;
        }

        if (bgsound != null)
        {
            bgsound.clip = (AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, name);
            // Assigning a new clip and calling Play restarts playback from the beginning.
            bgsound.Play();
        }
    }
    /// <summary>
    /// 播放背景音乐
    /// </summary>
    public void PlayBgMusic(string name)
    {
        if (BgMusic != null)
        {
            BgMusic.clip = (AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, name);
            BgMusic.Play();
        }
    }

    //在结算界面中，有一个是否减半声音的提示。每次调用时，原声音都会减半声音
    public void MusicVolChange(bool down)
    {
        if (BgMusic != null)
        {
            // Keep down/up calls paired. From 0.8, one call with down gives 0.4 and one call with
            // up returns it to 0.8, but Unity clamps volume to 1, so raising from 0.6 gives 1, not
            // 1.2.
            if (down)
                BgMusic.volume *= 0.5f;
            else
                BgMusic.volume /= 0.5f;
        }
    }

    /// <summary>
    /// 播放定时循环背景音效
    /// </summary>
    /// <param name="audioName">音效名称</param>
    /// <param name="second">持续播放时间</param>
    public void TimingPlaySound(string audioName, float second)
    {
        // Each call adds a separate AudioSource to the room's audiolst object, so overlapping
        // calls play several loops at once.
        AudioSource source = NewRoom.RoomManager.Inst.audiolst.gameObject.AddComponent<AudioSource>();
        AudioClip clip = (AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, audioName);
        source.clip = clip;
        source.loop = true;
        source.Play();
        //把音效定时销毁
        Destroy(source, second);
    }

    void Start()
    {
        self = this.transform;
        listener = this.GetComponent<AudioListener>();
        uisound = this.audio;

        bgsound = self.GetChild(0).audio;
    }

    void Update()
    {
        if (FollowObj == null) return;
        // Only the local rotation is copied, not the world rotation.
        self.localRotation = FollowObj.localRotation;
    }
}
