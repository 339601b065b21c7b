/*
 * Gives outside gameplay code access to the GameFightUiManager passed in at construction. Most
 * methods forward to a same-named manager method after a null check, so calls made before binding
 * are ignored. The constructor subscribes to two system-setting events, so shoot-button visibility
 * and type follow settings changes. The properties pass straight through without that check.
 * isShowAimedCameraMask also keeps the aim buttons in step with the mask, and Clear resets
 * shooting and aiming state and empties the manager's weapon list.
 */
using UnityEngine;

public class FightUIInvokForOutside
{

    /// <summary>
    /// Set once in the constructor and not reassigned here.
    /// </summary>
    private GameFightUiManager _uiManager;
    /// <summary>
    /// A public flag for other code; Clear resets it to false.
    /// </summary>
    public bool isOnShoot = false;

    public FightUIInvokForOutside(GameFightUiManager vUIManager)
    {
        _uiManager = vUIManager;

        //这个事件主要是用与显示或者影藏射击按钮

        EventNotify.Add<bool, Vector2>(SystemSetStaticData.ShootButtonType, SetShootButtonView);
        EventNotify.Add<int>(SystemSetStaticData.ShootButtonTypeSet, RefreshShootButton);
    }

    public void  RefreshUiValueForOutside( string vKey, string value )
    {
        if (_uiManager != null)
        {
            _uiManager._RefreshUiValueForOutside(vKey, value);
        }
    }


    public void RefreshSpriteAmount( string vKey,  int  value , int totle )
    {
        if (_uiManager != null)
        {
            // Passes value and totle unchanged, so any ratio or clamping happens in the manager.
            _uiManager._RefreshSpriteAmount(vKey, value, totle);
        }
    }

    public void SetShootButtonView(bool b, Vector2 mousePosition)
    {
        if (_uiManager != null)
        {
            // Widens the 2D pointer position to a Vector3 with z set to 0.
            _uiManager.SetShootButtonView(b, new Vector3(mousePosition.x,mousePosition.y,0) );
        }
    }

    public void RefreshPosition(string vKey, Vector3 vPosition)
    {
            if (_uiManager != null)
            {
                _uiManager.RefreshPosition( vKey, vPosition );
            }

    }


    /// <summary>
    /// When omitted, vPlayerType defaults to the enum's zero value.
    /// </summary>
    public void SetUiViewShow(GameFightUiEmnu.PlayerFightStat vType, GameFightUiEmnu.PlayerTeamEnum vPlayerType = default(GameFightUiEmnu.PlayerTeamEnum))
    {

        if (_uiManager != null)
        {
            _uiManager.SetUiViewShow(vType , vPlayerType );
        }
    }


    public void OpenWaittingOtherLabel(bool isShow )
    {
        if (_uiManager != null)
        {
            _uiManager.OpenWaittingOtherLabel(isShow);
        }
    }

    public void SetPveNameLabel(string vShowLabel )
    {
        if (_uiManager != null)
        {
            _uiManager.SetPveNameLabel(vShowLabel);
        }
    }


    public void refreshBulletValue(int vIndex, int vCurBullet, int vLeftBullet)
    {
        if (_uiManager != null)
        {
            _uiManager.refreshBulletValue(vIndex, vCurBullet, vLeftBullet);
        }
    }


    /// <summary>
    /// This and the other property accessors reach _uiManager without a null check, so the manager
    /// must be bound before they are used.
    /// </summary>
    public bool isShowStoerBtn
    {
        set
        {
            _uiManager.isShowStoerBtn = value;
        }
        get
        {
            return _uiManager.isShowStoerBtn;
        }
    }


    public string strPlayerName
    {
        set
        {
            _uiManager.strPlayerName = value;
        }
        get
        {
            return _uiManager.strPlayerName;
        }
    }

   

    //都是用来显示彩色按钮的
    public GameFightUiEmnu.FixingBombButtonStat isShowFixingBombButton
    {
        set
        {
                _uiManager.isShowFixingBombButton = value;
        }
        get
        {
            return _uiManager.isShowFixingBombButton;
        }
    }

    public void OpenPickGunView(string vGunName, string photonID)
    {
        if (_uiManager != null)
        {
            _uiManager.OpenPickGunView(vGunName, photonID);
        }
    }


