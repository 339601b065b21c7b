/*
 * Increments a private counter each frame in which the A or B key is released.
 */
using Broadcast;
using UnityEngine;

public class TestMarquee : MonoBehaviour
{
    private int i = 0;
    void Start()
    {
        
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.A))
        {
            i++;
        }
        if (Input.GetKeyUp(KeyCode.B))
        {
            i++;
        }
    }

}
