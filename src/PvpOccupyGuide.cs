/*
 * Shows a timed tip for the "Occ" game mode. The object turns itself off at Start, and
 * OnKillBuleTarget shows it with localized text when no guide is running. Ten seconds later the
 * coroutine saves "PlayerOccupyGuide" as 2 and destroys the object, which stops the tip from
 * showing in later matches.
 */
using UnityEngine;
using System.Collections;

/*
* 机器人占领区域引导
*/
public class PvpOccupyGuide : MonoBehaviour
{
    private bool isOccupyGuide;
    private int weaponShootTimes;

    void Start()
    {
        gameObject.SetActive(false);
    }

    IEnumerator coDestroyGuideOccupy()
    {
        // Each OnKillBuleTarget that shows the tip starts its own ten-second coroutine, so
        // repeated hits queue repeated destroy attempts.
        yield return new WaitForSeconds(10);
        DestroyGuideOccupy();
    }

    public void OnKillBuleTarget()
    {
        //非引导界面才调用
        if (GuideManager.Inst.IsGuideRuning() == false)
        {
            string gameMode = PhotonTool.lastRoomData.gameMode;
            if (gameMode.Equals("Occ"))
            {
                // Only the exact saved value 2 counts as seen.
                isOccupyGuide = PlayerPrefs.GetInt("PlayerOccupyGuide") == 2;
                if (!isOccupyGuide)
                {
                    gameObject.SetActive(true);
                    StartCoroutine(coDestroyGuideOccupy());
                    ShowShootEffect(LanguageManager.GetText(LanguageKey.GUIDE_TIP_OCCUPY));
                }                
            }
        }
    }

    private void ShowShootEffect(string str)
    {
        // The text goes to the first UILabel found under this object, including the root itself.
        UILabel text = gameObject.GetComponentInChildren<UILabel>();
        if (text != null)
        {
            text.text = str;
        }        
    }

    private void DestroyGuideOccupy()
    {
        // If a guide step is running when the timer ends, nothing is saved and the tip stays up.
        if (!GuideManager.Inst.IsGuideRuning())
        {
            PlayerPrefs.SetInt("PlayerOccupyGuide", 2);
            Destroy(gameObject);
        }
    }
}
