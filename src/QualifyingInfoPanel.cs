/*
 * A component with empty Start and Update methods, adding no behavior.
 */
using UnityEngine;

public class QualifyingInfoPanel : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }
}
