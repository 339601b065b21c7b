/*
 * Plain holder for a watched role's position, transform and watch state.
 */
using UnityEngine;

public class RoleWatchData
{
	public Vector3 position;
	public Transform roleTra;
	public RoleWatchState roleState;
}
