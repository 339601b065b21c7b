using UnityEngine;

/// <summary>
/// Holds no logic. Only its presence on a GameObject has any effect.
/// </summary>
public class BtnMsgListener : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
