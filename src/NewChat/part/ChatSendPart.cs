using UnityEngine;

namespace NewChat.part
{
	/// <summary>
	/// The chat window's send bar: sends the typed text, with shielded words replaced by "*", on
	/// the channel of the tab shown (type); a private message goes to the open conversation.
	/// </summary>
	public class ChatSendPart : MonoBehaviour
	{
		/// <summary>
		/// Lowest player level allowed to chat, as the server last sent it.
		/// </summary>
		public static int mChatLevelLimit = 0;

		public UIInput messageInput;
		public GameObject sendBtn;
		public GameObject voiceBtn;
		public ChatSingleManager chatSingleManager;

		[HideInInspector]
		public int type;

		public void Init()
		{
			UIEventListener.Get(sendBtn).onClick += OnSendClick;
		}

		public void OnDestroy()
		{
			if (sendBtn != null)
				UIEventListener.Get(sendBtn).onClick -= OnSendClick;
		}

		public void VoiceActive(bool active)
		{
			if (voiceBtn != null)
				voiceBtn.SetActive(active);
		}

		/// <summary>
		/// Empty text, or a private message with no conversation open, sends nothing and keeps the
		/// text.
		/// </summary>
		void OnSendClick(GameObject go)
		{
			if (string.IsNullOrEmpty(messageInput.value))
				return;
			int targetId = 0;
			if (type == (int)ChatType.Chat_Single)
			{
				targetId = chatSingleManager != null ? chatSingleManager.TargetId : 0;
				if (targetId == 0)
					return;
			}
			GameProData.Inst().chatManager.SendChat(targetId, type, NameManager.Instance.ShieldDirtyStr(messageInput.value, "*"));
			messageInput.value = string.Empty;
		}
	}
}
