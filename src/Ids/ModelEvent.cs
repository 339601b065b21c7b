/// <summary>
/// Ids and constants read through ModelEvent.*.
/// </summary>
public class ModelEvent
{
    public const int GetHeadData = 20300;
    public const int DieSocket = 20301;
    public const int SyncAnimHand = 20302;
    public const int GetHeadModel = 20303;
    public const int GunSound = 20304;
    public const int PLAY_SOUND = 20305;
    public const int FIRE2START = 20306;
    public const int ACCURACY = 20307;
    public const int ANIMATION_PLAY = 20308;
    public const int RESET_ACCURACY = 20309;
    public const int FIRE = 20310;
    public const int GET_HOLDSTATE = 20311;
    public const int RAYCAST_LOGIC = 20312;
    public const int RAYCAST_LOGIC_EFFECT = 20313;
    public const int SHOOT_RECORRECT = 20314;
    public const int SHOOT = 20315;
    public const int FIRE2 = 20316;
    public const int KICK_LEG = 20317;
    public const int SHOW = 20318;
    public const int RELOAD = 20319;
    public const int ANIMATOR_ON_STATE_END = 20320;
    public const int ANIMATOR_ON_STATE_CENTER = 20321;
    public const int ANIMATION_INIT_COMPELET = 20322;
    public const int EQUIP_CHANGE_FORM = 20323;
}
