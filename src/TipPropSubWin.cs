/*
 * Shows a reward window: up to ten reward cells laid out in one or two centred rows under a title
 * chosen by type, animated in one after another. Show calls Init, ShowTitle, CalculatePos and
 * ShowItem in that order, and while show is true Update uses the positions, timers and index they
 * set. The static ShowPropReward splits a reward list into batches of ten, queues this window for
 * each batch and queues separate tips for new weapons and diamond rewards, then shows the queue.
 */
using CSUI.Core;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 道具获得窗口
/// </summary>
public class TipPropSubWin : TipWinBase
{
    /// <summary>
    /// Where the rewards shown come from (data[0] of ShowPropReward); the other callers pass 0.
    /// </summary>
    public enum TIPS_PROP_CONTROL_TYPE
    {
        NORMAL = 0,
        FROM_FRIEND_SHARE = 1,
    }
    /// <summary>
    /// 物品显示中点坐标
    /// </summary>
    public const float center = -14f;
    private const int LINE = 2;
    private const float width = 173f;    //173奖励图标之间的间距
    private const float heigth = 110f;   //110奖励图标之间的间距
    /// <summary>
    /// 物品显示 prefab
    /// </summary>
    public GameObject prefab;

    public GameObject OkBtn;
    public GameObject ShareBtn;
    /// <summary>
    /// 奖励item实例
    /// </summary>
    private List<TipPropItem> items = new List<TipPropItem>();
    private List<GameObject> title = new List<GameObject>();

    /// <summary>
    /// posLst and times run parallel to the current reward array, holding each item's slot position
    /// and animation progress.
    /// </summary>
    private Vector3[] posLst;
    private float[] times;
    private bool show;
    /// <summary>
    /// index is the last cell allowed to animate; Update raises it as earlier cells progress.
    /// </summary>
    private int index;

    private int _serverId;
    public AudioClip audioClip;
    /// <summary>
    /// 窗口显示
    /// </summary>
    /// <param name="param">param[0]=标题样式，param[1]=奖励数据</param>
    public override void Show(object[] param, Callback oncallback)
    {
        // Show expects param[0] as an int title type, param[1] as the reward object[] and, for
        // ESReward, param[2] as the title text.
        if (param == null)
            return;

        // Init must run before ShowTitle so the title groups are collected, and CalculatePos
        // before ShowItem and Update, which read posLst and times.
        Init();
        ERewardTitleType type = (ERewardTitleType)(int)param[0];
        string txt = string.Empty;
        if (type == ERewardTitleType.ESReward)
        {
            txt = (string)param[2];
        }
        ShowTitle(type, txt);
        object[] data = param[1] as object[];
        CalculatePos(data);
        ShowItem(data);
        gameObject.SetActive(true);
        base.Show(param, oncallback);
        NGUITools.PlaySound(audioClip, 1, 1f);// 播放获得奖励音效
        ShareBtn.SetActive(false);
        if (GameRunningData.Instance.ShareLock==1) {
            UIEventListener.Get(ShareBtn).onClick = OnClickShare;
        }
        else
        {
            OkBtn.transform.localPosition = new Vector3(0, OkBtn.transform.localPosition.y, 0);
            ShareBtn.SetActive(false);
        }
    }

    public void OnClickShare(GameObject go)
    {
        StartCoroutine(coCaptureScreenshot());
    }

    /// <summary>
    /// 截图结束后判断分享方式
    /// </summary>
    System.Collections.IEnumerator coCaptureScreenshot()
    {
        // Waiting for the end of the frame lets the frame finish rendering before the capture.
        yield return new WaitForEndOfFrame();
        // The rect starts at the origin and covers the full width and 0.90625 of the height; on a
        // 1920x1080 screen that is 1920 by 978.75.
        UnityEngine.Rect captureRange = new UnityEngine.Rect(Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 0.90625f);
        string path = UITools.CaptureScreenshot(captureRange);
        PhonePlatformEvent.PlatformShare(path);
    }


    public override void Show(object[] param)
    {
        if (param == null)
            return;

        base.Show(param);
    }

