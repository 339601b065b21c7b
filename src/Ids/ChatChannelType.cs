/// <summary>
/// Ids read through ChatChannelType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ChatChannelType
{
    ChatTypeSystem = 0,
}
