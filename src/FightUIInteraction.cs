/*
 * Routes fight-screen button presses to gameplay. Each handler checks Utility.NewFightModel. In
 * the new model it lazily fetches the FightTriggerEvent from NewRoom.RoomManager and calls it when
 * present. In the old model it sends a named message to the UI GameObject, where
 * DontRequireReceiver lets an absent handler pass silently. Once found, the controller stays
 * cached.
 */
using UnityEngine;
using Fighting;

public class FightUIInteraction
{
    private GameObject _uiGameObject;
    private GameObject room;
    /// <summary>
    /// Filled by Get; each new-model handler returns while it is still null.
    /// </summary>
    private FightTriggerEvent uimode;

    public FightUIInteraction(GameObject vUIGameObject)
    {

        _uiGameObject = vUIGameObject;

       // Looks up the controller early; each handler looks again, since it may not exist yet at
       // construction.
       if(Utility.NewFightModel)
       {
            Get();
       }
    }

    public void FightUiLeftButton()
    {
        if (Utility.NewFightModel)
        {
            Get();

            if (uimode == null)
            {
                return;
            }
        }
        else
        {
            _uiGameObject.SendMessage("ChangePerspective", true, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void FightUiRightButton()
    {
        if (Utility.NewFightModel)
        {
            Get();

            if (uimode == null)
            {
                return;
            }
        }
        else
        {
            _uiGameObject.SendMessage("ChangePerspective", false, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void ClickPickGun(int photonID)
    {
        if (Utility.NewFightModel)
        {
            Get();

            if (uimode == null)
            {
                return;
            }
        }
        else
        {
            _uiGameObject.SendMessage("ClickPickGun", SendMessageOptions.DontRequireReceiver);
        }
    }


    public void ThrowGun(int vServerId)
    {
        if (Utility.NewFightModel)
        {
            Get();

            if (uimode == null)
            {
                return;
            }
        }
        else
        {
            _uiGameObject.SendMessage("ClickPickGun", SendMessageOptions.DontRequireReceiver);
        }
    }


    /// <summary>
    /// Unlike the other handlers, this one calls Get without checking NewFightModel.
    /// </summary>
    public void ClickRealChangeByType(int vGunIndex)
    {
        Get();
        if (uimode == null)
        {
            return;
        }
    }


    public void ClickCloseFieldBtn()
    {
        if (Utility.NewFightModel)
        {
            Get();

            if (uimode == null)
            {
                return;
            }
            
        }
    }

    /// <summary>
    /// Finds the manager by tag, "GameFightUiManager" in the new model and "Network" otherwise;
    /// GetComponent fails if no object carries that tag.
    /// </summary>
    GameFightUiManager GetUI()
    {
        if (Utility.NewFightModel)
        {
            return GameObject.FindGameObjectWithTag("GameFightUiManager").GetComponent<GameFightUiManager>();
        }
        else
        {
            return GameObject.FindGameObjectWithTag("Network").GetComponent<GameFightUiManager>();
        }
    }

    public void ClickOpenFieldBtn()
    {
        if (Utility.NewFightModel)
        {
            Get();

            if (uimode == null)
            {
                return;
            }
            
            Debug.LogError("ClickOpenFieldBtn --> ");
            // Going through the isShowAimedCameraMask setter also swaps the aim button and shows
            // the close-aim button.
            NewRoom.RoomManager.Inst.uiManager._uiInvokForOutside.isShowAimedCameraMask = true;
           
        }
    }

    public void ClickBulletBtn()
    {
        if (Utility.NewFightModel)
        {
            Get();

            if (uimode == null)
            {
                return;
            }
            uimode.ReLoading();
        }
        else
        {
            _uiGameObject.SendMessage("ClickFillBullet", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void ClickJumpBtn()
    {
        if (Utility.NewFightModel)
        {
            Get();

            if (uimode == null)
            {
                return;
            } 
        }
        else
        {
            _uiGameObject.SendMessage("ClickJump", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void ClickCrouchBtn(bool Crouching)
    {
        if (Utility.NewFightModel)
        {
            Get();

            if (uimode == null)
            {
                return;
            }
        }
        else
        {
            _uiGameObject.SendMessage("ClickSquatDown", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void ClickShoot(bool press)
    {
        if (Utility.NewFightModel)
        {
            Get();

            if (uimode == null)
            {
                return;
            }

            // Only the new model passes the press flag on; the old-model message carries no
            // argument.
            uimode.Fire(press);
        }
        else
        {
            _uiGameObject.SendMessage("ClickShoot", SendMessageOptions.DontRequireReceiver);
        }
    }


    public void UiFightTimeDownOver() // 倒计时结束
    {
        // DispatchEvent receives the numeric value of FightEvent.EVENT_END_GAME as a decimal
        // string.
        FightEventManager.Instance.DispatchEvent(((int)FightEvent.EVENT_END_GAME) + "");
    }

    private void Get()
    {
        // Fetches only while the cache is empty, so a later change of the room's controller is not
        // picked up.
        if (uimode == null)
        {
            uimode =  NewRoom.RoomManager.Inst.uiModeControler;
        }
    }

    //  强制指引 隐藏界面
    public void SetUIAllShowForBegginer(bool vIsShow)
    {
        _uiGameObject.SetActive(vIsShow);
    }
}
