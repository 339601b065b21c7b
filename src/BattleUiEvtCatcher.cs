/*
 * Turns quick UI events into request flags such as needFire, needJump and the weapon swap fields,
 * which other code reads. Fire, jump, reload and scroll-swap requests are ignored while fightUi
 * reports an open window. Event "78" is subscribed in Start and released in OnDestroy with the
 * same handler, and it sets the aim-in and aim-out flags.
 */
using UnityEngine;
using System.Collections.Generic;

//用来捕捉各种快捷用的UI事件
public class BattleUiEvtCatcher : MonoBehaviour
{
    [HideInInspector]
    public GameFightUiManager fightUi;

    public bool needJump = false;//需要跳
    public bool needFire = false;//需要射击
    public bool needReload = false;//需要换弹
    public bool needShowOption = false;//显示系统菜单
    public int wantSwapToIndexWeapon = -1;//换枪某把枪具体
    public bool wantSwapToNextWeapon = false;//下一把枪
    public bool wantSwapToPrevWeapon = false;//上一把枪
    public bool wantPickWeapon = false;//拿起地上的枪
    public bool wantThrowWeapon = false;//丢弃当前枪
    public bool needInAim = false;//需要开镜
    public bool needOutAim = false;//需要关镜
    public int wantUserPropItem = 0;
    public BattleobjectData wantAddSupply = null;

    public string showHp = "100";
    public string showMoney = "800";
    public string showArmor = "0";
    public string showAmmo = "0 | 0";

    public bool dead = true;

    void Start()
    {
        fightUi = GetComponent<GameFightUiManager>();
        // The same delegate must be passed to ReleaseListener, so the handler is not left
        // registered after this object is destroyed.
        FightEventManager.Instance.AddListener("78", ChangeAimType);
    }
    void OnDestroy()
    {
        FightEventManager.Instance.ReleaseListener("78", ChangeAimType);
    }


    #region 监听事件处理

    void Update()
    {

    }

    #region 开火拉枪栓相关
    /// <summary>
    /// These three only raise their flag when no window is open.
    /// </summary>
    void ClickShoot()
    {
        if (fightUi.isHasWinInUI)
        {
            return;
        }
        needFire = true;
    }

    void ClickJump()
    {
        if (fightUi.isHasWinInUI)
        {
            return;
        }
        needJump = true;
    }

    void ClickFillBullet()
    {
        if (fightUi.isHasWinInUI)
        {
            return;
        }
        needReload = true;
    }

    void ClickSquatDown()
    {
       
    }
    #endregion

    #region 左右按钮和上下滚动切枪

    /// <summary>
    /// vNext true asks for the next weapon, false for the previous one.
    /// </summary>
    void TouceDragChangeGan(bool vNext)
    {
        if (fightUi.isHasWinInUI)
        {
            return;
        }
        if (vNext)
        {
            wantSwapToNextWeapon = true;
        }
        else
        {
            wantSwapToPrevWeapon = true;
        }
    }
    void ClickRealChangeByType(int vWeaponType)
    {
        try
        {
            if (fightUi.isHasWinInUI)
            {
                return;
            }
            // The request is stored before the guide lookup, so it remains set even if the code
            // that follows throws and the catch swallows the exception.
            wantSwapToIndexWeapon = vWeaponType;
            string theMode = PhotonTool.lastRoomData.gameMode;
            if (theMode == "Guide")
            {
                // In guide mode, the guide step ends when the clicked weapon type matches the
                // step's clickName, e.g. type 1 matches "1".
                if (GuideManager.Inst.guideData.clickName == wantSwapToIndexWeapon.ToString())
                {
                    GuideManager.Inst.RunStepEnd();
                }
            }

        }
        catch (System.Exception)
        {

        }
    }

    void DoubleClickChangeGanButton()
    {
        wantThrowWeapon = true;
    }

    void ClickPickGun()
    {
        wantPickWeapon = true;
    }
    #endregion

    #region 开镜/关镜处理
    /// <summary>
    /// 主要/侦查/狙击模式切换
    /// </summary>
    /// <param name="data">data[0] 是转换的类型  true:狙击模式 false:non-狙击模式</param>
    void ChangeAimType(object[] data)
    {
        // data[0] must be a bool; the two aim flags are always set opposite to each other.
        bool transType = (bool)data[0];
        if (transType)
        {
            needInAim = true;
            needOutAim = false;
        }
        else
        {
            needOutAim = true;
            needInAim = false;
        }
    }

    #endregion

    void ClickFightInfoBtn()
    {
        List<DataFightInfo> groupData = new List<DataFightInfo>();
        int playerSize = PhotonNetwork.playerList.Length;
        int count = -1;
        DataFightInfo fightInfo;
        PhotonPlayer playTarget;
        int number = 0;
        int index = 0;

        // count starts at -1, so the pre-increment visits indexes 0 to playerSize-1.
        while (++count < playerSize)
        {
            playTarget = PhotonNetwork.playerList[count];
            if (playTarget == null)
            {
                continue;
            }
            // One entry per non-null player, with Assists set to 0.
            fightInfo = new DataFightInfo();
            fightInfo.Assists = 0;
            groupData.Add(fightInfo);
        }
        fightUi.OpenFightInfoWin(groupData);
    }

    void ChangePerspective(bool vPrev)
    {

    }

    void ClickUsePveProp(int propID)
    {
        // Stores the chosen prop id as a request.
        wantUserPropItem = propID;
    }
    #endregion

}
