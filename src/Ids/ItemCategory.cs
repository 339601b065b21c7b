/// <summary>
/// Ids and constants read through ItemCategory.*.
/// </summary>
public enum ItemCategory
{
    BIO_5020201 = 0,
}
