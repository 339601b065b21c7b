/// <summary>
/// Ids and constants read through ChatChannelType.*.
/// </summary>
public enum ChatChannelType
{
    ChatTypeSystem = 0,
}
