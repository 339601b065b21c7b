/*
 * Plays fixed guide sounds from public methods: one from an inspector-assigned clip at the origin,
 * and two by resource path through GTool.
 */
using UnityEngine;
using NewRoom;

namespace Guide
{
    public class GuidePlaySound : MonoBehaviour
    {
        public AudioClip audio_xinshou_001;
        public void PlayCamera001Sound()
        {
            SimpleAudioManager.PlaySound(audio_xinshou_001, Vector3.zero, 1, false, "");
        }

        public void PlayAwpFireSound()
        {
            GTool.PlaySoundByPath("awp_fire1", 1.0f);
        }

        public void PlayManDieSound()
        {
            GTool.PlaySoundByPath("man_die", 1.0f);
        }
    }
}
