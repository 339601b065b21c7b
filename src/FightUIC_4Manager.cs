/*
 * Drives the bomb button. GOT_C_4BOMB swaps its sprite and records whether a C4 is held,
 * ENABLED_BOMB_BUTTON shows or hides it, and a click broadcasts either an install request or a
 * fire event. Handlers added in Start are released in OnDestroy.
 */
using UnityEngine;

public class FightUIC_4Manager : BaseWin
{
    public UISprite BombSprite;

    private bool isGetC_4 = false;

 
    void Start()
    {
        EventNotify.Add<bool>((ushort)EventEnum.GOT_C_4BOMB, RefreshC_4Button);
        EventNotify.Add<bool>((ushort)EventEnum.ENABLED_BOMB_BUTTON, HideBombBtn);
       

        UIEventListener.Get(BombSprite.gameObject).onClick = OnClickC4;
    }

    void OnDestroy()
    {
        EventNotify.Release<bool>((ushort)EventEnum.GOT_C_4BOMB, RefreshC_4Button);
        EventNotify.Release<bool>((ushort)EventEnum.ENABLED_BOMB_BUTTON, HideBombBtn);
    }


    void RefreshC_4Button(bool arg1)
    {
        isGetC_4 = arg1;
        if ( isGetC_4 )
        {
            BombSprite.spriteName = "batt_6_board_c4_1";
        }
        else
        {
            BombSprite.spriteName = "batt_6_board_c4_0";
        }

    }

    void OnClickC4( GameObject go )
    {

        //防止当前已经是正在安装炸弹的状态，还有效
        if (isGetC_4)
        {
            // Ignores the click while a bomb is already being installed, so no second install
            // request is broadcast.
            if (NewRoom.RoomManager.Inst.uiManager.isShowFixingBombButton == GameFightUiEmnu.FixingBombButtonStat.INSTALING)
            {
                return;
            }

            EventNotify.Broadcastmsg((ushort)EventEnum.INSTALL_C_4BOMB, true);
        }
        else
        {
            // Without a held C4, the same button acts as a fire button.
            EventNotify.Broadcastmsg((ushort)EventEnum.CLICK_FIRE, true);
        }
        
    }

    void HideBombBtn(bool enabled)
    {
        if (BombSprite.gameObject.activeSelf != enabled)
            BombSprite.gameObject.SetActive(enabled);
    }

}
