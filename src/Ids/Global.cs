/// <summary>
/// Ids and constants read through Global.*.
/// </summary>
public class Global
{
    public const int Formless = 0;
}
