/// <summary>
/// Ids read through ErrorId.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ErrorId
{
    Succeed = 0,
}
