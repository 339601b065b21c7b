/*
 * Holds the object names of the fight UI's parts as static strings.
 */
using UnityEngine;

public class FightUIEnum
{
    /// <summary>
    /// These are public static fields, not constants, so any code can reassign them at runtime.
    /// </summary>
    public static string FightUiDunSprite = "FightUiDunSprite";
    public static string BgSprite = "BgSprite";
    public static string TeamASprite = "TeamASprite";
    public static string TeamBSprite = "TeamBSprite";

    public static string WindowsObject = "WindowsObject";
    public static string weaponsObject = "weaponsObject";
    public static string PlayerNumberDisplay = "PlayerNumberDisplay";
    public static string PVEFightUI = "PVEFightUI";

    public static string TeamBgSprite = "TeamBgSprite";
    public static string AimeCameraMaskd = "AimeCameraMaskd";
    public static string FightUiShootButton = "FightUiShootButton";

    // PVP



    public static string TeamAWinLab = "TeamAWinLab";
    public static string TeamBWinLab = "TeamBWinLab";

    public static string GameRoundLab = "GameRoundLab";
    public static string RoundTimeLab = "RoundTimeLab";

    public static string WaittingOtherLabel = "WaittingOtherLabel";

    public static string PlayerNameLabel = "PlayerNameLabel";

    // 血量 效果 子弹 钱
    public static string HPPerent = "HPSprite";
    public static string DesPerent = "DesSprite";
    public static string BulletPerent = "BulletSprite";
    public static string MoneyPerent = "MoneySprite";


    public static string PickGunObject = "PickGunObject"; // 捡枪子对象
    public static string FixingBomb = "FixingBomb"; // C4装载过程
    public static string FightInfoUi = "FightInfoUi";
    
    /// <summary>
    /// The value is "BombObject", not "C4Prompt", so anything matching on it must use that string.
    /// </summary>
    public static string C4Prompt = "BombObject"; // C4 提示
    public static string C4PromptTimeDown = "C4PromptTimeDown"; // C4 倒计时

    public static string PlayerInfoUi = "PlayerInfoUi"; // 玩家摇一摇ui

    public static string FightChatObject = "FightChatObject";
    public static string Radio = "Radio";
    public static string BottomObject = "BottomObject";
    public static string ChatMessagePanel = "ChatMessagePanel";
    public static string WhoKillWhoPanel = "WhoKillWhoPanel";
    public static string TouchInput = "TouchInput";
    public static string PromptPanel = "PromptPanel"; //提示界面


    public static string PalyerViewChoose = "PalyerViewChoose";
}
