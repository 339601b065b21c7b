/*
 * Lets the player choose between automatic and manual firing. Start wires the OK, cancel and close
 * buttons to one handler. Only the OK button, matched by its object name, saves the choice. Every
 * button click then ends the current guide step.
 */
using UnityEngine;

public class WinSelectFireType : BaseWin
{
    #region 实例面板数据
    public GameObject okBtn;
    public GameObject cancelBtn;
    public GameObject closeBtn;
    public UIToggle fixedFireType;

    #endregion

    void Start()
    {
        UIEventListener.Get(okBtn).onClick = OnBtnClick;
        UIEventListener.Get(cancelBtn).onClick = OnBtnClick;
        UIEventListener.Get(closeBtn).onClick = OnBtnClick;
    }

    private void OnBtnClick(GameObject gameObj)
    {
        switch (gameObj.name)
        {
            case "OkBtn":
                OnSaveSelectFireType();
                break;
        }

        GuideManager.Inst.RunStepEnd();
    }

    private void OnSaveSelectFireType()
    {
        //0-自动射击，1-手动射击
        int value = fixedFireType.value ? 0 : 1; 
        // The value is stored under the ShootButtonType name, and PlayerSetIsShoot is set to true
        // exactly when 1, manual firing, is saved.
        PlayerPrefs.SetInt(SystemSetStaticData.ShootButtonType.ToString(), value);

        SystemSetStaticData.PlayerSetIsShoot = !fixedFireType.value;
    }
}
