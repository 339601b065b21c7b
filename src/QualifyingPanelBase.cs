using UnityEngine;

public class QualifyingPanelBase : MonoBehaviour {
	
	public ActivityType type;

    DataActivity _data;

    /// <summary>
    /// Shows the panel, then stores the data. Overrides should call this base method.
    /// </summary>
    public virtual void Init(DataActivity data)
    {
        gameObject.SetActive(true);
        _data = data;
    }

}
