/*
 * Plays a named clip on this object's AudioSource, loading it through AssetCache as an AUDIO asset
 * and replacing the current clip first.
 */
using UnityEngine;

//高于模型层，和模型UI解耦
public class PlayerSound : MonoBehaviour {
    AudioSource audioSource;

    // Use this for initialization
    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void Play(string clipname)
    {        
        audioSource.clip = (AudioClip)AssetCache.Inst.LoadAsset(AssetType.AUDIO, clipname);  
        audioSource.Play();
    }
}
