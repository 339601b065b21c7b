/// <summary>
/// Room entry modes: create a room, join a specific room, join a random room, or join-or-create.
/// </summary>
internal enum JoinType
{
    CreateRoom,
    JoinRoom,
    JoinRandomRoom,
    JoinOrCreateRoom
}
