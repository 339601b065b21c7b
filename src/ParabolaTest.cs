/*
 * A test scene driver: buttons launch the target along a parabola, spawn a pooled muzzle effect or
 * unload unused assets.
 */
using UnityEngine;

public class ParabolaTest : MonoBehaviour 
{
    public Transform trans;

    Parabola parabola = new Parabola();
    
	void Start () 
    {
	
	}
    void Update()
    {
        // The target keeps moving each frame until the parabola reports it has reached the ground.
        if (!parabola.ground && trans)
        {
            trans.position += parabola.GetDeltaVelocity(trans.position);
        }
    }
    void OnGUI()
    {
        if(GUI.Button(new Rect(10f, 10f, 100f, 50f), "  "))
        {
            // Restarts the throw from four units up at the world origin before adding the force.
            trans.position = Vector3.up * 4;
            parabola.AddForce(new Vector3(-2f, -5f, 2), 0.5f, true);
        }

        if (GUI.Button(new Rect(10f, 60f, 100f, 50f), "  "))
        {
            var go = Pool.Inst.Instantiatego(Pool.PrefabType.MUZZLE, "muzzle1",Vector3.zero, Quaternion.identity);
        }

        if (GUI.Button(new Rect(10f, 120f, 100f, 50f), " Unload "))
        {
            // Frees loaded assets that nothing references any more.
            Resources.UnloadUnusedAssets();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter");
    }
}
