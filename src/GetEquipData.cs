/*
 * Id, display type and acquisition route of an item for the equipment popup.
 */
using UnityEngine;

public class GetEquipData {
	public int id;
	public ShowGetEquipType type;
	public GetWayType getWay;
}
