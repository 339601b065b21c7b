// The project's patrol point: a point in the scene that bots walk to, anywhere within its radius.
using UnityEngine;

public class PartolPoint : MonoBehaviour
{
    /// <summary>
    /// Bots aim at a random spot within this distance of the point.
    /// </summary>
    public float Radius = 1f;
}
