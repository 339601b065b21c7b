using UnityEngine;

/// <summary>
/// Trigger sensor. A team icon that enters it broadcasts its id as the selected icon.
/// </summary>
public class InfoPanelIconCollider : MonoBehaviour {

    // Use this for initialization
    void Start () {
    
    }
    
    // Update is called once per frame
    void Update () {
    
    }

    /// <summary>
    /// Unity raises this only if one of the two colliders is a trigger and one of the objects has a
    /// Rigidbody.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        QualyfingIconItem qualifyingIcon = other.gameObject.GetComponent<QualyfingIconItem>();
        if (qualifyingIcon != null)
        {
            //促发事件
            qualifyingIcon.ShowCondition();
        }
    }
}
