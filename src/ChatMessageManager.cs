/*
 * Forwards chat lines to the UITextList on the same GameObject; messages that arrive before Start
 * has found it are dropped.
 */
using UnityEngine;

public class ChatMessageManager : BaseWin
{
	private UITextList list;

	private int i;

	private void Start()
	{
		this.m_selfTransform = base.transform;
		this.list = base.GetComponent<UITextList>();
	}

	private void Update()
	{
	}

	public void AddNewChatMessage(string vMessage)
	{
		if (this.list != null)
		{
			this.list.Add(vMessage);
		}
	}
}
