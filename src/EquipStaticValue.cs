/*
 * Holds a shared array of five integer equipment type codes.
 */
using UnityEngine;

public class EquipStaticValue
{
		public static int[] MainEquipTypeList = new int[]{2, 3, 4, 5, 6};
}
