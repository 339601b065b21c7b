/*
 * Hooks the fight, rules and shop buttons to one click handler that branches on the clicked
 * object's name. Only the name btnStarGame does anything. It starts a coroutine that spawns the
 * warning prefab under the object named WinPanel, resets its scale and position, and sets its
 * warning and button texts from language keys.
 */
using UnityEngine;
using System.Collections;

public class QualifyingBtnMsg : MonoBehaviour
{
    public UIButton mFightBtn;
    public UIButton mRulesBtn;
    public UIButton mShopBtn;
    public GameObject warninPrefab;

    void Start()
    {
        addEventListener();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// dic事件的添加
    /// </summary>
    private void addEventListener()
    {
        UIEventListener.Get(mFightBtn.gameObject).onClick = OnButtonClick;
        UIEventListener.Get(mRulesBtn.gameObject).onClick = OnButtonClick;
        UIEventListener.Get(mShopBtn.gameObject).onClick = OnButtonClick;
    }

    /// <summary>
    /// OnButtonClick的事件
    /// </summary>
	private void OnButtonClick(GameObject obj)
    {
        // Dispatch is by GameObject name, so renaming a button in the scene makes its branch stop
        // matching without any error.
        if (obj.name == "btnStarGame")
        {
            StartCoroutine(OpenMiniWinByType(warninPrefab));
        }
        else if (obj.name == "btnShop")
        {
       
        }
        else if (obj.name == "btnRules")
        {

        }
    }
    /// <summary>
    /// 预设件的实例化
    /// </summary>
    IEnumerator OpenMiniWinByType(GameObject objPrefab)
    {
        //初始化预设件
        GameObject vobjPrefab = (GameObject)Instantiate(objPrefab);
        //初始化父物体
        vobjPrefab.transform.parent = GameObject.Find("WinPanel").transform;

        //设置大小
        vobjPrefab.transform.localScale = Vector3.one;
        //设置初始位置
        vobjPrefab.transform.localPosition = Vector3.zero;
		//提示文件的更换

        vobjPrefab.GetComponent<WarningManager>().warningTxt = LanguageManager.GetText(LanguageKey.WINQUALIFYING_BTN_MSG_0);
		// Both texts are set right after the popup is created, so the wait that follows only
		// delays the end of the coroutine.
		vobjPrefab.GetComponent<WarningManager>().mLabel = LanguageManager.GetText(LanguageKey.DIALOGBOX_CONTENT_CANEL);
		//休眠5.5秒
		yield return new WaitForSeconds(5.5f);

    }
}
