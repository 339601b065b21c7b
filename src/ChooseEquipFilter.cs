/*
 * Holds equipment filter settings: quality, cost, subclass, suit id and a special-nature flag.
 */
using UnityEngine;

public class ChooseEquipFilter{
	public int quality;
	public int cost;
	public bool isFilterSpacialNature;
	public int subClass;
	public int suitid;
}
