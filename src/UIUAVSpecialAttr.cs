/*
 * Shows one special attribute slot and runs its reroll flow. Config fills the labels and the
 * locked or unlocked objects, and SetData shows the current attribute. A refresh, paid with
 * diamonds or by watching a video, raises the panel above a mask; the reply arrives through
 * UIUAVSpecial as a SetNewAttr call. The player then either replaces the attribute or closes the
 * mask, with a confirmation if a new attribute would be discarded. Reset returns the slot to its
 * resting depth and hides the mask.
 */
using UnityEngine;

/// <summary>
/// 每一项UAV属性
/// </summary>
public class UIUAVSpecialAttr : MonoBehaviour
{

    #region Variable

    /// <summary>
    /// 面板,用于层级调整
    /// </summary>
    [SerializeField]
    private UIPanel Panel;

    /// <summary>
    /// 旋转时激活的遮罩物体
    /// </summary>
    [SerializeField]
    private GameObject MaskObj;

    /// <summary>
    /// 遮罩关闭按钮
    /// </summary>
    [SerializeField]
    private UIButton MaskCloseBtn;

    /// <summary>
    /// 属性解锁的等级
    /// </summary>
    [SerializeField]
    private UILabel Advanced;

    /// <summary>
    /// 旋转后新属性
    /// </summary>
    [SerializeField]
    private UILabel NewAttr;

    /// <summary>
    /// 旧属性
    /// </summary>
    [SerializeField]
    private UILabel OldAttr;

    /// <summary>
    /// 标题是当前属性或重构属性
    /// </summary>
    [SerializeField]
    private UILabel AttrIndex;

    /// <summary>
    /// 解锁前的对象
    /// </summary>
    [SerializeField]
    private GameObject UnActivaObj;

    /// <summary>
    /// 解锁后的对象
    /// </summary>
    [SerializeField]
    private GameObject ActivaObj;

    /// <summary>
    /// 显示消耗的钻石数量
    /// </summary>
    [SerializeField]
    private UILabel Diamond;

    /// <summary>
    /// 重构属性按钮
    /// </summary>
    [SerializeField]
    private UIButton RefreshBtn;

    /// <summary>
    /// 替换属性按钮
    /// </summary>
    [SerializeField]
    private UIButton ReplaceBtn;

    /// <summary>
    /// 看视频重构按钮
    /// </summary>
    [SerializeField]
    private UIButton VideoRefreshBtn;

    [SerializeField]
    private UIGrid RefreshGrid;

    /// <summary>
    /// 属性位置
    /// </summary>
    private int _index;

    /// <summary>
    /// UAV服务器DI
    /// </summary>
    private int _serverId;

    /// <summary>
    /// 消耗的钻石数量
    /// </summary>
    private int _diamond;

    /// <summary>
    /// 属性解锁
    /// </summary>
    private bool _isActiva;

    /// <summary>
    /// 重构的属性Id
    /// </summary>
    private int _newId;

    #endregion Variable

    #region MonoBehaviour

    /// <summary>
    /// The video button shows only when the static switch is non-zero, and the grid is repositioned
    /// so the remaining buttons close the gap.
    /// </summary>
    void Awake()
    {
        EventDelegate.Add(RefreshBtn.onClick, OnRefreshClick);
        EventDelegate.Add(ReplaceBtn.onClick, OnReplaceClick);
        EventDelegate.Add(MaskCloseBtn.onClick, OnMaskCloseClick);
        EventDelegate.Add(VideoRefreshBtn.onClick, OnVideoRefreshBtn);
        VideoRefreshBtn.gameObject.SetActive(GameStaticData.OpenVideoRefreshBtn != 0);
        RefreshGrid.Reposition();
    }

    #endregion MonoBehaviour

