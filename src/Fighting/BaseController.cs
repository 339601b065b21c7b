/*
 * Abstract Photon base for fighting controllers. It holds shared references to touch input,
 * look-at, skin manager, animator state machine and layer, plus a FireRay created per instance.
 * Subclasses supply Initialize(object[]). They may override isMine, which reports true here, and
 * the sync and rpc auto-properties.
 */
using UnityEngine;
using Interface.Fight;
using Interface;
using Fighting;

namespace Fighting
{
    public abstract class BaseController : Photon.MonoBehaviour,IInit
    {
        public int atkLayer;
        public TouchLookAt lookat;
        public TouchInput input;
        public IFightSkinManager skin;
        public AnimatorStateMachine machine;
        public abstract void Initialize(object[] data);
        public FireRay fireRay = new FireRay();

        /// <summary>
        /// Debug trace, as MonoDebug.Log: it writes nothing.
        /// </summary>
        protected void Log(string method, object content)
        {
        }

        public virtual bool isMine
        {
            get
            {
                // This always reports local ownership unless a subclass overrides it.
                return true;
            }
        }

        public virtual IFPSSynchronize sync
        {
            get;
            set;
        }

        public virtual IFPSRpc rpc
        {
            get;
            set;
        }
    }

}
