/*
 * Routes weapon-selection transactions into a CombatSelectWpon that shares an asynchronous loader
 * queue, and pumps that queue every frame. Add accepts only RPC_SelectWpon transactions and hands
 * them straight to ExecuteTxn. OnUpdate points the stored controller at the local Photon player's
 * controller before ticking the loader. LoaderUnit walks a list of asset versions with a cursor,
 * and TXN carries a behaviour code, a weapon and extra parameters.
 */
using Combat.Data;
using Combat.Enum;
using System.Collections.Generic;
using Combat.UAV;
using System;
using AppStart.Version;
using UnityEngine;

namespace Combat.Controller
{
    public class CombatBehaviourTransaction
    {
        private BasicController _ctrl;
        private CombatSelectWpon _selectwpon = new CombatSelectWpon();
        private TXN curtxn;
        private List<TXN> q = new List<TXN>();
        public AyncLoaderQueue loader = new AyncLoaderQueue();
        public CombatBehaviourTransaction(BasicController ctrl)
        {
            this._ctrl = ctrl;
        }

        public CombatSelectWpon selectwpon
        {
            get { return _selectwpon; }
        }
        public void Add(TXN txn)
        {
            // Other codes, and select requests that CombatSelectWpon reports as skipped, are
            // dropped; the weapon's base id is stored before the selection starts.
            if ((ushort)InternalNet.RPC_SelectWpon == txn.bev && !_selectwpon.Skip())
            {
                selectwpon.wponID = txn.wpon.baseID;
                ExecuteTxn(txn);
            }
        }
        public void Clear()
        {
            // The loader queue is not emptied here, and OnUpdate sets _ctrl again on its next
            // call.
            _ctrl = null;
            q.Clear();
        }

        public void OnUpdate()
        {
            PhotonPlayer player = PhotonNetwork.player;
            // The controller is looked up by the local player's ID on every frame, so it follows
            // whichever controller that player currently has.
            BasicController ctrl = BasicController.Get(player.ID);
            if (ctrl != this._ctrl)
            {
                _ctrl = ctrl as FightController;
            }
            if (loader != null)
            {
                loader.OnUpdate();
            }
        }

        protected virtual bool ExecuteTxn(TXN txn)
        {
            // Codes above 1000 are treated as InternalNet values, and among them only
            // RPC_SelectWpon has an effect.
            if (txn.bev > 1000)
            {
                switch ((InternalNet)txn.bev)
                {
                    case InternalNet.RPC_SelectWpon:
                        selectwpon.Init(_ctrl, txn, loader);
                        break;
                    default:
                        break;
                }
            }
            return false;
        }

        public class LoaderUnit
        {
            private bool isnexting;
            public TXN txn;
            /// <summary>
            /// Starts at -1 so the first Next moves to the first asset; the asset property is valid
            /// only after Next has returned true.
            /// </summary>
            public int index = -1;
            public List<AppStart.Version.Version> assets = new List<AppStart.Version.Version>(4);
            public void Add(AppStart.Version.Version v)
            {
                // Assets already held in AssetCache are not added.
                if (AssetCache.Inst.IsContanier(v.type, v.name))
                    return;
                assets.Add(v);
            }
            public AppStart.Version.Version asset
            {
                get { return assets[index]; }
            }
            public bool isNexting()
            {
                // Reads the flag and resets it, so a true result is reported once for each
                // successful Next.
                var result = isnexting;
                isnexting = false;
                return result;
            }
            public bool Next()
            {
                index++;
                // For example, with two assets, Next returns true, then true, then false once
                // index reaches 2.
                isnexting = index < assets.Count;
                return isnexting;
            }
        }

        public class TXN
        {
            public ushort bev;
            public FightRunData wpon;
            public object[] data;
            public bool isComplete;
            public TXN(ushort bev, FightRunData wpon, params object[] param)
            {
                this.bev = bev;
                this.wpon = wpon;
                this.data = param;
            }
            public override string ToString()
            {
                return string.Format("[TXN bev={0},wpon={1},data={2}]", bev, wpon, ExtendLog.ToLog(data));
            }
        }
    }
}
