public partial class GuideCombatManager
{
    /// <summary>
    /// Leaves the battle room as MonoDebug.LeaveRoom does: a round not yet TotalEnded is marked
    /// as logged out first.
    /// </summary>
    void LeaveRoom()
    {
        if (PhotonTool.roundState != RoundState.TotalEnded)
        {
            PhotonTool.roundState = RoundState.Logout;
        }
        GameRunningData.Instance.exitGame(true);
    }
}
