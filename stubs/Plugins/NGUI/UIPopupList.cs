// Replaces NGUI: UIPopupList and UITextList; a popup list keeps its items and selection, shows the selection on its
// label, opens on a click (its list: a "Drop-down List" beside it, a label with a collider for each item) and picks the
// item clicked, closing the list; each set of its value raises the change (the same value too, as NGUI 3's does; not
// while a change runs); at its start, with none chosen, it chooses its first item; a text list keeps its lines.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : UIWidgetContainer
{
	static public UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public UILabel textLabel;

	[SerializeField]
	protected string mSelectedItem;

	GameObject mChild;

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			mSelectedItem = value;
			if (textLabel != null) textLabel.text = value;
			if (current == null)
			{
				current = this;
				EventDelegate.Execute(onChange);
				current = null;
			}
		}
	}

	public bool isOpen { get { return mChild != null; } }

	void Start()
	{
		if (string.IsNullOrEmpty(mSelectedItem) && items.Count > 0) value = items[0];
	}

	void OnClick()
	{
		if (!enabled) return;
		if (isOpen) Close();
		else Show();
	}

	public void Show()
	{
		mChild = new GameObject("Drop-down List");
		mChild.layer = gameObject.layer;
		mChild.transform.parent = transform.parent;
		for (int i = 0; i < items.Count; ++i)
		{
			string item = items[i];
			GameObject go = new GameObject("Label");
			go.layer = gameObject.layer;
			go.transform.parent = mChild.transform;
			go.AddComponent<UILabel>().text = item;
			go.AddComponent<BoxCollider>();
			UIEventListener.Get(go).onClick = delegate { value = item; Close(); };
		}
	}

	public void Close()
	{
		if (mChild == null) return;
		Destroy(mChild);
		mChild = null;
	}
}

public class UITextList : MonoBehaviour
{
	public int paragraphHistory = 100;

	List<string> mParagraphs = new List<string>();

	public void Add(string text)
	{
		mParagraphs.Add(text);
		if (mParagraphs.Count > paragraphHistory) mParagraphs.RemoveAt(0);
		UILabel label = GetComponent<UILabel>();
		if (label != null) label.text = string.Join("\n", mParagraphs.ToArray());
	}
}
