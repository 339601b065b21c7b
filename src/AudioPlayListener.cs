// The project's sound player of a raid monster's model: the animation's events name a sound, played from the monster's audio source.
using UnityEngine;

public class AudioPlayListener : MonoBehaviour
{
    private AIBase _owner;

    public void Init(AIBase owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// Animation event: plays the named clip on the owner's audio source.
    /// </summary>
    public void PlayAudio(string clipName)
    {
        if (_owner == null || _owner.Source == null || string.IsNullOrEmpty(clipName))
        {
            return;
        }
        AudioClip clip = Resources.Load("Sound/" + clipName, typeof(AudioClip)) as AudioClip;
        if (clip != null)
        {
            _owner.Source.PlayOneShot(clip);
        }
    }
}
