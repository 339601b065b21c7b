/// <summary>
/// Ids and constants read through FightEventDefine.*.
/// </summary>
public class FightEventDefine
{
    public const string PlayAudio = "PlayAudio";
}
