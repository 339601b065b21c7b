using UnityEngine;

/// <summary>
/// Sits on a monster's model; runSpeed is the speed its run animation was made for.
/// </summary>
public class ModelInfo : MonoBehaviour
{
    public float runSpeed = 1f;
}
