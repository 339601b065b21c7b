using System;
using UnityEngine;

namespace NewChat.part
{
	/// <summary>
	/// The chat window's channel tabs: tabs[i] is the tab of ChatType i. Turning a tab on reports
	/// its channel to the callback given to Init.
	/// </summary>
	public class ChatTabPart : MonoBehaviour
	{
		public UIToggle[] tabs;

		Callback<ChatType> _callBack;
		ChatType _curType = ChatType.None;

		public void Init(Callback<ChatType> callBack)
		{
			_callBack = callBack;
			for (int i = 0; i < tabs.Length; i++)
			{
				if (tabs[i] != null)
					EventDelegate.Add(tabs[i].onChange, OnTabChange);
			}
		}

		public void OnDestroy()
		{
			if (tabs == null)
				return;
			for (int i = 0; i < tabs.Length; i++)
			{
				if (tabs[i] != null)
					EventDelegate.Remove(tabs[i].onChange, OnTabChange);
			}
		}

		/// <summary>
		/// Turns the tab of the given channel on and reports it, even when it was on already.
		/// </summary>
		public void OnInitTab(ChatType type)
		{
			int i = (int)type;
			if (i >= 0 && i < tabs.Length && tabs[i] != null)
				tabs[i].value = true;
			Report(type);
		}

		void OnTabChange()
		{
			UIToggle toggle = UIToggle.current;
			if (toggle == null || !toggle.value)
				return;
			int i = Array.IndexOf(tabs, toggle);
			if (i >= 0 && (ChatType)i != _curType)
				Report((ChatType)i);
		}

		void Report(ChatType type)
		{
			_curType = type;
			if (_callBack != null)
				_callBack(type);
		}
	}
}
