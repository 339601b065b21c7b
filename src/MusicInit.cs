/*
 * Keeps this object's AudioSources, and optionally one per direct child, at the player's music
 * volume. Awake applies the current setting and subscribes to the change event, and OnDestroy
 * removes the subscription so the static event no longer calls a destroyed component.
 */
using UnityEngine;

// MusicInit
public class MusicInit : MonoBehaviour
{

  
    private AudioSource[] audioSources;

    private AudioSource[] childAudioSources;

    public bool isChildHaveAudio=false;

    private void Awake()
    {
        //得到物体上附带的所有音频
        audioSources = gameObject.GetComponents<AudioSource>();

        if (isChildHaveAudio)
        {

            // Only direct children, and only the first AudioSource on each, are collected.
            int count=transform.childCount;

            childAudioSources=new AudioSource[count];

            for(int i=0;i<count;i++)
            {

                // Children without an AudioSource leave null slots, which the volume loop skips.
                childAudioSources[i]=transform.GetChild(i).gameObject.GetComponent<AudioSource>();
            }
        }

        ResetSoundVolume(SystemSetStaticData.PlayerSetMusic);

        GameStaticData.onMusicVolumeChanged += ResetSoundVolume;
    }


    void OnDestroy()
    {
        GameStaticData.onMusicVolumeChanged -= ResetSoundVolume;
    }


    // Called when the value of the music volume changes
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
    }
}
