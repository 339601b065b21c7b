/// <summary>
/// Ids and constants read through QualifyingMemberIdentityType.*.
/// </summary>
public enum QualifyingMemberIdentityType
{
    MemberItem = 0,
}
