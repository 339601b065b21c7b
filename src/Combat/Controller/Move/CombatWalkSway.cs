// The project's footsteps and view bob of the player's walk: a footstep sound per step, the first-person root bobbing while steps come.
using UnityEngine;

namespace Combat.Controller.Move
{
    public class CombatWalkSway
    {
        private Walk _walk;
        private float _lastFootTime = -100f;
        private int _clipIndex;
        private float _bobTime;
        private float _bobY;
        private Vector3 _restPos;
        private bool _hasRest;

        public void SetWalkData(Walk walk)
        {
            _walk = walk;
            _hasRest = false;
        }

        /// <summary>
        /// A step: plays the next footstep clip, at most once per walk.Interval seconds.
        /// </summary>
        public void PlayerFoot(bool isSelf)
        {
            if (_walk == null || Time.time - _lastFootTime < _walk.Interval)
            {
                return;
            }
            _lastFootTime = Time.time;
            if (_walk.audio != null && _walk.clips != null && _walk.clips.Length > 0)
            {
                _clipIndex = (_clipIndex + 1) % _walk.clips.Length;
                AudioClip clip = Resources.Load("Sound/" + _walk.clips[_clipIndex], typeof(AudioClip)) as AudioClip;
                if (clip != null)
                {
                    _walk.audio.PlayOneShot(clip);
                }
            }
        }

        /// <summary>
        /// Bobs the first-person root up and down while steps come, and eases it back to rest when they stop.
        /// </summary>
        public void OnFixedUpdate()
        {
            if (_walk == null || _walk.firstRoot == null)
            {
                return;
            }
            if (!_hasRest)
            {
                _restPos = _walk.firstRoot.localPosition;
                _hasRest = true;
            }
            bool walking = Time.time - _lastFootTime <= _walk.Interval * 2f;
            float target = 0f;
            if (walking)
            {
                _bobTime += _walk.walkBobbingSpeed;
                target = Mathf.Sin(_bobTime) * _walk.bobbingAmount * 0.1f;
            }
            _bobY = Mathf.Lerp(_bobY, target, Time.fixedDeltaTime * _walk.smooth);
            _walk.firstRoot.localPosition = new Vector3(_restPos.x, _restPos.y + _bobY, _restPos.z);
        }
    }
}
