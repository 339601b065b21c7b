/*
 * Pop-up that shows the outcome of a finished match, read from the reward message cached in
 * DataManagerES: rank, match name, the local player's head and name, the match date, the rewards
 * and the honour earned. Init runs only from InitWindowOnAwake, so the window shows what the cache
 * held at that point. Each reward id is looked up as an item first and as equipment only if no
 * item matches. Honour goes either into the reward grid or into a separate honour object. The
 * retry button is shown only for match type 2 and sends a new start request for the stored match
 * id.
 */
using UnityEngine;
using CSUI.Core;


public class WinESResult : UIBaseWindow
{

    public UILabel txtRank;
    public UILabel txtName;
    public UIArrangeList gridRewards;
    public UIButton btnShare;
    public UIButton btnToLive;
    public UIButton btnToAgain;

    public UISprite headIcon;
    public UILabel txtPlayerName;
    public UILabel txtMatchTime;

    public GameObject gobjHon;
    public UILabel txtHonNum;


    //荣誉超上限提示
    public UILabel txtTipHonUpLimit;


    public GameObject prefabReward;
    /// <summary>
    /// 荣誉前缀
    /// </summary>
    public GameObject prefabRewardHon;

    bool enableShowReward = false;

    public int matchId = 0;

    bool enableClose = true;

    public HudType hudType;

    /// <summary>
    /// 初始化
    /// </summary>
    public override void InitWindowOnAwake()
    {
        // The id comes from the inspector field hudType, so the same class can be placed under
        // different HUD types.
        windowID = this.hudType;
        windowData.windowType = UIWindowType.PopUp;
        windowData.TxbgName = string.Empty;//不需要缩放大小
        base.InitWindowOnAwake();
        Init();
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    public override void ShowWindow()
    {
        base.ShowWindow();
    }


    public void Init()
    {
        MsgESGetReward msg = GameProData.Inst().DataManagerES.msgGetRewardCache;
        // Kept so InvokeToAgain can restart the same match.
        matchId = msg.matchId;

        txtRank.text = msg.rank.ToString();
        txtName.text = msg.matchName;

        //头像
        UITools.SetHeadPortrait(headIcon, GameProData.Inst().player.me.icon);

        //名字
        txtPlayerName.text = GameProData.Inst().player.me.playerName;

        //比赛时间
        txtMatchTime.text = msg.timeMatchBegin.ToString("yyyy.MM.dd");


        //先生成奖励列表再初始化全部比赛送荣誉
        if (msg.rewards != null && msg.rewards.Length > 0 && gridRewards != null)
        {
            for (int i = 0; i < msg.rewards.Length; i++)
            {
                ItemReward reward = msg.rewards[i];
                Item it = XmlsManager.Inst.item.getDataById(reward.id);
                Equipui equip = null;
                // Equipment is looked up only when no item matches the id, so an item always wins
                // over equipment with the same id.
                if (it == null)
                {
                    equip = EquipTool.GetEquipuiDataByEquip(reward.id);
                }
                // Items need a positive count, but equipment only needs a non-zero one. Entries
                // matching neither table are skipped without creating a row.
                if ((it != null && reward.count > 0) || (equip != null && reward.count != 0))
                {
                    GameObject rewardObj = NGUITools.AddChild(gridRewards.gameObject, prefabReward);

                    UISprite iconSp = GTool.GetComponentInChildByPath<UISprite>(rewardObj, "Icon");
                    if (it != null)
                    {
                        UITools.SetHotSprite(iconSp, it.picid); //奖励物品

                    }
                    else if (equip != null)
                    {
                        UITools.SetHotSprite(iconSp, equip.spriteid);  //奖励装备
                    }
                    // Icons are scaled to a height of 60 so differently sized sprites line up.
                    GTool.MakeSpritePerfectByHeight(iconSp, 60);


                    UILabel numText = GTool.GetComponentInChildByPath<UILabel>(rewardObj, "Num");
                    if (it != null)
                    {
                        numText.text = "X" + GTool.FormatCount(reward.count);
                    }
                    else if (equip != null)
                    {
                        // For equipment the count is shown as a time-limit description rather than
                        // as a quantity.
                        numText.text = UITools.GetTimelimDesc(reward.count);
                    }

                    UILabel nameText = GTool.GetComponentInChildByPath<UILabel>(rewardObj, "Name");
                    if (it != null)
                    {
                        nameText.text = it.name;
                    }
                    else if (equip != null)
                    {
                        nameText.text = UITools.ChangeLblTextRGB(equip.quality, equip.name);
                    }
                }

            }

            //荣誉
            if (msg.hon > 0)
            {
                GameObject rewardHonObj = NGUITools.AddChild(gridRewards.gameObject, prefabRewardHon);
                UILabel txtNum = GTool.GetComponentInChildByPath<UILabel>(rewardHonObj, "Num");
                txtNum.text = "X" + GTool.FormatCount(msg.hon);

                txtTipHonUpLimit.gameObject.SetActive(false);
            }
            else
            {
                txtTipHonUpLimit.gameObject.SetActive(true);
            }
            //需要刷新一下grid 否则会重叠
            gridRewards.Reposition();
        }
        else if (msg.hon > 0)
        {
            gobjHon.SetActive(true);
            txtTipHonUpLimit.gameObject.SetActive(false);
            txtHonNum.text = "X" + msg.hon;
        }
        else
        {
            gobjHon.SetActive(false);
            txtTipHonUpLimit.gameObject.SetActive(true);
        }


        

        //自建赛才显示再次挑战按钮
        if (msg.matchType == 2)
        {
            btnToAgain.gameObject.SetActive(true);
        }
        else
        {
            btnToAgain.gameObject.SetActive(false);
        }

        //绑定再次挑战按钮点击事件
        UIEventListener.Get(btnToAgain.gameObject).onClick = InvokeToAgain;
    }



    public void InvokeClose()
    {
        UIManager.GetInstance().HideWindow(GetID);
    }

    public void InvokeToShare()
    {
        // Captures the screen under a fixed file name and passes the returned path to the platform
        // share.
        string path = UITools.CaptureScreenshot("tipsesresult.png");
        PhonePlatformEvent.PlatformShare(path);
    }

    public void InvokeToLive()
    {
    }

    public void InvokeToAgain(GameObject btn)
    {
        new NetSendESStartMatch(matchId);
    }
}
