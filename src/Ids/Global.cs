/// <summary>
/// Ids read through Global.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class Global
{
    public const int Formless = 0;
}
