using System.Collections.Generic;

namespace Fighting
{

    /// <summary>
    /// Fight data at floor.
    /// </summary>
    public class FightDataAtFloor
    {
        /// <summary>
        /// The weapon at floor.
        /// </summary>
        private Dictionary<int, FightRunData> _weaponAtFloor;

        public FightDataAtFloor()
        {
            _weaponAtFloor = new Dictionary<int, FightRunData>();
        }

        public int pickupPhotonID=-1;

        /// <summary>
        /// Gets the weapon at floor.
        /// </summary> 
        /// <value>The weapon at floor.</value>
        public Dictionary<int, FightRunData> WeaponAtFloor
        {
            get
            {
                return _weaponAtFloor;
            }
        }
        /// <summary>
        /// Deletes the weapon at floor data.
        /// </summary>
        /// <returns><c>true</c>, if weapon at floor data was deleted, <c>false</c> otherwise.</returns>
        /// <param name="photonID">Photon I.</param>
        public bool DeleteWeaponAtFloor(int photonID)
        {
            if (_weaponAtFloor.ContainsKey(photonID))
            {
                _weaponAtFloor.Remove(photonID);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Adds the weapon at floor datta.
        /// </summary>
        /// <returns><c>true</c>, if weapon at floor datta was added, <c>false</c> otherwise.</returns>
        /// <param name="item">Item.</param>
        public bool AddWeaponAtFloor(FightRunData item)
        {
            // Duplicate IDs are rejected rather than overwritten, so an earlier entry stays until
            // DeleteWeaponAtFloor.
            if (_weaponAtFloor.ContainsKey(item.ordeId))
            {
                return false;
            }

            _weaponAtFloor[item.ordeId] = item;

            return true;
        }
        FightRunData checkItem;
        public FightRunData GetWeaponAtFloorData(int photonID)
        {
            if (_weaponAtFloor.ContainsKey(photonID))
            {
                return _weaponAtFloor[photonID];
            }

            return null;
        }

        public void Clear()
        {
            _weaponAtFloor.Clear();
            checkItem = null;
            // -1 means no pickup is pending.
            pickupPhotonID = -1;
        }

    }
}
