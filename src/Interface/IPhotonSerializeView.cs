/*
 * Two Photon stream contracts: one serializes a view along with message info, the other splits
 * writing and reading into separate methods.
 */
using UnityEngine;

namespace Interface
{
    public interface IPhotonSerializeView
    {
        void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
    }

    public interface IPhotonSerializeViewWirteRead
    {
        void Sync_WriteSerializeView(PhotonStream stream);
        void Sync_ReadSerializeView(PhotonStream stream);
    }
}
