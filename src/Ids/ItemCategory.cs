/// <summary>
/// Ids read through ItemCategory.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum ItemCategory
{
    BIO_5020201 = 0,
}
