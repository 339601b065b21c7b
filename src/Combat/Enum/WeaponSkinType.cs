namespace Combat.Enum
{
    /// <summary>
    /// Combat_Enum
    /// </summary>
    public enum WeaponSkinType
    {
        /// <summary>
        /// The numbers 0 to 2 are explicit, unlike the unnumbered WeaponEffectSkinType.
        /// </summary>
        UI = 0, // ui使用的显示
        First = 1, // 第一视角
        Third = 2, // 第三视角
    }
}
