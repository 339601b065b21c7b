/// <summary>
/// Holder of the NetTeam id types.
/// </summary>
public class NetTeam
{
    /// <summary>
    /// Ids and constants read through EI.*.
    /// </summary>
    public enum EI
    {
        AddRoomSucees = 20200,
        CancelStartGameFail = 20201,
        ChangeReadyResultBack = 20202,
        CancelStartGameSucc = 20203,
        CancelStartGame = 20204,
        ChangeArmyError = 20205,
        RoomDataDirty = 20206,
        RoomChatAdd = 20207,
        CountDownChanges = 20208,
        CreateRoomSuccee = 20209,
        DelTeam = 20210,
        DelPlayerSucees = 20211,
        EnterMatchingChang = 20212,
        ReturnFightInfo = 20213,
        InviteList = 7010,
        EnterMatchingOK = 7008,
    }
}
