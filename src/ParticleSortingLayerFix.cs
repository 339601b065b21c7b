using UnityEngine;

public class ParticleSortingLayerFix : MonoBehaviour {
    public int Order = 0;
	// Use this for initialization
	void Start () {
        // Moves the particle renderer into the "UI" sorting layer with the given order, so it
        // draws in line with UI sprites.
        particleSystem.renderer.sortingLayerName = "UI";
        particleSystem.renderer.sortingOrder = Order;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
