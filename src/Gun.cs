/*
 * A plain class holding only private fields and no methods.
 */
using UnityEngine;
using Combat;


public class Gun  {

	private float kickUp;
	private float kickLateral;
	private float clip;
	private int dir;
	private Vector3 initPos;
	private float vecSpread;
	private float accuracy;

}
