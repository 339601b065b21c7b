/*
 * Starts or stops every particle system in the assigned list together, in list order.
 */
using UnityEngine;
using System.Collections.Generic;
public class FxPlay : MonoBehaviour 
{
    public List<ParticleSystem> _particleSystems;

    public void Play()
    {
        foreach (ParticleSystem es in _particleSystems)
        {
            es.Play();
        }
    }

    public void Stop()
    {
        foreach (ParticleSystem es in _particleSystems)
        {
            es.Stop();
        }
    }
}