    #region Function
    /// <summary>
    /// 配置UAV属性
    /// </summary>
    /// <param name="index">属性位置</param>
    /// <param name="serverId">UAV服务器ID</param>
    /// <param name="id">显示的属性id</param>
    /// <param name="advanced">解锁属性的星级</param>
    /// <param name="diamond">消耗的钻石</param>
    /// <param name="isActiva">是否解锁</param>
    public void Config(int index, int serverId, int id, int advanced, int diamond, bool isActiva)
    {
        _index = index;
        _serverId = serverId;
        _diamond = diamond;
        _isActiva = isActiva;
        AttrIndex.text = LanguageManager.GetText(LanguageKey.WINUAV_LABEL_CURATTR);
        Advanced.text = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_LABEL_SPERCIALUNLOCKED), advanced);
        Diamond.text = diamond.ToString();
        ActivaObj.SetActive(_isActiva);
        UnActivaObj.SetActive(!_isActiva);
        SetData(id);
    }

    /// <summary>
    /// 设置属性
    /// </summary>
    /// <param name="id"></param>
    public void SetData(int id)
    {
        Itemparameter item = Combat.VirtualData.Inst.itemp.GetDataByID(id);
        // An unknown id leaves the previous labels and button state in place.
        if (item == null) { return;}
        string color = UIHandle.GetQualityColor(item.quality);
        string activaStr = string.Empty;
        // Locked slots get an extra suffix from the WINUAV_LABEL_SPERCIALACTIVE text after the
        // attribute name.
        if (!_isActiva)
        {
            activaStr = LanguageManager.GetText(LanguageKey.WINUAV_LABEL_SPERCIALACTIVE);
        }
        OldAttr.text = color + item.name + activaStr;
        NewAttr.text = string.Empty;
        SetEnabled(1);
    }

    /// <summary>
    /// Stores id even when the lookup fails, and OnMaskCloseClick later checks this stored value. A
    /// found attribute enables replace; an unknown one reverts to refresh only.
    /// </summary>
    public void SetNewAttr(int id)
    {
        _newId = id;
        Itemparameter item = Combat.VirtualData.Inst.itemp.GetDataByID(id);
        if (item != null)
        {
            NewAttr.text = UIHandle.GetQualityColor(item.quality) + item.name;
            SetEnabled(2);
        }
        else
        {
            NewAttr.text = string.Empty;
            SetEnabled(1);
        }
    }

    /// <summary>
    /// Mode 1 enables only refresh; mode 2 enables refresh and replace; other values change no
    /// button. Locked slots are left untouched, and their grid is not repositioned.
    /// </summary>
    private void SetEnabled(int type)
    {
        if (!_isActiva) { return; }
        switch (type)
        {
            case 1:
                RefreshBtn.isEnabled = true;
                ReplaceBtn.isEnabled = false;
                break;
            case 2:
                RefreshBtn.isEnabled = true;
                ReplaceBtn.isEnabled = true;
                break;
            default:
                break;
        }

        RefreshGrid.Reposition();
    }

    public void Reset()
    {
        SetEnabled(1);
        MaskObj.SetActive(false);
        // 54 is the resting depth; OnRefreshClick and Update raise it to 56 while the mask is
        // shown.
        Panel.depth = 54;
    }

    private void OnRefreshClick()
    {
        // Refuses when the price exceeds the player's gameIngot, for example a price of 90 with 50
        // held, and shows the shortage prompt instead of sending.
        if (_diamond > GameProData.Inst().player.me.gameIngot)
        {
            GameProData.Inst().ShowDiamondInsufficient(string.Empty);
            return;
        }

        Panel.depth = 56;
        MaskObj.SetActive(true);
        // Replace is enabled right away, before the reply arrives.
        SetEnabled(2);

        new NetSendUavSpeicalRefresh(_serverId, _index);
    }

    /// <summary>
    /// Only sends the replace request and resets. The replaced attribute is drawn when UIUAVSpecial
    /// receives the reply and calls SetData.
    /// </summary>
    private void OnReplaceClick()
    {
        new NetSendUavSpeicalReplace();
        Reset();
    }

    private void OnMaskCloseClick()
    {
        // A pending new attribute asks for confirmation first: OK discards it and resets, while
        // cancel keeps both the mask and the new attribute.
        if (_newId > 0)
        {
            string oldAttr = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_SPECIALS_CURATTR), OldAttr.text);
            string newAttr = string.Format(LanguageManager.GetText(LanguageKey.WINUAV_SPECIALS_NEWATTR), NewAttr.text);
            WinUAV.Inst.Operation.Special.ShowConfirmPanel(oldAttr, newAttr, () =>
            {
                SetNewAttr(0);
                Reset();
            }, () => { });
        }
        else
        {
            SetNewAttr(0);
            Reset();
        }

    }

    private void OnVideoRefreshBtn()
    {
        // Allowed while the count at adData[6] is below the first value of advertise data 6. The
        // slot index is stored in a static field so that Update can find the matching slot later.
        if (GameProData.Inst().player.me.adData[6] < GameStaticData.getAdverstiseData(6)[0])
        {
            GameStaticData.RefreshUAVAttByIdex = _index;
            PhonePlatformEvent.PlatformSendAdType(106, 0, 0, 0);
        }
        else
        {
            TipExpand.AddTipMsg(TipSystem.Inst, TipType.DEFAULT, new object[] { string.Format(LanguageManager.GetText(LanguageKey.PROXYLANDINGPRIZE_TIP_7)) }, null, null);
        }
    }

    /// <summary>
    /// Polls static flags set outside this class. The slot whose index matches and that has a
    /// server id clears both flags first, so the video refresh request with 6 is sent once.
    /// </summary>
    private void Update()
    {
        if (GameStaticData.IsRefreshUAVAtt && GameStaticData.RefreshUAVAttByIdex == _index && _serverId != 0)
        {
            GameStaticData.IsRefreshUAVAtt = false;
            GameStaticData.RefreshUAVAttByIdex = -1;
            Panel.depth = 56;
            MaskObj.SetActive(true);
            SetEnabled(2);

            new NetSendUavSpeicalRefreshByVideo(_serverId, _index, 6);
        }
    }

    #endregion Function
}
