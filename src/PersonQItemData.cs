/*
 * Clears both labels and blackens the icon. If data exists, it then sets the localized score title
 * and a white icon. Score stays empty either way.
 */
using UnityEngine;

public class PersonQItemData : MonoBehaviour 
{
    public UILabel Score;
    public UILabel Title;
    public UISprite ImageIcon;

    public void InitItem(QualifyingPersonData data)
    {
        Score.text = string.Empty;
        Title.text = string.Empty;
        ImageIcon.color = Color.black;

        if (data != null)
        {
            Title.text = LanguageManager.GetText("WINQUALIFYING_LABEL_SCORE");
            ImageIcon.color = Color.white;
        }
    }
}
