// The project's footsteps of a player in the older fight controller: a footstep sound per step from the player's audio source.
using UnityEngine;

namespace Fighting
{
    public class FightWalkSway : MonoBehaviour
    {
        public string[] clips = { "footsteps_1", "footsteps_2" };
        public float Interval = 0.3f;

        private Component _controller;
        private Transform _skinRoot;
        private float _volume = 1f;
        private float _lastFootTime = -100f;
        private int _clipIndex;
        private AudioSource _audio;

        /// <summary>
        /// volume below 0 keeps full volume.
        /// </summary>
        public void Init(Component controller, Transform skinRoot, float volume)
        {
            _controller = controller;
            _skinRoot = skinRoot;
            _volume = volume < 0f ? 1f : volume;
            _audio = GetComponent<AudioSource>();
        }

        /// <summary>
        /// A step: plays the next footstep clip, at most once per Interval seconds.
        /// </summary>
        public void PlayerFoot(bool isSelf)
        {
            if (!enabled && isSelf)
            {
                return;
            }
            if (Time.time - _lastFootTime < Interval)
            {
                return;
            }
            _lastFootTime = Time.time;
            if (_audio == null)
            {
                _audio = GetComponent<AudioSource>();
            }
            if (_audio != null && clips.Length > 0)
            {
                _clipIndex = (_clipIndex + 1) % clips.Length;
                AudioClip clip = Resources.Load("Sound/" + clips[_clipIndex], typeof(AudioClip)) as AudioClip;
                if (clip != null)
                {
                    _audio.PlayOneShot(clip, _volume);
                }
            }
        }
    }
}
