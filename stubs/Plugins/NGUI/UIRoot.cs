// Replaces NGUI: UIRoot, the top of a UI tree, keeping its manual height.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	static public List<UIRoot> list = new List<UIRoot>();

	public int manualHeight = 720;

	public int activeHeight { get { return manualHeight; } }

	void Awake()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDestroy()
	{
		list.Remove(this);
	}
}
