/*
 * Keeps the player's settings (sight and shoot toggles, sound and music volume, X and Y control
 * sensitivity, JUJI sensitivity) in Unity's PlayerPrefs under the string keys declared below. Each
 * property getter returns the stored value when its key exists and otherwise falls back to a
 * private static default, while each setter only writes PlayerPrefs. Because nothing assigns the
 * defaults after startup, a setting reads its default only until its first write, and the stored
 * value from then on.
 */
using UnityEngine;

public class SystemSetStaticData
{

    /// <summary>
    /// Fallback defaults, read only while the matching PlayerPrefs key is absent; no setter assigns
    /// them. m_PlayerSetIsShoot serves as the default for both PlayerSetIsShoot and
    /// PlayerSetJujiShoot.
    /// </summary>
    static bool m_PlayerSetIsShoot = false;
    static float m_JUJIcontrol = 0.1f;
    static float m_PlayerSetXcontrol = 0.35f;
    static float m_PlayerSetYcontrol = 0.35f;
    static float m_PlayerSetSound = 0.8f;
    static float m_PlayerSetMusic = 0.8f;
    static bool m_PlayerSetIsSight = true;

    public static string QuickBattleIds = string.Empty;
    /// <summary>
    /// PlayerPrefs key names; renaming one makes values saved under the old key unreachable, so the
    /// getter falls back to its default again.
    /// </summary>
    public static string MusicPrefs = "MusicSlider";
    public static string SoundPrefs = "SoundSlider";
    public static string XcontrolPrefs = "SliderX";
    public static string YcontrolPrefs = "SliderY";
    public static string JuJicontrolPrefs = "SliderJuJi";
    public static ushort ShootButtonType = 49000;
    public static ushort ShootButtonTypeSet = 50000;
    public static string SightPrefs = "SightToggle";
    public static string ShootPrefs = "ShootToggle";
    public static string JujiShootPrefs = "JujiShootToggle";
    public static string VoicePrefs = "VoicePrefs";
    public static string QualityPrefs = "QualityPrefs";
    public static string TacticsSoundPrefs = "TacticsSoundPrefs";
    public static string TacticsMicPrefs = "TacticsMicPrefs";
    public static string TacticsHornPrefs = "TacticsHornPrefs";
    public static string FriendPerfs = "FriendsToggle";
    public static string RoomPerfs = "RoomToggle";
    public static string QuickBattlePerfs = "QuickBattlePrefs";
    public static string AutoFire = "AutoFire";
    public static string AutoFireCount = "AutoFireTipCount";
    public static bool PlayerSetIsSight
    {
        get
        {
            if (PlayerPrefs.HasKey(SightPrefs))
            {
                // Booleans are stored as int 1 or 0, and any stored value other than 1 reads back
                // as false.
                return (PlayerPrefs.GetInt(SightPrefs) == 1);
            }
            else
            {
                return m_PlayerSetIsSight;
            }
        }
        set
        {
            PlayerPrefs.SetInt(SightPrefs, value ? 1 : 0);
        }
    }

    public static bool PlayerSetIsShoot
    {
        get
        {
            if (PlayerPrefs.HasKey(ShootPrefs))
            {
                return (PlayerPrefs.GetInt(ShootPrefs) == 1);
            }
            else
            {
                return m_PlayerSetIsShoot;
            }
        }
        set
        {
            PlayerPrefs.SetInt(ShootPrefs, value ? 1 : 0);
        }
    }

    public static bool PlayerSetJujiShoot
    {
        get
        {
            if (PlayerPrefs.HasKey(JujiShootPrefs))
            {
                return (PlayerPrefs.GetInt(JujiShootPrefs) == 1);
            }
            else
            {
                // With no JujiShootPrefs key this returns the same default as PlayerSetIsShoot,
                // which is false.
                return m_PlayerSetIsShoot;
            }
        }
        set
        {
            PlayerPrefs.SetInt(JujiShootPrefs, value ? 1 : 0);
        }
    }

    public static float PlayerSetSound
    {
        get
        {
            if (PlayerPrefs.HasKey(SoundPrefs))
            {
                return PlayerPrefs.GetFloat(SoundPrefs);
            }
            else
            {
                return m_PlayerSetSound;
            }
        }
        set
        {
            // Volume is stored exactly as given, with no range check on write or on read.
            PlayerPrefs.SetFloat(SoundPrefs, value);
        }
    }


    public static float PlayerSetMusic
    {
        get
        {
            if (PlayerPrefs.HasKey(MusicPrefs))
            {
                return PlayerPrefs.GetFloat(MusicPrefs);
            }
            else
            {
                return m_PlayerSetMusic;
            }
        }

        set
        {
            PlayerPrefs.SetFloat(MusicPrefs, value);
        }
    }


    public static float PlayerSetXcontrol
    {
        get
        {
            if (PlayerPrefs.HasKey(XcontrolPrefs))
            {
                return PlayerPrefs.GetFloat(XcontrolPrefs);
            }
            else
            {
                // The clamp applies only to the fallback default: 0.35 lies inside [0.05, 1] and
                // comes back as 0.35. A value read from PlayerPrefs above is returned as written,
                // unclamped.
                return Mathf.Clamp(m_PlayerSetXcontrol,0.05f,1);
            }
        }
        set
        {
            PlayerPrefs.SetFloat(XcontrolPrefs, value);
        }
    }

    public static float PlayerSetYcontrol
    {
        get
        {
            if (PlayerPrefs.HasKey(YcontrolPrefs))
            {
                return PlayerPrefs.GetFloat(YcontrolPrefs);
            }
            else
            {
                // Same rule as the X control: the default 0.35 stays 0.35 within [0.05, 1], and
                // stored values skip the clamp.
                return Mathf.Clamp(m_PlayerSetYcontrol, 0.05f, 1);
            }
        }
        set
        {
            PlayerPrefs.SetFloat(YcontrolPrefs, value);
        }
    }

    public static float JUJIcontrol
    {
        get
        {
            if (PlayerPrefs.HasKey(JuJicontrolPrefs))
            {
                return PlayerPrefs.GetFloat(JuJicontrolPrefs);
            }
            else
            {
                // The default 0.1 sits on the lower bound of [0.1, 0.8], so the clamp returns 0.1;
                // a stored value skips the clamp.
                return Mathf.Clamp(m_JUJIcontrol, 0.1f, 0.8f);
            }
        }
        set
        {
            PlayerPrefs.SetFloat(JuJicontrolPrefs, value);
        }
    }

   
}