    /// <summary>
    /// Runs the same sequence as the two-argument Show, but without the sound and share setup, and
    /// passes the one-parameter callbacks to the base.
    /// </summary>
    public override void Show(object[] param, Callback onClose, Callback<object> oncallbakckOneParam, Callback<object> cancelCallbackOneParam = null)
    {
        if (param == null)
            return;

        Init();
        ERewardTitleType type = (ERewardTitleType)(int)param[0];
        string txt = string.Empty;
        if (type == ERewardTitleType.ESReward)
        {
            txt = (string)param[2];
        }
        ShowTitle(type, txt);

        object[] data = param[1] as object[];
        CalculatePos(data);
        ShowItem(data);
        gameObject.SetActive(true);
        base.Show(param, onClose, oncallbakckOneParam, cancelCallbackOneParam);
    }

    public override void Hide()
    {
        base.Hide();
        show = false;
        gameObject.SetActive(false);
    }

    protected override void OnClick(GameObject go)
    {
        Hide();
        this.Close(false);
    }

    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        //如果奖励栏位已经有，不再添加
        if (items.Count == 10)
            return;
        // The count guard above makes later calls no-ops, so Start and each Show can all call Init
        // while the ten cells, the title list and the OK handler are built only once.
        for (int i = 0; i < 10; i++)
        {
            GameObject go = Instantiate(prefab) as GameObject;
            go.transform.parent = transform;
            go.transform.localScale = Vector3.one;
            go.transform.position = Vector3.one * 100;
            items.Add(go.GetComponent<TipPropItem>());
        }
        // The template is hidden only after all ten copies are made, so the copies keep its active
        // state.
        this.prefab.SetActive(false);
        OkBtn.transform.localPosition = new Vector3(0, OkBtn.transform.localPosition.y, 0);
        ShareBtn.SetActive(false);
        Transform trans = transform.FindChild("Title");
        // Collects every child of "Title"; ShowTitle disables all groups, then enables one.
        foreach (Transform t in trans)
        {
            title.Add(t.gameObject);
        }

