public enum EnRedPointEnum
{
    /// <summary>
    /// Explicit values 0 and 1, so a default instance equals FriendChat.
    /// </summary>
    FriendChat = 0,
    PMChat = 1
}
