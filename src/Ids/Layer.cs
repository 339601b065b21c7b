/// <summary>
/// Ids and constants read through Layer.*.
/// </summary>
public enum Layer
{
    BOT = 10,
}
