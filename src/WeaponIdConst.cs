/// <summary>
/// Holds one numeric weapon id as a static, writable field.
/// </summary>
public class WeaponIdConst {

    public static int UMP45_ID = 1020201;

}
