/*
 * A MonoBehaviour whose constructor, Start and Update methods are all empty.
 */
using UnityEngine;

public class GUIWindow : MonoBehaviour
{
    public GUIWindow()
    {
    }

    void Start()
    {

    }

    void Update()
    {

    }

}
