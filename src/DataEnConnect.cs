using UnityEngine;

/// <summary>
/// These values match the integer type read from config, which is cast straight to this enum.
/// </summary>
public enum MyEnConnectType {
    SOCIAL = 0,
    EMAIL = 1,
};

public class DataEnConnect {
    public MyEnConnectType type;
    public string icon = string.Empty;
    public string content = string.Empty;
    public string Url = string.Empty;
}
