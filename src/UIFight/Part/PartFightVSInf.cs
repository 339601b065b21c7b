/*
 * Subclass of PartFightVS whose Refresh likewise just calls SetTeam.
 */
using UnityEngine;

namespace UIFight.Part
{
    [System.Serializable]
    public class PartFightVSInf : PartFightVS
    {
       
        public virtual void Refresh()
        {
            SetTeam();
        }
    }
}
