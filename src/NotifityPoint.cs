/*
 * Shows or hides a red dot on a UI object from the count held by a NotifityPointController found
 * by type and level. At Start the component looks up its controller, registers itself in the
 * manager's AllPoints list, recomputes the controller's count and draws. OnDestroy takes it out of
 * that list again. A point with no matching controller is neither registered nor drawn by Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;




    public class NotifityPoint : MonoBehaviour
    {
        public NotifityPointType NotifityPointType;
        public int Level;
        public GameObject RedPoint;
        /// <summary>
        /// Mirrors whether UpdateData last hid RedPoint; it is excluded from serialization, so it
        /// starts false on each load.
        /// </summary>
        [NonSerialized]
        public bool isHide;
        public GameObject otherPoint;

        private NotifityPointController _controller;

        void Start()
        {
            _controller = NotifityPointManager.Instance.FindController(NotifityPointType, Level);
            if (_controller != null)
            {
                NotifityPointManager.Instance.AllPoints.Add(this);
                _controller.GetRedCount();
                UpdateData();
            }
        }

        void OnDestroy()
        {
            NotifityPointManager.Instance.AllPoints.Remove(this);
        }

        public void UpdateData()
        {
            if (otherPoint != null)
            {
                otherPoint.SetActive(false);
            }
            // Expects _controller to be set. otherPoint is switched off first, so only a count of
            // 2 leaves it visible; 0 hides everything, and any value other than 0 or 2 shows
            // RedPoint.
            if (_controller.RedCount == 0)
            {
                RedPoint.gameObject.SetActive(false);
                isHide = true;
            }
            else if (_controller.RedCount == 2)
            {
                RedPoint.gameObject.SetActive(false);
                isHide = true;
                if (otherPoint != null)
                {
                    otherPoint.SetActive(true);
                }
            }
            else
            {
                RedPoint.gameObject.SetActive(true);
                isHide = false;
            }


        }

        public void Invoke_Click()
        {
        }

    }
