/*
 * Shows a dialog for either reporting a player (mType 1) or starting a vote to kick them (mType
 * 2), with two selectable reasons named plug and curse. Load instantiates the prefab under a
 * parent. During Awake, Init finds the children by name and sends every button's click to
 * ButtonClick. The caller fills the public fields and calls ShowInfo to update the labels. The
 * confirm button requires at least one reason. Depending on mType, it sends a report event or a
 * kick-vote request, and then destroys the dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using Fighting;

public class WinReportkickManager : VRMonoBehaviour
{
    Transform m_selfTransform;
    GameObject titleLab;
    GameObject msgLab;
    GameObject reasonsLab;

    GameObject yesButton;
    /// <summary>
    /// 未选择加入
    /// </summary>
    [System.NonSerialized]
    public string notSelectStr;
    /// <summary>
    /// 标题
    /// </summary>
    public string titleStr;
    /// <summary>
    /// 消息头
    /// </summary>
    public string msgStr;
    /// <summary>
    /// 原因
    /// </summary>
    public string reasonStr;
    /// <summary>
    /// 名字
    /// </summary>
    public string playerName;

    /// <summary>
    /// Check marks that UpdatePulg and UpdateCurse show or hide so they match the plughook and
    /// cursehook flags.
    /// </summary>
    public GameObject mPlughook;
    public GameObject mCursehook;

    private bool plughook = false;
    private bool cursehook = false;
    /// <summary>
    /// PlayerID 
    /// </summary>
    public int playerID;
    public UILabel playerLab;
    /// <summary>
    /// 1，举报：2，投票踢人
    /// </summary>
    public int mType;
    static Dictionary<string, int> tx;
    /// <summary>
    /// 是否按取消按钮关闭界面
    /// </summary>
    public bool isCancelClose = true;

    void Awake()
    {
        m_selfTransform = transform;
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        yesButton = m_selfTransform.FindChild("YesButton").gameObject;
        UIEventListener.Get(yesButton).onClick = ButtonClick;
        GameObject tempButton = m_selfTransform.FindChild("ExitButton").gameObject;
        UIEventListener.Get(tempButton).onClick = ButtonClick;
        tempButton = m_selfTransform.FindChild("CloseButton").gameObject;
        UIEventListener.Get(tempButton).onClick = ButtonClick;

        tempButton = m_selfTransform.FindChild("ItemsObject/plug").gameObject;
        UIEventListener.Get(tempButton).onClick = ButtonClick;
        tempButton = m_selfTransform.FindChild("ItemsObject/curse").gameObject;
        UIEventListener.Get(tempButton).onClick = ButtonClick;
        UILabel curse = tempButton.GetComponentInChildren<UILabel>();
        if (curse != null)
        {
            curse.text = LanguageManager.GetText(LanguageKey.WINREPORTKICKMANAGER_0);
        }

        titleLab = m_selfTransform.FindChild("TitleLabel").gameObject;
        msgLab = m_selfTransform.FindChild("decLab").gameObject;

        reasonsLab = m_selfTransform.FindChild("reasonLab").gameObject;
    }

    /// <summary>
    /// 更新显示消息
    /// </summary>
    public void ShowInfo()
    {
        SetTitleAndMsg(titleStr, msgStr, reasonStr, playerName);
    }

    /// <summary>
    /// 设置消息标题内容
    /// </summary>
    /// <param name="vTitleLab">标题</param>
    /// <param name="vMsgLab">内容</param>
    private void SetTitleAndMsg(string vTitleLab, string vMsgLab, string vReasonLab, string playName = "")
    {
        titleStr = vTitleLab;
        msgStr = vMsgLab;
        reasonStr = vReasonLab;
        if (titleLab)
        {
            titleLab.GetComponent<UILabel>().text = vTitleLab;
        }
        if (msgLab)
        {
            msgLab.GetComponent<UILabel>().text = vMsgLab;
        }
        if (reasonsLab)
        {
            reasonsLab.GetComponent<UILabel>().text = vReasonLab;
        }
        if (playerLab)
        {

            playerLab.text = string.Format("[ff0000]{0}[-] [ffa500](ID:{1})[-]", playerName, playerID);
        }

    }

    /// <summary>
    /// Chooses the action by the clicked object's name, so the prefab's button names must match
    /// these cases exactly.
    /// </summary>
    private void ButtonClick(GameObject button)
    {
        switch (button.name)
        {
            case "plug":
                UpdatePulg();
                break;
            case "curse":
                UpdateCurse();
                break;
            case "CloseButton":
                {//关闭按钮
                    Destroy(gameObject);
                }
                break;
            case "ExitButton":
                {//取消按钮
                    if (isCancelClose)
                    {
                        Destroy(gameObject);
                    }
                }
                break;
            case "YesButton":
                {//确定按钮
                    if (plughook || cursehook)
                    {
                        if (mType == 1)
                        {//举报发包
                            // Looks up the battle slot, ownerID, of the player being reported. If
                            // no player matches, slot stays 0 and the report is still sent with 0.
                            Dictionary<int, FightPlayerData> dataTest = FightPlayerDataManager.Inst.AllPlayer;
                            int slot = 0;
                            foreach (var item in dataTest.Values)
                            {
                                if (item.playerID == playerID)
                                {
                                    slot = item.ownerID;
                                    break;
                                }
                            }

                            // Event 100 carries the slot, then curse, then plug, each reason as
                            // the byte 1 if selected and 0 if not.
                            byte curse = (byte)(cursehook ? 1 : 0);
                            byte plug = (byte)(plughook ? 1 : 0);
                            CustomEventManager.SendToServer(100, slot, curse, plug);
                            TipExpand.AddTipMsg(this, TipType.DEFAULT, LanguageManager.GetText(LanguageKey.WINREPORTKICKMANAGER_1));
                            DataJubaoManager.Inst.AddJubaoData(playerID);
                        }
                        else if (mType == 2)
                        {//投票踢人发包
                            // Eight reason slots, with plug in index 0 and curse in index 1. For
                            // example, choosing only curse sends {0,1,0,0,0,0,0,0}.
                            List<int> typeList = new List<int>() { 0, 0, 0, 0, 0, 0, 0, 0};
                            if (plughook)
                            {
                                typeList[0] = 1;
                            }
                            if (cursehook)
                            {
                                typeList[1] = 1;
                            }
                            new NetSendStartKickSomeone(playerID, typeList);
                        }
                        // Runs whenever a reason is selected. With an mType other than 1 or 2, the
                        // dialog just closes without sending anything.
                        Destroy(gameObject);
                    }
                    else
                    {//提示选择处理方式
                        TipExpand.AddTipMsg(this, TipType.DEFAULT, notSelectStr);
                    }

                    break;
                }
        }
    }

    private void UpdateCurse()
    {
        cursehook = !cursehook;
        mCursehook.SetActive(cursehook);
    }
    private void UpdatePulg()
    {
        plughook = !plughook;
        mPlughook.SetActive(plughook);
    }

    /// <summary>
    /// Awake, and with it Init, runs inside Instantiate for an active prefab, so the returned
    /// object already has its buttons wired. The caller still has to set the fields and call
    /// ShowInfo.
    /// </summary>
    public static GameObject Load(GameObject root)
    {
        GameObject loader = Resources.Load("Hud/UIFightComponent/UIFightVotingkicking", typeof(GameObject)) as GameObject;
        loader = Instantiate(loader) as GameObject;
        loader.transform.parent = root.transform;
        loader.transform.Reset();
        return loader;
    }
}
