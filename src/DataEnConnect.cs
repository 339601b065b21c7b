/*
 * Holds one contact entry's type, icon, text and link, with the strings starting empty.
 */
using UnityEngine;

public class DataEnConnect {
    public MyEnConnectType type;
    public string icon = string.Empty;
    public string content = string.Empty;
    public string Url = string.Empty;
}
