/*
 * Container whose Start and Update do nothing; QualifyMatchingItem keeps it as its manager.
 */
using UnityEngine;

public class QualifyMachingItemsPanel : MonoBehaviour {

    void Start()
    {
    }

    void Update()
    {
    }
}
