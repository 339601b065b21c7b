/*
 * Destroys its own GameObject dur seconds after Start by invoking a private method by its string
 * name.
 */
using UnityEngine;

public class DestroyInTime : MonoBehaviour {
    public float dur;

	// Use this for initialization
	void Start () 
    {
        Invoke("Destorty", dur);
	}

    private void Destorty()
    {
        GameObject.DestroyObject(gameObject);
    }
}
