/*
 * Holds one stat bar's stored value and label text for GunItemAttribute's dictionaries.
 */
using UnityEngine;

public class barClass
{
	public int barValue;
	public string labelValue = string.Empty;
}
