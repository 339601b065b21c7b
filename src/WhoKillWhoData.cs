/// <summary>
/// Holds one queued kill-feed entry's names, weapon sprite key and isRifleman flag.
/// </summary>
public class WhoKillWhoData
{
    public bool _vIsRifleman = false;
    public string _vKillerName = string.Empty;
    public string _vBeKilledName = string.Empty;
    public string _vWeaponXmlName = string.Empty;
    public WhoKillWhoData() { }
}
