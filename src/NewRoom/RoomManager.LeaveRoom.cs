namespace NewRoom
{
    public partial class RoomManager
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

        /// <summary>
        /// Trace hook as in MonoDebug.Log: writes nothing.
        /// </summary>
        void Log(string method)
        {
        }
    }
}
