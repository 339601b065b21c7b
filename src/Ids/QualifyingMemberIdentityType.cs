/// <summary>
/// Ids read through QualifyingMemberIdentityType.*; values other than the ones that meet a fixed number elsewhere are in declaration order.
/// </summary>
public enum QualifyingMemberIdentityType
{
    MemberItem = 0,
}
