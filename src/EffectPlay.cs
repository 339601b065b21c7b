/*
 * Plays the single assigned particle system when Play is called from outside.
 */
using UnityEngine;

public class EffectPlay : MonoBehaviour {

    public ParticleSystem particleSystem;

    public void Play()
    {
        particleSystem.Play();
    }

}