    public bool isShowOpenAimSightBtn
    {
        set
        {
                _uiManager.isShowOpenAimSightBtn = value;
        }
        get
        {
            return _uiManager.isShowOpenAimSightBtn;
        }
    }

    public bool isShowCloseAimSightBtn
    {
        set
        {
                _uiManager.isShowCloseAimSightBtn = value;
            
        }
        get
        {
            return _uiManager.isShowCloseAimSightBtn;
        }
    }
	 

    public void ShowTimeDown(int vTime)
    {
        if (_uiManager != null)
        {
            _uiManager.ShowTimeDown(vTime);
        }
    }


    public bool isShowAimedCameraMask
    {
        set
        {

            // The order is: set the mask, swap the aim button, then give the close-aim button the
            // same value, so setting true turns on both the mask and the close-aim button.
            _uiManager.isShowAimedCameraMask = value;
            SwapAimSignButtonShow(value);

            _uiManager.isShowCloseAimSightBtn = value;

        }
        get
        {
            return _uiManager.isShowAimedCameraMask;
        }
    }


    public void SwapAimSignButtonShow(bool vIsShow)
    {
        if (_uiManager != null)
        {
            _uiManager.SwapAimSignButtonShow(vIsShow);
        }
    }

    public void StartFightTimeDown()
    {
        if (_uiManager != null)
        {
            _uiManager.StartFightTimeDown();
        }
    }

    //新武器信息获取 手雷由4改为3   因为补丁用不了不能把虚拟武器的位置改为（1，2，3，"手雷"）
    public void UiWeaponsDataRefresh(int vIndex, string url, int curBulletNumber, int leftBulletNumber, int vType = 0)
    {
        if (_uiManager != null)
        {
             _uiManager.UiWeaponsDataRefresh(vIndex, url, curBulletNumber, leftBulletNumber, vType);
        }
    }

    public void SetUiWeaponsCurWeapons(int vIndex)
    {
        if (_uiManager != null)
        {
            _uiManager.SetUiWeaponsCurWeapons(vIndex);
        }
    }


    public void DeletedWeaponsDataByIndex(int vIndex)
    {
        if (_uiManager != null)
        { 
            _uiManager.DeletedWeaponsDataByIndex(vIndex); 
        }
    }


    public void SetTeamNumberDisplay(string vTemaName, int vCurTeamNumber, int vCurDeadNumber)
    {
        if (_uiManager != null)
        {
            _uiManager.SetTeamNumberDisplay(vTemaName, vCurTeamNumber, vCurDeadNumber);
        }
    }


    public void ShowPrompt(GameFightUiEmnu.PromptType vType)
    {
        if (_uiManager != null)
        {
            _uiManager.ShowPrompt(vType);
        }

    }

    public void SetPvePropShow(PvePropUseDataType vType, PvePropUseData vData)
    {
        if (_uiManager != null)
        {
            _uiManager.SetPvePropShow(vType , vData);
        }
    }

    public void SetCrosshairValue(CrosshairValueType vType, object vData)
    {
        if (_uiManager != null)
        {
            _uiManager.SetCrosshairValue(vType, vData);
        }
    }


    public void ShowHitOtherUIEffect( )
    {
        if (_uiManager != null)
        {
            _uiManager.ShowHitOtherUIEffect();
        }
    }


    public void ShowSpeedUpEffect(bool vIsShow)
    {
        if (_uiManager != null)
        {
            _uiManager.ShowSpeedUpEffect(vIsShow );
          
        }
    }



    public void Clear()
    {
        isOnShoot = false;
        // Assigning through the property, not the field, also resets the aim buttons. Like the
        // UIWpons call, this needs a non-null manager.
        isShowAimedCameraMask = false;
        _uiManager.UIWpons.Clear();
    }

    public void SwapCrouch(bool isCrouch)
    {
        if (_uiManager != null)
        {
            _uiManager.SwapCrouch(isCrouch);
        }
    }


    public void SetShootUIType(ShootButtonType vType)
    {
        if (_uiManager != null)
        {
            _uiManager.SetShootUIType(vType);
        }
    }


    /// <summary>
    /// Ignores its int argument and asks the manager to read the shoot button type again.
    /// </summary>
    void RefreshShootButton(int b)
    {
        if (_uiManager != null)
        {
            _uiManager.GetShootButtonType();
        }
    }

}
