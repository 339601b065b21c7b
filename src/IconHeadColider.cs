/*
 * Trigger relay: when a collider carrying a TeamHeadIconItem enters, that item's ShowCondition is
 * called, and other colliders are ignored.
 */
using UnityEngine;

public class IconHeadColider : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        TeamHeadIconItem item = other.gameObject.GetComponent<TeamHeadIconItem>();
        if (item != null)
        {
            item.ShowCondition();
        }
    }
}
