/*
 * Static hook that callers assign; it takes an object, a type string and extra data, and returns a
 * bool.
 */
using UnityEngine;
public class CheckGuideTypeDelegate : MonoBehaviour
{
    public delegate bool CheckGuideType(GameObject go, string type, object obj);
    public static CheckGuideType OnCheckGuideType;
}
