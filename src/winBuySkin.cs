/*
 * Dialog for buying a skin for a number of days. Three toggles report their index to ToggleClick,
 * which stores it as the selected day count. OK logs that choice and the item's sequenceid, then
 * hides the panel; Cancel only hides it. Init must be called before OK is pressed, because OnOk
 * reads _data.
 */
using UnityEngine;
/// <summary>
/// 皮肤购买窗口逻辑
/// </summary>
public class winBuySkin : MonoBehaviour {

    public ToggleObj buyDay_3;
    public ToggleObj buyDay_7;
    public ToggleObj buyDay_30;

    public GameObject okButton;

    public GameObject cancelButton;
    private shopData _data;
    

    /// <summary>
    /// Defaults to 3 when no toggle is clicked. Otherwise it holds the index that the clicked
    /// ToggleObj passes in.
    /// </summary>
    private int _curSelectDay = 3;

    // Use this for initialization
    void Start()
    {
        InitEventListener();
    }

    /// <summary>
    /// 初始化对话框
    /// </summary>
    /// <param name="data"></param>
    public void Init(shopData data)
    {
        _data = data;
    }

    /// <summary>
    /// 初始化事件监听
    /// </summary>
    private void InitEventListener()
    {
        buyDay_3.Callback = ToggleClick;
        buyDay_7.Callback = ToggleClick;
        buyDay_30.Callback = ToggleClick;
        UIEventListener.Get(okButton).onClick = OnButtonClick;
        UIEventListener.Get(cancelButton).onClick = OnButtonClick;
    }

    /// <summary>
    /// 按钮单击事件
    /// </summary>
    /// <param name="gameObj"></param>
    private void OnButtonClick(GameObject gameObj)
    {
        // The buttons are matched by GameObject name, so they must be named exactly "OKButton" and
        // "CancelButton".
        switch (gameObj.name)
        {
            case "OKButton":
                OnOk();
                break;
            case "CancelButton":
                OnCancel();
                break;
        }
    }

    /// <summary>
    /// 单选框的CallBack设置
    /// </summary>
    /// <param name="index"></param>
    private void ToggleClick(int index)
    {
        _curSelectDay = index;
    }

    /// <summary>
    /// OK按钮单击事件
    /// </summary>
    private void OnOk()
    {
        Debug.Log("_curSelectDay" + _curSelectDay + "  goodsId " + _data.sequenceid);
        SetEnable(false);
    }

    /// <summary>
    /// Cancel按钮单击事件
    /// </summary>
    private void OnCancel()
    {
        SetEnable(false);
    }

    /// <summary>
    /// 设置面板显示
    /// </summary>
    /// <param name="isEnable"></param>
    public void SetEnable(bool isEnable)
    {
        // Hiding deactivates the object. Start ran only once, so the listeners are still attached
        // when SetEnable(true) shows the panel again.
        gameObject.SetActive(isEnable);
    }
}
