using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it has no effect at runtime.
/// </summary>
public class UavSyncThird : MonoBehaviour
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
