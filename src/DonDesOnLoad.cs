/*
 * Keeps its GameObject alive across scene loads from its first Start call.
 */
using UnityEngine;

public class DonDesOnLoad : MonoBehaviour {
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }
}
