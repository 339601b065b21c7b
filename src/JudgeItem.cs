
/// <summary>
/// Holds one judge slot's head icon and name label.
/// </summary>
public class JudgeItem : UnityEngine.MonoBehaviour
{
    public UISprite headIcon;
    public UILabel name;
}
