/// <summary>
/// Ids and constants read through StateSignType.*.
/// </summary>
public enum StateSignType
{
    LeftHitting = 1,
    Replace = 2,
}
