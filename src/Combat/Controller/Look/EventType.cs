namespace Combat.Controller.Look
{
    /// <summary>
    /// Keys the look managers use. The getters are pinned by the keys FightController registers
    /// (InternalEvent.GetLookData 3, GetRecoilData 4, GetWalkData 5, GetMotor 18, GetLookZone 19).
    /// </summary>
    public enum EventType : ushort
    {
        LookRecoilParameter = 3,
        RecoilParameter = 4,
        MoveWalk = 5,
        DriveController = 18,
        GuiKeyboardZone = 19,
        HitSightToggle = 41301,
    }
}
