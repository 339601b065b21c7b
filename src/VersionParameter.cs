/*
 * Holds build numbers and server settings as static fields and composes request URLs from them on
 * every read. Hosts pass through PhonePlatformEvent.PlatformHttpDns each time, and HTTP_Port is
 * appended directly after the host, so it must carry its own colon when set.
 */
using UnityEngine;

public class VersionParameter 
{
    public static string versionBundle = "240010";
    public static int updatetxt = 11001;
    public static int versionCode = 240010;
    public static int versionRes = 251020;
    public static string MBO_Type = "baidu_us";
    public static string HTTP_IP = "203.0.113.10";
    public static string HTTP_Address = "gm.server.example";
    public static string HTTP_Port = "";
    public static string platform
    {
        get
        {
            return "android";
        }
    }
    public static string downloadIP
    {
        get
        {
            // Query values are not escaped; uid is the channel and uid joined by "_1_", and
            // version sends updatetxt, not versionCode.
            return httpGetClientAccess + "?type=" + MBO_Type +
                "&platform=" + platform + "&version=" + updatetxt + "&uid=" + PhonePlatformEvent.channel + "_1_" + PhonePlatformEvent.uid;
        }
    }
    public static string apiDirConnectIP
    {
        get
        {
            return HTTP_IP;
        }
    }
    public static string httpGetClientAccess
    {
        get
        {
            // With HTTP_Port empty the path follows the host directly; setting it to ":8080"
            // yields host:8080/cmbox/....
            return "http://" + PhonePlatformEvent.PlatformHttpDns(HTTP_Address) + HTTP_Port + "/cmbox/plugin/getClientAccess.php";
        }
    }
    public static string addUserLastLogin
    {
        get
        {
            return "http://" + PhonePlatformEvent.PlatformHttpDns(HTTP_Address) + HTTP_Port + "/cmbox/plugin/addUserLastLogin.php";
        }
    }
    public static string DownLoadcustomAnnounce
    {
        get
        {
            return "http://" + PhonePlatformEvent.PlatformHttpDns("resource.server.example") + "/csgame1/" + MBO_Type + "/" + PathTool.Platform + "notice";
        }
    }
    public static string getPayDetailByUid
    {
        get
        {
            return "http://" + PhonePlatformEvent.PlatformHttpDns(HTTP_Address) + HTTP_Port + "/cmbox/pay/getPayDetailByUid.php";
        }
    }
}