        GameObject btn = transform.FindChild("OKButton").gameObject;
        UIEventListener.Get(btn).onClick = OnClick;
        
    }
    /// <summary>
    /// 计算物品显示坐标
    /// </summary>
    /// <param name="data"></param>
    private void CalculatePos(object[] data)
    {
        // For 5 rewards, lin1 = ceil(2.5) = 3 and lin2 = 2, so line = 1 and the rows sit at y = 41
        // and y = -69 around center -14. Up to 3 rewards stay in one row at y = -14.
        posLst = new Vector3[data.Length];
        times = new float[data.Length];
        int lin1 = Mathf.CeilToInt(data.Length / 2f * 1f);      //上面一排 
        int lin2 = data.Length - lin1;                          //下面一排 min:0
        int line = (lin2 > 0) ? 1 : 0;                          //是否分上下
        if (data.Length <= 3)                                   //如果总数小于等于3，所有物品放上面只有
        {
            lin1 = data.Length;
            line = 0;
            lin2 = 0;
        }
        //上一排第一个元素 坐标
        float begin = ((int)(lin1 * -.5f)) * width + 86.5f;     //中点 +86.5往右偏移
        float fix = (lin1 % 2) * .5f * width;                   //修正
        for (int i = 0; i < lin1; i++)
        {
            posLst[i] = new Vector3(begin - fix + i * width, line * .5f * heigth + center, 0);
        }

        //下一排第一个元素 坐标
        begin = ((int)(lin2 * -.5f)) * width + 86.5f;           //中点 +86.5往右偏移
        fix = (lin2 % 2) * .5f * width;                         //修正
        for (int i = 0; i < lin2; i++)
        {
            posLst[lin1 + i] = new Vector3(begin - fix + i * width, line * -.5f * heigth + center, 0);
        }
    }

    /// <summary>
    /// 显示物品
    /// </summary>
    /// <param name="data"></param>
    private void ShowItem(object[] data)
    {
        // mix is at least items.Count and capped at 10, so every cell is reset, not just the ones
        // that get data.
        int mix = Mathf.Max(items.Count, data.Length);
        if (mix > 10)                                           //物品实例最多10个
            mix = 10;
        for (int i = 0; i < mix; i++)
        {
            // Cells without data stay parked at world (-100, -100, -100), out of the way of
            // leftovers from a previous show; Update places the cells that get data.
            items[i].transform.position = Vector3.one * -100;
            items[i].transform.localScale = Vector3.one;
            if (i < data.Length)
            {
                items[i].SetData(data[i] as TipsUibase, i);
            }
        }
        show = true;
        index = 0;
    }
    /// <summary>
    /// 显示窗口标题
    /// </summary>
    /// <param name="titleType">标题样式</param>
    /// <param name="des"></param>
    private void ShowTitle(ERewardTitleType titleType, string des = "")
    {
        // Every group is hidden first so only the group matching titleType shows; an unlisted type
        // shows no title.
        foreach (GameObject t in title)
        {
            t.SetActive(false);
        }
        switch (titleType)
        {
            case ERewardTitleType.MissionComplete:
                GameObject go = GTool.GetGameObjectInChildByPathSimple(this.gameObject, "Title/Group1");
                go.SetActive(true);
                break;
            case ERewardTitleType.NormalGet:
                GameObject go1 = GTool.GetGameObjectInChildByPathSimple(this.gameObject, "Title/Group2");
                go1.SetActive(true);
                break;
            case ERewardTitleType.ESReward:
                GameObject go2 = GTool.GetGameObjectInChildByPathSimple(this.gameObject, "Title/ES");
                go2.SetActive(true);
                UILabel lab = GTool.GetComponentInChildByPath<UILabel>(go2, "txt");
                lab.text = des;
                break;
            default:
                break;
        }
    }

    void Start()
    {
        Init();
    }

    void Update()
    {
        if (show)
        {
            // Rewards must number ten or fewer, since every entry indexes a cell; ShowPropReward's
            // batches of ten keep to this.
            int max = times.Length;
            for (int i = 0; i < max; i++)
            {
                //赋值计算靠前的部分
                int type = items[i].ID / 1000000;

                if (i <= index)
                {
                    if (type == 5)
                    {
                        // Type 5 timers run at 3 per second: the scale holds at 3 until t = 0.4
                        // (about 0.13 s), moves toward 0.8 until t = 1, then reaches 1 at t = 1.2,
                        // when (t - 1) * 5 hits 1.
                        times[i] += Time.deltaTime * 3;
                        items[i].transform.localPosition = posLst[i];
                        if (times[i] < .4f)
                        {
                            items[i].transform.localScale = Vector3.one * 3f;
                        }
                        else if (times[i] < 1)
                        {
                            items[i].transform.localScale = Vector3.Slerp(Vector3.one * 3f, Vector3.one * .8f, times[i] - 0.4f);
                        }
                        else
                        {
                            items[i].transform.localScale = Vector3.Lerp(Vector3.one * .8f, Vector3.one, (times[i] - 1) * 5);
                        }
                    }
                    else
                    {
                        // Other items slide in from x = 3000 to their slot; at 2.5 per second the
                        // Lerp reaches the slot after 0.4 s and then clamps.
                        times[i] += Time.deltaTime * 2.5f;
                        items[i].transform.localPosition = Vector3.Lerp(Vector3.right * 3000, posLst[i], times[i]);
                    }
                }
                // The next cell starts once the previous timer passes 1 if the next cell is type
                // 5, or 0.6 otherwise; the type checked belongs to the next cell.
                if (i == index + 1)
                {
                    if (type == 5)
                    {
                        if (times[i - 1] > 1)
                        {
                            index++;
                        }
                    }
                    else if (times[i - 1] > 0.6f)
                    {
                        index++;
                    }
                }

            }
        }
    }
    /// <summary>
    /// 奖励显示方式
    /// </summary>
    /// <param name="data">奖励资料</param>
    /// <param name="call">奖励窗口显示关闭回调</param>
    public static void ShowPropReward(object[] data, Callback call = null)
    {
        callBack = call;
        float MAXNUM = 10f;//十个一行
        List<TipsUibase> newList = new List<TipsUibase>();
        object[] objDatas = data[1] as object[];
        // data[1] must be an object[]; 23 rewards give count = 3 batches.
        int count = Mathf.CeilToInt(objDatas.Length / MAXNUM);
        for (int i = 0; i < count; i++)
        {
            //totallength 根据情况计算某组
            newList.Clear();
            // For 23 rewards the batch sizes are 10, 10 and 3: batch 1 has 23 - 20 = 3 > 0, so it
            // takes 10, and batch 2 has 23 - 30 < 0, so it takes 23 - 20 = 3. With exactly 20
            // rewards, batch 1 takes 20 - 10 = 10.
            int totallenght = (int)((objDatas.Length - (i + 1) * MAXNUM) > 0 ? MAXNUM : objDatas.Length - i * MAXNUM);
            int lengthTo = (int)(i * MAXNUM);
            for (int j = lengthTo; j < lengthTo + totallenght; j++)
            {
                var temp = objDatas[j] as TipsUibase;
                var mWeaponType= GameStaticData.GetWeaponType(temp.uibase.id);

                // Candidates for separate tips are diamonds (id 2) numbering at least 10, and gun,
                // melee or bomb items. They count only when there is no server equipment record or
                // the record is marked new.
                if ((temp.uibase.id == 2 && temp.num >= 10) || mWeaponType== WeaponType.Gun|| mWeaponType == WeaponType.Melee|| mWeaponType == WeaponType.Bomb)
                {
                    var xEquip = ServerEquipData.Inst().GetCsEquipDataById(temp.uibase.id);
                    
                    if (xEquip == null)
                    {
                        newList.Add(temp);
                    }
                    else
                    {
                        if (xEquip.isNew)
                        {
                            newList.Add(temp);
                        }
                    }
                }
            }
            // A single-reward list whose item is a candidate skips the batch window and appears
            // only through its own tip below.
            if (newList.Count == 1 && objDatas.Length == 1)
            {
                //不走弹出界面
            }
            else
            {
                // param keeps data's length, so param[2] is filled only when data has a third
                // entry.
                object[] param = new object[data.Length];
                object[] paramTip = new object[totallenght];
                Array.Copy(objDatas, lengthTo, paramTip, 0, totallenght);
                param[0] = data[0];
                param[1] = paramTip;
                if (data.Length > 2)
                {
                    param[2] = data[2];
                }
                TipExpand.AddTipMsgQueue(TipSystem.Inst, TipType.PropGet, param, null);
            }

            newList.Sort(Sort);
            totallenght = newList.Count;
            for (int j = 0; j < totallenght; j++)
            {
                if (newList[j].uibase.id == 2)
                {
                    // A diamond candidate queues only the diamond effect with its amount.
                    TipExpand.AddTipMsgQueue(TipSystem.Inst, TipType.DiamondEffect, new object[] { newList[j].num }, null);
                    continue;
                }
                object[] paramWin = new object[1];
                var currentWindow = UIManager.GetInstance().curShownNormalWindow;
                // Only while the shop window is the current normal window do weaponsoft 1, 2 and 3
                // items get the shop tip, and only when data has a third entry to pass along.
                // Every other case queues the weapons-mode tip.
                if (currentWindow != null && currentWindow.GetID == HudType.NewWinShop)
                {
                    var tp = newList[j];
                    if (tp != null)
                    {
                        if (tp.uibase.weaponsoft == 1 || tp.uibase.weaponsoft == 2 || tp.uibase.weaponsoft == 3)
                        {
                            if (data.Length > 2)
                            {
                                TipsShopWeapons.GeneratedData(ref paramWin, newList[j]);
                                TipExpand.AddTipMsgQueue(TipSystem.Inst, TipType.ShopWeapons, new object[] { paramWin, data[2] }, null);
                            }
                            else
                            {
                                TipsWeaponsMode.GeneratedData(ref paramWin, newList[j]);
                                TipExpand.AddTipMsgQueue(TipSystem.Inst, TipType.WeaponsMode, paramWin, null);
                            }
                        }
                        else
                        {
                            TipsWeaponsMode.GeneratedData(ref paramWin, newList[j]);
                            TipExpand.AddTipMsgQueue(TipSystem.Inst, TipType.WeaponsMode, paramWin, null);
                        }
                    }
                }
                else
                {
                    TipsWeaponsMode.GeneratedData(ref paramWin, newList[j]);
                    TipExpand.AddTipMsgQueue(TipSystem.Inst, TipType.WeaponsMode, paramWin, null);
                }
            }
        }
        TipExpand.ShowTipMsg(TipSystem.Inst);
    }

    /// <summary>
    /// The result depends only on a's type: 1 when a is a gun, melee, bomb or model item, and -1
    /// otherwise.
    /// </summary>
    private static int Sort(TipsUibase a, TipsUibase b)
    {
        WeaponType aType = GameStaticData.GetWeaponType(a.uibase.id);
        WeaponType bType = GameStaticData.GetWeaponType(b.uibase.id);
        if (aType == WeaponType.Gun || aType == WeaponType.Melee || aType == WeaponType.Bomb || aType == WeaponType.Model)
        {
            return 1;
        }
        else
        {
            return -1;
        }
    }
}
