/*
 * Keeps this object's AudioSources, optionally one per direct child, and a UIPlaySound at the
 * player's sound volume. The volume is applied in Awake and again on each OnSoundVolumeChanged
 * event until OnDestroy unsubscribes.
 */
using UnityEngine;

// SoundInit
public class SoundInit : MonoBehaviour
{


    private AudioSource[] audioSources;
    private AudioSource[] childAudioSources;
    private UIPlaySound playSound;
    //是否子对象也有audiosource
    public bool isChildHaveAudio=false;

    private void Awake()
    {
        //得到物体上附带的所有音频
        audioSources = gameObject.GetComponents<AudioSource>();
        playSound = gameObject.GetComponent<UIPlaySound>();

        if (isChildHaveAudio)
        {

            int count=transform.childCount;

            childAudioSources=new AudioSource[count];

            for(int i=0;i<count;i++)
            {

                // Children without an AudioSource leave null slots, which the loop below skips.
                childAudioSources[i]=transform.GetChild(i).gameObject.GetComponent<AudioSource>();
            }
        }


        ResetSoundVolume(SystemSetStaticData.PlayerSetSound);
        GameStaticData.OnSoundVolumeChanged += ResetSoundVolume;
    }


    void OnDestroy()
    {
        // Unsubscribing keeps the static event from calling into this destroyed component.
        GameStaticData.OnSoundVolumeChanged -= ResetSoundVolume;
    }


    // Called when the value of the sound volume changes
    private void ResetSoundVolume(float volume)
    {
       

        //改变所有音频的音量
        foreach (AudioSource audio in audioSources)
        {
            audio.volume = volume;
        }

        if (childAudioSources != null)
        {

            foreach (AudioSource audio in childAudioSources)
            {
                if(!audio)continue;

                audio.volume = volume;
            }
        }
		// The UIPlaySound is optional; when present, its volume follows the same setting.
		if (playSound != null) {
			playSound.volume = volume;
		}
    }
}
