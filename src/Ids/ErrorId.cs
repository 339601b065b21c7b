/// <summary>
/// Ids and constants read through ErrorId.*.
/// </summary>
public enum ErrorId
{
    Succeed = 0,
}
