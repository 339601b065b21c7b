/*
 * Plays legacy Animation clips on a weapon model, chosen by clip names set in the inspector, and
 * plays matching sounds on audioSource. Fire picks one of three fire clips at random. Reloading
 * stretches the reload clip to a given duration. takeIn and takeOut restart their clips from the
 * start at TakeInOutSpeed. Each method checks that its clip exists before using it. A missing fire
 * clip still plays the fire sound, while a missing reload or take-in clip returns before any sound
 * plays. FightWeaponScript uses this class when its own animator is not open.
 */
using System;
using System.Collections;
using Fighting;
using UnityEngine;

namespace Fighting
{
    public class FightWponAnimation : MonoBehaviour
    {
        #region 武器动作名称

        /// <summary>
        /// Each string must match a clip name in the Animation component; an unmatched name makes
        /// the method that uses it skip its animation.
        /// </summary>
        public string Idle = "Idle";
        public string Reload = "Reload";
        public string Shoot = "Fire";
        public string TakeIn = "TakeIn";
        public string TakeOut = "TakeOut";
        public string Fire0 = "Fire0";
        public string Fire1 = "Fire1";
        public string Fire2 = "Fire2";
        public float FireAnimationSpeed = 1f;
        public float TakeInOutSpeed = 1f;

        #endregion

        #region 播放声音

        public AudioSource audioSource;
        public AudioClip BulletAtFloor, SoundTakeIn, SoundFire, SoundReload;
        public AudioClip[] SoundC4, SoundKinfe;//0全装 有引流段动画音效，全装无引流段动画音效，引流动画音效（射中音效）

        #endregion

        private int index;
        private string fireString = String.Empty;

        void Awake()
        {
            // Starts the idle clip looping on wake, but only if the model has an Idle clip.
            if (animation[Idle] != null)
            {
                animation.Play(Idle);
                animation.wrapMode = WrapMode.Loop;
            }
        }
        /// <summary>
        /// 开火动画
        /// 防止武器上3个分支做动画，则随机取它们中的1个
        /// </summary>
        public void Fire()
        {
            animation.wrapMode = WrapMode.Loop;
            System.Random rd = new System.Random();

            // Next(0, 3) returns 0, 1 or 2, so one of the three cases always sets fireString; for
            // example 1 picks Fire1.
            index = rd.Next(0, 3);

            switch (index)
            {
                case 0:
                    fireString = Fire0;
                    break;
                case 1:
                    fireString = Fire1;
                    break;
                case 2:
                    fireString = Fire2;
                    break;
                default:
                    break;
            }
            // If the chosen clip is missing, no animation plays, but the fire sound below still
            // does.
            if (animation[fireString] != null)
            {
                animation.Rewind(fireString);
                animation[fireString].speed = FireAnimationSpeed;
                animation.Play(fireString);
            }

            //调用播放枪声
            playSound(SoundFire);
        }

        public void FixingBombFire()
        {
            if (animation[Fire0] != null)
            {
                animation.Rewind(Fire0);
                // Plays at a fixed speed of 0.3 instead of FireAnimationSpeed.
                animation[Fire0].speed = 0.3f;
                animation.Play(Fire0);
            }
            playSound(SoundFire);
        }

        public void StopFixingBomb()
        {
            if (animation[Idle] != null)
            {
                animation.Play(Idle);
                animation.wrapMode = WrapMode.Loop;
            }
        }
        /// <summary>
        /// 子弹射到地面上的声音延迟0.5s
        /// </summary>
        /// <returns></returns>
        IEnumerator playBullerAtFloor()
        {
            // This runs only when started with StartCoroutine. The hit sound plays 0.5 seconds
            // later, and only if a clip is assigned.
            yield return new WaitForSeconds(0.5f);
            if (BulletAtFloor != null)
            {
                playSound(BulletAtFloor);
            }
        }


        #region 装填弹药
        public void Reloading(float reloadTime)
        {
            if (animation[Reload] == null)
            {
                return;
            }

            animation.wrapMode = WrapMode.Loop;
            // Stopping and rewinding before Play restarts a reload that is already running from
            // frame zero.
            animation.Stop(Reload);
            // Speed is clip length divided by the wanted duration. For example, a 2-second clip
            // with reloadTime 1 plays at speed 2 and ends in 1 second. reloadTime must be
            // positive, since 0 gives an infinite speed.
            animation[Reload].speed = animation[Reload].clip.length / reloadTime;     // 计算动画作用于实际结束时间内播放完毕所需的速度  播放的速度
            animation.Rewind(Reload);       // 设置播放动画进度为0
            animation.Play(Reload);
            //播放装填弹药声
            playSound(SoundReload);
        }
        #endregion

        public void takeIn()
        {
            if (animation[TakeIn] == null)
            {
                return;
            }
            animation.wrapMode = WrapMode.Loop;
            animation.Rewind(TakeIn);
            animation[TakeIn].speed = TakeInOutSpeed;
            // Sets the time to zero along with Rewind, so the take-in always starts from its first
            // frame.
            animation[TakeIn].time = 0;
            animation.Play(TakeIn);
            //播放换枪声
            playSound(SoundTakeIn);
        }

        public void takeOut()
        {
            if (animation[TakeOut] == null)
            {
                return;
            }
            animation.wrapMode = WrapMode.Loop;
            animation.Rewind(TakeOut);
            animation[TakeOut].speed = TakeInOutSpeed;
            animation[TakeOut].time = 0;
            animation.Play(TakeOut);
        }

        #region 播放声音片段

        private void playSound(AudioClip sound)
        {
            // Sound plays only when audioSource is assigned; PlayOneShot lets overlapping shots
            // sound together.
            if (audioSource != null && audioSource != null)
            {
                audioSource.clip = sound;
                audioSource.PlayOneShot(sound);
            }
        }

        #endregion
    }
}
