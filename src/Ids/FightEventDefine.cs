/// <summary>
/// Ids read through FightEventDefine.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public class FightEventDefine
{
    public const string PlayAudio = "PlayAudio";
}
