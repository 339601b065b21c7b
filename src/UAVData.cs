/*
 * Serializable UAV stat records: base numbers in UAVData, a firing interval in the Uav1 subtype,
 * and Property entries that pair a value with a spellbehaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class UAVData { 
	public int Id;
	public int Hp;
	public float Damage;
	public float FireRange;
	public float FireSpeed;
	public float Speed;
	public int SclipNum;
	public int HpUp;
	public Property[] property;
}
	[Serializable]
	public class Uav1:UAVData{
		public float interval;
	}
	[Serializable]
	public class Property{
		public int proproty;
		public spellbehaviour behaviour;
		
		public void Init()
		{
			
		}
	}
	[Serializable]
	public class spellbehaviour{
	}
