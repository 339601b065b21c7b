/*
 * Holds the guide's selectable camera transforms and, on GUIDE_CAMERA_SELECT, instantiates a copy
 * of the chosen one. GUIDE_DESTROY_CAMERA_ANIMATION deactivates and destroys that copy. Init must
 * be called to subscribe, and OnDestroy releases the same two listeners.
 */
using Broadcast;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Guide.Camera
{
    [Serializable]
    public class GuideCameraManager
    {
        public List<Transform> cameraList;

        public Transform parent;

        private GameObject _curCameraAnimation;

        /// <summary>
        /// -1 means no camera is selected yet, and no list index ever matches it.
        /// </summary>
        private int _curSelectIndex = -1;

        public void Init()
        {
            BroadcastMsg.Instance.AddListener<int>(GUIDE_MSG.GUIDE_CAMERA_SELECT.ToString(), OnSelectCamera);
            BroadcastMsg.Instance.AddListener(GUIDE_MSG.GUIDE_DESTROY_CAMERA_ANIMATION.ToString(), OnDestroyCameraAnimation);
        }

        public void OnDestroy()
        {
            BroadcastMsg.Instance.ReleaseListener<int>(GUIDE_MSG.GUIDE_CAMERA_SELECT.ToString(), OnSelectCamera);
            BroadcastMsg.Instance.ReleaseListener(GUIDE_MSG.GUIDE_DESTROY_CAMERA_ANIMATION.ToString(), OnDestroyCameraAnimation);
        }

        /// <summary>
        /// 根据下标确定所选镜头并实例化镜头动画,
        /// </summary>
        /// <param name="index"></param>
        void OnSelectCamera(int index)
        {
            _curSelectIndex = index;
            // Scans every entry instead of indexing directly, so an index outside the list
            // instantiates nothing rather than throwing.
            cameraList.ForEach(OnChangeCamera);
        }

        void OnChangeCamera(Transform camera)
        {
            int index = cameraList.IndexOf(camera);
            // IndexOf returns the first match, so if the same transform appears twice, only its
            // first position can be selected.
            if (index != -1 && index == _curSelectIndex)
            {
                _curCameraAnimation = UnityEngine.Object.Instantiate(camera.gameObject) as GameObject;
            }
        }

        /// <summary>
        /// 销毁所选镜头的动画
        /// </summary>
        void OnDestroyCameraAnimation()
        {
            if (_curCameraAnimation != null)
            {
                _curCameraAnimation.SetActive(false);
                UnityEngine.Object.Destroy(_curCameraAnimation);
                _curCameraAnimation = null;
            }
        }
    }
}
