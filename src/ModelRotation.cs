/*
 * Spins the object about the world up axis at 18 degrees per second.
 */
using UnityEngine;

/// <summary>
/// 模型
/// </summary>
public class ModelRotation : MonoBehaviour
{
    void Start()
    {
        
    }


    void Update()
    {
        transform.Rotate(Vector3.up * Time.deltaTime * 18.0f,Space.World);
    }
}
