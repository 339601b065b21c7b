/*
 * Unity component that owns a single DropWpon list, ticks it each frame, and offers itself to
 * other code through the GetDropMgr mode event.
 */
namespace Combat.Drop
{
    using Controller;
    using Drop.Wpon;
    using Game;

    public class DropManager : MonoDebug
    {
        protected DropWpon _wpon = new DropWpon();

        public DropWpon wpon
        {
            get
            {
                return _wpon;
            }
        }

        void Awake()
        {
            // This registration in Awake is paired with the release in OnDestroy.
            ModeNotify.AddFun<DropManager>(ModeEvent.GetDropMgr, GetDropMgr);
        }
        public void OnDestroy()
        {
            ModeNotify.ReleaseFun<DropManager>(ModeEvent.GetDropMgr, GetDropMgr);
        }

        void Update()
        {
            if (wpon != null)
            {
                wpon.OnUpdate();
            }
        }

        protected DropManager GetDropMgr()
        {
            return this;
        }
    }
}
