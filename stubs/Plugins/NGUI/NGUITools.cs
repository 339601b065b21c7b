// Replaces NGUI: NGUITools, helpers acting on the engine's objects (children, activity, parents, colliders, sound).
using UnityEngine;

static public class NGUITools
{
	static public int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}

	/// <summary>
	/// No sound is played; the clip is what a real engine would play.
	/// </summary>
	static public AudioSource PlaySound(AudioClip clip)
	{
		return PlaySound(clip, 1f, 1f);
	}

	static public AudioSource PlaySound(AudioClip clip, float volume)
	{
		return PlaySound(clip, volume, 1f);
	}

	static public AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		// Always returns null in this stub, where NGUI returns the AudioSource it played the clip
		// on.
		return null;
	}

	static public Camera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		// The first matching camera in FindObjectsOfType order wins here, whereas NGUI tries its
		// UI cameras and Camera.main first.
		Camera[] cameras = Object.FindObjectsOfType<Camera>();
		for (int i = 0; i < cameras.Length; ++i)
		{
			Camera cam = cameras[i];
			if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;
		}
		return null;
	}

	static public void UpdateWidgetCollider(GameObject go)
	{
		if (go == null) return;
		BoxCollider box = go.GetComponent<BoxCollider>();
		UIWidget w = go.GetComponent<UIWidget>();
		if (box == null || w == null) return;
		// The box is always centered on the origin here, ignoring the widget's pivot, whereas NGUI
		// centers it on the widget's corners.
		box.center = Vector3.zero;
		box.size = new Vector3(w.width, w.height, box.size.z);
	}

	static public GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = prefab != null ? Object.Instantiate(prefab) : new GameObject();
		if (prefab != null) go.name = prefab.name;
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	static public T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T comp = t.GetComponent<T>();
			if (comp != null) return comp;
		}
		return null;
	}

	static public T FindInParents<T>(Transform trans) where T : Component
	{
		return trans != null ? FindInParents<T>(trans.gameObject) : null;
	}

	static public void SetDirty(Object obj) { }

	static public void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	static public bool GetActive(Behaviour mb)
	{
		return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	static public bool GetActive(this GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}

	static public void MakePixelPerfect(Transform t)
	{
		UIWidget w = t.GetComponent<UIWidget>();
		if (w != null) w.MakePixelPerfect();
		for (int i = 0; i < t.childCount; ++i) MakePixelPerfect(t.GetChild(i));
	}
}
