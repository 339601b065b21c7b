using UnityEngine;

/// <summary>
/// Adds nothing to the base map item.
/// </summary>
public class AlphaColliderItem : MapItemBase
{

	// Use this for initialization
    protected override void Start()
    {
        base.Start();
	}
	
	// Update is called once per frame
    protected override void Update()
    {
        base.Update();
	}
}
