/*
 * Keeps two flags, autoaim and forcesleep, each with its own real-time deadline, and OnUpdate
 * clears a flag once its deadline has passed. For expiry to happen, OnUpdate must be called every
 * frame.
 */
using UnityEngine;
using System;

namespace Combat.Data
{
    [Serializable]
    public class AutoAim
    {
        public float sleepTime = 0.2f;
        public float aimTime = 2;
        public bool autoaim = false;
        public bool forcesleep = false;

        float stime = 0;
        float atime = 0;

        public void OnUpdate()
        {
            if (autoaim && Time.realtimeSinceStartup > atime)
            {
                autoaim = false;
            }

            if (forcesleep && Time.realtimeSinceStartup > stime)
            {
                forcesleep = false;
            }

        }

        public void AutoaimActive(bool active)
        {
            // Turning the flag off keeps the old deadline. Turning it on restarts the deadline
            // aimTime seconds from now.
            atime = active ? Time.realtimeSinceStartup + aimTime : atime;
            autoaim = active;
        }

        public void AutosleepActive(bool active)
        {
            // The sleep length comes from GameOption.Inst.aimsleep, not from a field of this
            // class.
            stime = active ? Time.realtimeSinceStartup + GameOption.Inst.aimsleep : stime;
            forcesleep = active;
        }

        public void OnEnded()
        {
            // After an end, forced sleep lasts aimTime seconds.
            stime = Time.realtimeSinceStartup + aimTime;
            forcesleep = true;
        }

        public void Clear()
        {
            // Restarts both deadlines but leaves the flags as they are.
            stime = Time.realtimeSinceStartup + GameOption.Inst.aimsleep;
            atime = Time.realtimeSinceStartup + aimTime;
        }
    }
}
