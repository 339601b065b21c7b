/*
 * Each frame this polls the keyboard: releasing B or V increments a counter, and releasing the 2
 * key dispatches a BossUpdateNot fight event whose payload is a one-element array holding 2.
 */
using UnityEngine;
using System;
using Fighting;
using NewRoom;

public class Tttt : MonoBehaviour {
	
	int i=0;
	public GameObject playerPre;
	public GameObject selfObje;
	[NonSerialized]
	public FightController ctrl;
	public SwapPoint selfPoint;
	public MeshRenderer m;
	void Awake()
	{
	}

	public void Click()
	{

	}
	
	void Update()
	{
		
		if(Input.GetKeyUp(KeyCode.B)) i++;
		
		if(Input.GetKeyUp(KeyCode.V)) i++;
		
		if(Input.GetKeyUp(KeyCode.Alpha1))
		{

		}
		if(Input.GetKeyUp(KeyCode.Alpha2))
		{
			FightEventManager.Instance.DispatchEvent((byte)FightEventType.BossUpdateNot, new object[1]{2});
		}
	}
}
