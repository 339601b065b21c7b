using UnityEngine;

namespace CSUI
{
    /// <summary>
    /// Base of the UI item components (UIBaseItem and its subclasses).
    /// </summary>
    public class HudItem : MonoBehaviour
    {
    }
}
