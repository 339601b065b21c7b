/*
 * Shows a bomb countdown. BOMB_TIME events set the seconds, and a repeating one-second invoke
 * counts down and updates the localized text until zero, when it hides the label's parent.
 */
using UnityEngine;

public class FightUIC4PromptManager : BaseWin
{
    public UILabel promptLabel;
    int promptTime = 0;

    void Start()
    {
        EventNotify.Add<int>((ushort)EventEnum.BOMB_TIME, RefreshPromptLabel);
        RefreshPromptLabel(promptTime);
    }

    void Update()
    {

    }


    public void RefreshPromptLabel(int arg1)
    {
        promptTime = arg1;

        // Cancelling first keeps a new event from stacking a second repeating countdown on top of
        // the running one.
        CancelInvoke("PromptTimeDown");
        if (arg1 == 0)
        {
            promptLabel.transform.parent.gameObject.SetActive(false);
        }
        else 
        {
            promptLabel.transform.parent.gameObject.SetActive(true);
            InvokeRepeating("PromptTimeDown", 1, 1);
        }

        promptLabel.text = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_TRB_C4LASTTIMEPROMPT), promptTime.ToString());
    }


    void PromptTimeDown( )
    {
        promptTime--;
        if ( promptTime <= 0 )
        {
            CancelInvoke("PromptTimeDown");
            promptLabel.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            promptLabel.text = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_TRB_C4LASTTIMEPROMPT), promptTime.ToString());
        }
    }

}
