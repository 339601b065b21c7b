public enum ENUM_PlatformDPIOSEvent
{
    /// <summary>
    /// Every value is explicit and consecutive from 0 to 19, so reordering the lines keeps each
    /// number.
    /// </summary>
    appHeartbeat = 0,
    appActivation = 1,
    appStartup = 2,
    createUser = 3,
    onlineUser = 4,
    chargeOk = 5,
    chargeFailed = 6,
    /// <summary>
    /// The Platform-prefixed events occupy 7 to 12, between the lowercase user events and the
    /// lowercase role events.
    /// </summary>
    PlatformPayForCoins = 7,
    PlatformGainCoins = 8,
    PlatformConsumeCoins = 9,
    PlatformConsumeForItems = 10,
    PlatformGainItems = 11,
    PlatformUseItems = 12,
    PlatformLeveluoTp = 13,
    createRole = 14,
    onlineRole = 15,
    payForCoins = 16,
    gainCoins = 17,
    consumeCoins = 18,
    consumeForItems = 19
}
