/// <summary>
/// Items the weapons panel offers to buy when no vest or helmet is owned.
/// </summary>
public class RecommendConfig
{
    public static int VestItemId;
    public static int HelmetItemId;
}
