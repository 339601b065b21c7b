/// <summary>
/// Country flag of a new player before the server sends one.
/// </summary>
public class CountryFlagStatic
{
    public static int defaultCountryFlagId = 0;
}
