/*
 * Empty MonoBehaviour: its Start and Update contain no statements.
 */
using UnityEngine;

public class TeamLevelPanel : MonoBehaviour {
    void Start()
    {

    }

	void Update () {
	}
}
