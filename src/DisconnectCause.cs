public enum DisconnectCause
{
    /// <summary>
    /// No values are explicit, so members count from 0 here, and reordering or inserting a member
    /// renumbers every cause after it.
    /// </summary>
    DisconnectByServerUserLimit,
    ExceptionOnConnect,
    DisconnectByServerTimeout,
    DisconnectByServerLogic,
    Exception,
    InvalidAuthentication,
    MaxCcuReached,
    InvalidRegion,
    SecurityExceptionOnConnect,
    DisconnectByClientTimeout,
    InternalReceiveException,
    AuthenticationTicketExpired
}
