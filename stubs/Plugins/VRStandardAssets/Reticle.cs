// Stand-in for VR Standard Assets: VRStandardAssets.Utils.Reticle, the gaze reticle; it sits where it is put and keeps whether it is shown.
using UnityEngine;

namespace VRStandardAssets.Utils
{
    public class Reticle : MonoBehaviour
    {
        private Vector3 m_DefPos;
        private bool m_Shown = true;

        private void Awake()
        {
            m_DefPos = transform.position;
        }

        public Vector3 GetReticlePos()
        {
            return transform.position;
        }

        public Vector3 GetDefPos()
        {
            return m_DefPos;
        }

        public void SetPosition(Vector3 position)
        {
            transform.position = position;
        }

        public void Show()
        {
            m_Shown = true;
        }

        public void Hide()
        {
            m_Shown = false;
        }
    }
}
