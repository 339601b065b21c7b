/*
 * Plays guide background music on bgAudioSource, with fades stepped once per second. Three guide
 * messages drive it. The play message loads a clip and fades it in from silence. The close message
 * either stops playback at once or starts a fade-out. The volume message sets the level directly.
 * Start schedules Refresh every second and subscribes; OnDestroy unsubscribes, and Refresh
 * advances whichever fade flag is set.
 */
using UnityEngine;

//实现背景音乐的播放
public class GuideCombatAudio : MonoBehaviour
{
    public AudioSource bgAudioSource;
	private bool isGradientClose;
	private bool isGradientPlay;
    private float changeValue;

    void Start()
    {
        InvokeRepeating("Refresh", 0, 1);
        AddListevent();
    }

	//清理工作
    void OnDestroy()
    {
		ReleaseListener();    
    }

	private void Refresh() 
	{
		if (isGradientClose) 
		{
		 	GradientCloseSound();
		}
		if (isGradientPlay) 
		{
			GradientPlaySound();
		}
	}

	//增加监听
    private void AddListevent()
    {
        Broadcast.BroadcastMsg.Instance.AddListener<string>(GUIDE_MSG.GUIDE_PLAY_BG_SOUND.ToString(), OnPlayBGSound);
        Broadcast.BroadcastMsg.Instance.AddListener<float>(GUIDE_MSG.GUIDE_CLOSE_BG_SOUND.ToString(), OnCloseSound);
        Broadcast.BroadcastMsg.Instance.AddListener<float>(GUIDE_MSG.GUIDE_SET_BG_SOUND_VOLUME.ToString(), OnsSetSoundVolume);
    }

	//释放监听
    private void ReleaseListener()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener<string>(GUIDE_MSG.GUIDE_PLAY_BG_SOUND.ToString(), OnPlayBGSound);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<float>(GUIDE_MSG.GUIDE_CLOSE_BG_SOUND.ToString(), OnCloseSound);
        Broadcast.BroadcastMsg.Instance.ReleaseListener<float>(GUIDE_MSG.GUIDE_SET_BG_SOUND_VOLUME.ToString(), OnsSetSoundVolume);
    }

    //播放音频
    private void OnPlayBGSound(string value)
    {
        // A clip that fails to load leaves the current playback and flags as they are; otherwise
        // any fade-out is cancelled in favour of a fade-in.
        AudioClip clip = (AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, value);
        if (clip != null)
        {
            bgAudioSource.volume = 0;
            bgAudioSource.clip = clip;
            bgAudioSource.Play();
            isGradientClose = false;
            isGradientPlay = true;
        }
    }

	//下降音效
	private void GradientCloseSound()
    {      
		float value = bgAudioSource.volume;
		// Steps down by changeValue each tick. For example, from 0.5 with a step of 0.25 the
		// volume becomes 0.25 and then reaches 0. At that point playback stops, the clip is
		// cleared and volume resets to 0.4 for the next play.
		value-= changeValue;
        if (value <= 0)
        {
            bgAudioSource.Stop();
            bgAudioSource.clip = null;
			bgAudioSource.volume = 0.4f;
			isGradientClose =false;
        }
        else
        {
		    bgAudioSource.volume =  value;
        }  
	}

	//上升音效
	private void GradientPlaySound()
    {        
		float value = bgAudioSource.volume;
	    // Rises by 0.2 per tick from 0 and stops rising once it passes 0.4.
	    value += 0.2f;
		bgAudioSource.volume =  value;
		if (value > 0.4) 
		{
 			isGradientPlay = false;
		}
	}

    private void OnCloseSound(float value)
    {
		// 0 stops playback at once without a fade; any other value becomes the per-second fade
		// step.
		if (value == 0) {
			bgAudioSource.clip = null;
			bgAudioSource.Stop();
		} else {
			changeValue = value;
			isGradientClose = true;
		}
    }

    //设置音效音量
    private void OnsSetSoundVolume(float value)
    {
        if (bgAudioSource != null)
		{
			bgAudioSource.volume = value;
		}
    }
}
