/*
 * Holds title and description labels and exposes its GameObject.
 */
using UnityEngine;

public class SuspensionInfoItem : MonoBehaviour {

	public UILabel title;
	public UILabel des;
		
    public GameObject MyGameObject()
    {
        return this.gameObject;
    }
}
