/// <summary>
/// Ids read through StateSignType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum StateSignType
{
    LeftHitting = 22600,
    Replace = 22601,
}
