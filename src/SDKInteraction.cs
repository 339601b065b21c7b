/*
 * Static entry points that UI handlers call to reach platform features, keeping no state, so they
 * can be called in any order. Each method forwards to one PhonePlatformEvent call, passing fixed
 * values such as a leaderboard id or share text, or picks the call from a contact type.
 */
using System.Collections;
using UnityEngine;

public class SDKInteraction
{
    public static void ClickFriendsToggle()
    {
        PhonePlatformEvent.PlatFormFbInvite();

    }
    public static void ClickAchievements()
    {
        PhonePlatformEvent.PlatFormGoogleGameOpenAchievements();
    }

    public static void ClickLeaderboaro()
    {
        // The leaderboard is always opened by the fixed id "killdeath".
        PhonePlatformEvent.PlatFormGoogleGameOpenLeaderboard("killdeath");

    }

    public static void ClickIosReplay(bool isopen)
    {
        PhonePlatformEvent.PlatformReplay(isopen);
    }

    public static void ClickEvaluationRateNow()
    {
        PhonePlatformEvent.PlatFormRate();
    }
    public static void ClickConnect(DataEnConnect _data)
    {
        // Only the HTTP_URL case reads _data.Url, opening it directly through Unity; other types
        // map to fixed platform calls, and unknown types do nothing.
        switch (_data.type)
        {
            case MyEnConnectType.EMAIL:
                PhonePlatformEvent.PlatFormOpenEmail();
                break;
            case MyEnConnectType.FACEBOOK_FUNS:
                PhonePlatformEvent.PlatFormOpenFacebookFansPage();
                break;
            case MyEnConnectType.FACKBOOK_TALK:
                PhonePlatformEvent.PlatFormOpenFacebookGroup();
                break;
            case MyEnConnectType.HTTP_URL:
                Debug.LogError("跳转网址  "+_data.Url);
                Application.OpenURL(_data.Url);
                break;
            case MyEnConnectType.INSTA:
                PhonePlatformEvent.PlatFormOpenInstagram();
                break;
            case MyEnConnectType.TWITTER:
                PhonePlatformEvent.PlatFormOpenTwitter();
                break;
            default:
                break;
        }
    }

    public static void UpPrompt(string vPrompt)
    {
        Debug.LogError("提示内容："+vPrompt);
        PhonePlatformEvent.PlatFormToast(vPrompt);

    }
    public static void LogOut()
    {
        Debug.LogError("LogOut：");
        PhonePlatformEvent.PlatFormLogout();
    }
    public static void ClickChare()
    {
        // Share content goes out as a JSON string with title, desc and link keys, so the receiving
        // platform code depends on these key names.
        Hashtable data = new Hashtable();
        data.Add("title", "The Killbox");
        data.Add("desc", "I just destroyed everyone in the killbox! - Join me and we'll rain fire down upon our enemies.");
        data.Add("link", "https://www.publisher.example/game/");
        PhonePlatformEvent.PlatFormFbShare(data.toJson());
    }
}
