/*
 * Empty MonoBehaviour: its Start and Update contain no statements.
 */
using UnityEngine;

public class TeamManageBtnPanel : MonoBehaviour {
    void Start()
    {

    }

	void Update () {
	}
}
