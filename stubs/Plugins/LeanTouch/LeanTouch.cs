// Replaces Lean Touch: LeanTouch makes fingers from the engine's Input touches (or the mouse) each frame and raises the finger events.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
    public class LeanTouch : MonoBehaviour
    {
        private const int MouseFingerIndex = -1;
        private const float ReferenceDpi = 200f;

        public static event Action<LeanFinger> OnFingerDown;
        public static event Action<LeanFinger> OnFingerSet;
        public static event Action<LeanFinger> OnFingerUp;

        private static List<LeanFinger> fingers = new List<LeanFinger>();
        private static int lastFrame = -1;

        public static float ScalingFactor
        {
            get
            {
                float dpi = Screen.dpi;
                if (dpi <= 0f)
                {
                    return 1f;
                }
                return ReferenceDpi / dpi;
            }
        }

        private void Update()
        {
            // Several LeanTouch components may be alive; the fingers are read once per frame.
            if (lastFrame == Time.frameCount)
            {
                return;
            }
            lastFrame = Time.frameCount;

            for (int i = 0; i < fingers.Count; i++)
            {
                LeanFinger finger = fingers[i];
                finger.LastSet = finger.Set;
                finger.Set = false;
                finger.LastScreenPosition = finger.ScreenPosition;
            }

            int touchCount = Input.touchCount;
            for (int i = 0; i < touchCount; i++)
            {
                UnityEngine.Touch touch = Input.GetTouch(i);
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                {
                    AddFinger(touch.fingerId, touch.position);
                }
            }
            if (touchCount == 0 && Input.GetMouseButton(0))
            {
                Vector3 mouse = Input.mousePosition;
                AddFinger(MouseFingerIndex, new Vector2(mouse.x, mouse.y));
            }

            // Only down, set and up events are raised here. Lean Touch also raises tap and swipe
            // events when a finger lifts, which this stub never does.
            LeanFinger[] current = fingers.ToArray();
            for (int i = 0; i < current.Length; i++)
            {
                LeanFinger finger = current[i];
                if (finger.Down && OnFingerDown != null)
                {
                    OnFingerDown(finger);
                }
                if (finger.Set && OnFingerSet != null)
                {
                    OnFingerSet(finger);
                }
                if (finger.Up && OnFingerUp != null)
                {
                    OnFingerUp(finger);
                }
            }
            fingers.RemoveAll(f => !f.Set);
        }

        private static void AddFinger(int index, Vector2 screenPosition)
        {
            LeanFinger finger = fingers.Find(f => f.Index == index);
            if (finger == null)
            {
                finger = new LeanFinger();
                finger.Index = index;
                finger.StartScreenPosition = screenPosition;
                finger.LastScreenPosition = screenPosition;
                fingers.Add(finger);
            }
            finger.ScreenPosition = screenPosition;
            finger.Set = true;
        }
    }
}
