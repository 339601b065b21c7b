using UnityEngine;

/// <summary>
/// Sits on a skinned mesh; the names of its bones, to find them again in another skeleton.
/// </summary>
public class SMRInfo : MonoBehaviour
{
    public string[] boneNames = new string[0];
}
