using UnityEngine;

public class SpriteSortingLayerFix : MonoBehaviour {
    public int Order = 0;
	// Use this for initialization
	void Start () {
        // Moves this renderer into the "UI" sorting layer at Order, so sprites stack predictably
        // with the UI.
        this.renderer.sortingLayerName = "UI";
        this.renderer.sortingOrder = Order;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
