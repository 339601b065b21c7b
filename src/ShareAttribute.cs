/*
 * Fills one share-task entry: an icon, a title, a description and a share button whose caption
 * reflects the task's state. Awake looks up the child widgets by path. InitShowInfo then works out
 * the caption from the task manager's lists and hands everything to UpdateShow, which caches the
 * values and writes them into the widgets.
 */
using UnityEngine;

public class ShareAttribute : MonoBehaviour
{
    private UISprite mIconsp;
    private UILabel mTitlelab;
    private UILabel mDeclab;
    private UIButton mSharebtn;
    private UILabel mBtnlab;
    private string sSprite;
    private string sTitle;
    private string sDec;
    private string sbtnLab;


    void Awake()
    {
        // The children must be named "icon", "TitleLab", "DecLab", "shareButton" and
        // "shareButton/Label" exactly, because they are found by these paths.
        mIconsp = transform.FindChild("icon").GetComponent<UISprite>();
        mTitlelab = transform.FindChild("TitleLab").GetComponent<UILabel>();
        mDeclab = transform.FindChild("DecLab").GetComponent<UILabel>();
        mSharebtn = transform.FindChild("shareButton").GetComponent<UIButton>();
        mBtnlab = transform.FindChild("shareButton/Label").GetComponent<UILabel>();
    }

    public void InitShowInfo(Mission vData)
    {
        // A task unknown to the task manager gets an enabled button, but no new caption. In that
        // case sbtnLab keeps its value from an earlier call.
        if (GameProData.Inst().taskManager.GetDataByID(vData.id) == null)
        {
            if (mSharebtn)
            {
                mSharebtn.GetComponent<BoxCollider>().enabled = true;
                mSharebtn.GetComponent<CSButton>().CurState = true;
            }
        }
        else if (GameProData.Inst().taskManager.GetTaskCangetIdsDataByType(AchievementType.Xml_Type_Share).Contains(vData.id))
        {
            sbtnLab = LanguageManager.GetText(LanguageKey.WINTASK_TASK_0);
        }
        else if (GameProData.Inst().taskManager.GetTaskCompleteIdsDataByType(AchievementType.Xml_Type_Share).Contains(vData.id))
        {
            sbtnLab = LanguageManager.GetText(LanguageKey.WINTASK_TASK_1);
        }
        else  if (GameProData.Inst().taskManager.GetTaskRuningIdsDataByType(AchievementType.Xml_Type_Share).Contains(vData.id))
        {
            sbtnLab = LanguageManager.GetText(LanguageKey.WINTASK_TASK_2);
        }
        else  if (GameProData.Inst().taskManager.GetTaskShareIdsDataByType(AchievementType.Xml_Type_Share).Contains(vData.id))
        {
            sbtnLab= LanguageManager.GetText(LanguageKey.WINTASK_TASK_3);
        }

        sSprite = vData.picturename;
        sTitle = vData.title;
        sDec = vData.des;
        UpdateShow(sSprite, sTitle, sDec, sbtnLab);
 

    }



    /// <summary>
    /// Stores the four values in the fields and then writes them to the widgets. The Unity null
    /// checks skip any widget that has been destroyed.
    /// </summary>
    void UpdateShow(string vStrbg, string vStrtitle, string vStrDec, string vSharebtn)
    {
        sSprite = vStrbg;
        sTitle = vStrtitle;
        sDec = vStrDec;
        sbtnLab = vSharebtn;
        if (mIconsp)
        {
            mIconsp.spriteName = sSprite;
        }
        if (mTitlelab)
        {
            mTitlelab.text = vStrtitle;
        }
        if (mDeclab)
        {
            mDeclab.text = vStrDec;
        }
        if (mBtnlab)
        {
            mBtnlab.text = vSharebtn;
        }
    }


	void Update () {
	
	}
}
