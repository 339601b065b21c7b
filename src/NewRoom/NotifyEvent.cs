namespace NewRoom
{
    /// <summary>
    /// NotifyEvent ids as read inside NewRoom; it adds its own ids to the global ones.
    /// </summary>
    public class NotifyEvent : global::NotifyEvent
    {
        public const int OPEN_VIBIRATE_CAMERA = 35900;
        public const int EVENT_SWITCH_NEXTLEVLE_WEAPON = 35901;
        public const int EVENT_SWITCH_NEXTLEVLE_WEAPON_OTHER = 35902;
        public const int FIVE_GET_TOWIN = 35903;
        public const int SET_PLAYER_TEAM = 35904;
    }
}
