/*
 * Keeps the weapons and C4 bombs lying on the ground, keyed by the order id in slot 0 of the
 * network data array. Both add methods build a Drop record, spawn a third-person model at the
 * position from CombatTool.GetDropForce, give it a horizontal push and store it. Pickup removes a
 * record by order id and turns it back into FightRunData. Cleanup destroys every item and empties
 * the list. An add whose order id is already listed is ignored.
 */
namespace Combat.Drop.Wpon
{
    using System.Collections.Generic;
    using Combat.Controller;
    using Combat.Data;
    using UnityEngine;

    public class DropWpon
    {
        /// <summary>
        /// One ground record. The data array is read as index 0 order id, index 2 owner id and
        /// index 3 base equipment id. These elements are unboxed as int, so any other boxed type
        /// throws InvalidCastException.
        /// </summary>
        public class Drop
        {
            public int orderID;
            public int baseID;
            public int ownerID;
            public object[] data;
            public GameObject go;
            public DropWponItem item;

            public Drop()
            {

            }

            public Drop(object[] data)
            {
                this.data = data;
                orderID = (int)data[0];
                ownerID = (int)data[2];
                baseID = (int)data[3];
            }
        }

        protected List<Drop> _lst;

        public DropWpon()
        {
            _lst = new List<Drop>();
        }

        public void OnUpdate()
        {
            for (int i = 0; i < _lst.Count; ++i)
            {
                // Every listed Drop has a non-null item, because both add methods set item before
                // adding the record.
                _lst[i].item.OnUpdate();
            }
        }

        public void Cleanup()
        {
            int cnt = _lst.Count;
            for (int i = 0; i < cnt; ++i)
            {
                _lst[i].item.OnDestroy();
            }

            _lst.Clear();
        }

        public Drop AddDropWpon(object[] data, string wpon, int qual)
        {
            // Lifetime in seconds passed on to AddForce: 10 by default, 20 for the AthS, GkS and
            // PersonS modes, and 600 for Ganni.
            int ss = 10;
            if (PhotonTool.lastRoomData.gameMode == "AthS" ||
                PhotonTool.lastRoomData.gameMode == "GkS" ||
                PhotonTool.lastRoomData.gameMode == "PersonS")
            {
                ss = 20;
            }
            else if (PhotonTool.lastRoomData.gameMode == "Ganni")
            {
                ss = 600;
            }
            return AddDropWpon(data, wpon, qual, ss);
        }

        /// <summary>
        /// 添加掉落武器
        /// </summary>
        /// <returns>The drop wpon.</returns>
        /// <param name="data">.</param>
        /// <param name="wpon">Wpon.</param>
        public Drop AddDropWpon(object[] data, string wpon, int qual, int second)
        {
            Drop drop = null;
            // With a duplicate order id, nothing is spawned and null is returned.
            if (!Contanier((int)data[0]))
            {
                drop = new Drop(data);

                Vector3 pos = Vector3.zero;
                Vector3 forc = Vector3.zero;
                CombatTool.GetDropForce(data, ref pos, ref forc);

                drop.go = SkinTool.CreateThirdWpon(wpon, qual);
                if (drop.go != null)
                {
                    WeaponEffectBasic effect = drop.go.GetComponent<WeaponEffectBasic>();
                    Equipcontainer cd = EquipTool.GetEquipcontainerDataByID(drop.baseID);
                    // The weapon effect is initialised only when both the equipment container and
                    // its Form1 primary performance are found.
                    if (cd != null)
                    {
                        Equipperformance pd = EquipTool.GetEquipperformanceByEquip(cd, EquipformType.Form1, EquipperformanceType.Primary);
                        if (pd != null)
                        {
                            effect.Init(Combat.Enum.WeaponSkinType.Third, pd, null);
                        }
                    }
                    // The model is lifted one unit above the drop point.
                    drop.go.transform.position = pos + Vector3.up;
                    drop.go.transform.eulerAngles = Vector3.zero;
                    drop.go.transform.localScale = Vector3.one;
                }

                drop.item = new DropWponItem();
                // The vertical part is dropped and the push is 7 units along the horizontal
                // direction. For example, force (3, 5, 4) becomes (3, 0, 4), normalized to (0.6,
                // 0, 0.8), times 7 gives (4.2, 0, 5.6). A purely vertical or zero force gives no
                // push.
                forc.y = 0f;
                drop.item.AddForce(drop, forc.normalized * 7, second);

                _lst.Add(drop);
            }
            return drop;
        }

        public void AddDropC4(object[] data, string wpon, int qual, bool install = false)
        {
            if (!Contanier((int)data[0]))
            {
                Drop drop = new Drop(data);
                Vector3 pos = Vector3.zero;
                Vector3 forc = Vector3.zero;
                CombatTool.GetDropForce(data, ref pos, ref forc);
                // A thrown bomb starts 1.5 units higher, while an installed one stays at the
                // reported position.
                if (!install)
                {
                    pos += Vector3.up * 1.5f;
                }
                drop.go = SkinTool.CreateThirdWpon(wpon, qual);
                if (drop.go != null)
                {
                    drop.go.transform.position = pos;
                    drop.go.transform.eulerAngles = Vector3.zero;
                    drop.go.transform.localScale = Vector3.one * 2;
                }

                DropC4Item c4 = new DropC4Item();
                forc.y = 0f;
                // Passes -1 where AddDropWpon passes its mode-based seconds value.
                c4.AddForce(drop, forc.normalized * 7, -1);
                c4.AddEffect(install);

                drop.item = c4;
                // Listed only once item is set; go may be null.
                _lst.Add(drop);

                // The global C4 state records the bomb as on the ground at its spawn position.
                GameStaticData._C4State = EC4State.OnGround;
                GameStaticData.C4GroundPos = pos;
                FightEventManager.Instance.DispatchEvent("68", new object[] { "blastmode_drop", 1 });
            }
        }

        public FightRunData Pickup(int ordeId)
        {
            Drop drop = GetAndRemoveDrop(ordeId);
            if (drop == null)
            {
                return null;
            }
            FightRunData data = new FightRunData(drop.baseID);
            // The record is already out of the list at this point, so a second Pickup with the
            // same id returns null.
            CombatTool.Sync_ThrowWpon(data, drop.data);

            drop.item.OnDestroy();

            return data;
        }

        /// <summary>
        /// Removes the first match only. Duplicates cannot exist, because both adds check Contanier
        /// first.
        /// </summary>
        protected virtual Drop GetAndRemoveDrop(int ordeId)
        {
            Drop drop = null;
            for (int i = 0, cnt = _lst.Count; i < cnt; ++i)
            {
                if (_lst[i].orderID == ordeId)
                {
                    drop = _lst[i];
                    _lst.RemoveAt(i);
                    break;
                }
            }
            return drop;
        }

        protected virtual bool Contanier(int ordeId)
        {
            for (int i = 0, cnt = _lst.Count; i < cnt; ++i)
                if (_lst[i].orderID == ordeId)
                    return true;
            return false;
        }
    }
}
