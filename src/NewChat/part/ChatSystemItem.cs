namespace NewChat.part
{
	/// <summary>
	/// A system notice row in the chat feed; it is filled like any chat row, from its own prefab.
	/// </summary>
	public class ChatSystemItem : ChatItem
	{
	}
}
