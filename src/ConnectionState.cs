public enum ConnectionState
{
    /// <summary>
    /// No values are explicit, so members count from 0 here up to InitializingApplication at 4.
    /// </summary>
    Disconnected, 
    Connecting, 
    Connected, 
    Disconnecting, 
    InitializingApplication
}
