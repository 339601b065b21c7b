/*
 * Shows a hit-direction indicator when a BeHitShow message arrives with a rotation angle, and
 * hides it again about one second later. Init subscribes Show and Clear removes it. OnUpdate must
 * run every frame to advance the timer that Show resets to zero.
 */
using UnityEngine;
using Combat.Data;

namespace UIFight.Part
{
    [System.Serializable]
    public class BeHit : PartBase
    {
        public GameObject root;

        public Transform beHitTex;

        public Transform beHitDir;

        /// <summary>
        /// Starts above the one-second limit, so the first OnUpdate parks the indicator off screen
        /// until a hit arrives.
        /// </summary>
        float time = 2;

        public BeHit()
        {
        }

        public void Init()
        {
            EventNotify.Add<float>((ushort)MessageID.BeHitShow, Show);
        }

        public override void Clear()
        {
            EventNotify.Release<float>((ushort)MessageID.BeHitShow, Show);
        }

        public void OnUpdate()
        {
            time += Time.deltaTime;
            if (time > 1)
            {
                Hide();
            }
        }

        public void Show(float rotation)
        {
            Log("Show ", rotation);
            this.time = 0f;
            this.root.transform.localPosition = Vector3.zero;
            if (null != this.beHitDir)
            {
                this.beHitDir.localRotation = Quaternion.identity;
                this.beHitDir.Rotate(Vector3.forward, rotation, Space.Self);
            }
        }

        public void Hide()
        {
            this.root.transform.localPosition = Vector3.right * 10000;
        }
    }
}
