/*
 * Extension methods that return a Transform to a neutral pose with identity rotation and, in three
 * of the four, unit scale. One variant takes a chosen local position and Euler rotation instead.
 */
using UnityEngine;

public static class ExpandTools
{
	public static void Reset (this Transform self)
	{
		self.localPosition = Vector3.zero;
		self.localRotation = Quaternion.identity;
		self.localScale = Vector3.one;
	}

	public static void ResetRoot (this Transform self)
	{
		Transform root = self.root;
		// Takes the root's world position, so the object sits at its hierarchy root's origin;
		// rotation and scale are set locally.
		self.position = root.position;
		self.localRotation = Quaternion.identity;
		self.localScale = Vector3.one;
	}

	public static void Reset (this Transform self, Vector3 localPos, Vector3 localEuler)
	{
		self.localPosition = localPos;
		self.localRotation = Quaternion.Euler (localEuler);
		self.localScale = Vector3.one;
	}

	public static void ResetWithoutScale (this Transform self)
	{
		self.localPosition = Vector3.zero;
		// Local scale is left unchanged.
		self.localRotation = Quaternion.identity;
	}
}
