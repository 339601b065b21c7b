/// <summary>
/// Ids and constants read through StateSignType.*.
/// </summary>
public enum StateSignType
{
    LeftHitting = 22600,
    Replace = 22601,
}
