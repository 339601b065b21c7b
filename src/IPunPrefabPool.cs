/*
 * Photon prefab pool hook that creates a GameObject by prefab id at a position and rotation, and
 * disposes of it.
 */
using ExitGames.Client.Photon;
using Photon;
using UnityEngine;

public interface IPunPrefabPool
{
    GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);

    void Destroy(GameObject gameObject);
}
