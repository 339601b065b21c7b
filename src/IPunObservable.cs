/*
 * Photon observer contract whose implementers read or write their state through the PhotonStream.
 */
using UnityEngine;
using Photon;

public interface IPunObservable
{
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
