/*
 * Holds the fight HUD's state in public fields and passes each change to a child component found
 * with GetComponentInChildren; when that child is absent, only the field changes. Views and
 * windows are found by child name, first as a path under this object and then by a depth-first
 * search of every descendant. Button handlers forward taps with SendMessage to the components on
 * this same GameObject. Only one window is tracked at a time, through curWinName. Awake creates
 * both helpers, and any method that reaches _subManager or _uiInvokForOutside needs Awake to have
 * run first.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fight screen of the old fight model: keeps the HUD state the gameplay code sets through
/// FightUIInvokForOutside and passes it on to the parts under it that show it, hands the button
/// taps to BattleUiEvtCatcher, and opens the fight windows by name.
/// </summary>
public class GameFightUiManager : MonoBehaviour
{
    /// <summary>
    /// Per-slot weapon record kept in UIWpons; index repeats its dictionary key.
    /// </summary>
    public class UiWeapon
    {
        public int index;
        public string url;
        public int curBullet;
        public int leftBullet;
        public int type;
    }

    public FightUIInvokForOutside _uiInvokForOutside;
    public FightUISubManager _subManager;

    /// <summary>
    /// Keyed by weapon index. UiWeaponsDataRefresh adds entries, and only DeletedWeaponsDataByIndex
    /// removes them, which ThrowGun also reaches.
    /// </summary>
    public Dictionary<int, UiWeapon> UIWpons = new Dictionary<int, UiWeapon>();
    /// <summary>
    /// -1 means no current weapon; deleting the current slot resets it to -1.
    /// </summary>
    public int curWeaponIndex = -1;

    /// <summary>
    /// OpenWinByName sets this and ClickReturnBtn clears it; curWinName names the one window
    /// ClickReturnBtn will hide.
    /// </summary>
    public bool isHasWinInUI;
    public string curWinName;

    public bool isShowStoerBtn;
    public string strPlayerName;
    public GameFightUiEmnu.FixingBombButtonStat isShowFixingBombButton;
    public bool isShowOpenAimSightBtn;
    public bool isShowCloseAimSightBtn;
    public bool isShowAimedCameraMask;
    public bool isCrouch;

    public GameFightUiEmnu.PlayerFightStat fightStat;
    public GameFightUiEmnu.PlayerTeamEnum playerTeam;
    public GameFightUiEmnu.PromptType promptType;
    public ShootButtonType shootType;

    /// <summary>
    /// Last data per prop type, as given to SetPvePropShow.
    /// </summary>
    public Dictionary<PvePropUseDataType, PvePropUseData> pveProps = new Dictionary<PvePropUseDataType, PvePropUseData>();
    /// <summary>
    /// One flag per prop slot, so only indexes 0 and 1 are kept; SetIsShowProps still forwards
    /// other indexes.
    /// </summary>
    public bool[] showProps = new bool[2];
    /// <summary>
    /// Last value per crosshair type; values of value types are boxed, so a reader must cast back
    /// to the type the setter passed.
    /// </summary>
    public Dictionary<CrosshairValueType, object> crosshairValues = new Dictionary<CrosshairValueType, object>();

    /// <summary>
    /// OpenFightInfoWin sets this; ClickTabButton opens the same window but leaves the last stored
    /// list in place.
    /// </summary>
    public List<DataFightInfo> fightInfo;

    void Awake()
    {
        // The helpers are built here because a field initializer cannot pass this.
        _uiInvokForOutside = new FightUIInvokForOutside(this);
        _subManager = new FightUISubManager(this);
    }

    #region view by child name

    /// <summary>
    /// A null or empty key returns null without searching. Both lookups also reach inactive
    /// objects, which lets OpenWinByName find a hidden window. Example: a view nested two levels
    /// down is missed by transform.Find with a bare name, since that only checks direct children,
    /// and is then found by FindInChildren.
    /// </summary>
    private Transform FindView(string vKey)
    {
        if (string.IsNullOrEmpty(vKey))
        {
            return null;
        }
        Transform t = transform.Find(vKey);
        if (t == null)
        {
            t = FindInChildren(transform, vKey);
        }
        return t;
    }

    /// <summary>
    /// Depth-first and pre-order: each child is tested before its own subtree, and siblings go in
    /// index order, so with duplicate names the first match in that order wins.
    /// </summary>
    private static Transform FindInChildren(Transform parent, string vKey)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == vKey)
            {
                return child;
            }
            Transform found = FindInChildren(child, vKey);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Does nothing when the view or its UILabel is missing, so a mistyped key raises no error.
    /// </summary>
    public void _RefreshUiValueForOutside(string vKey, string value)
    {
        Transform t = FindView(vKey);
        if (t != null)
        {
            UILabel label = t.GetComponent<UILabel>();
            if (label != null)
            {
                label.text = value;
            }
        }
    }

    /// <summary>
    /// Fill is value/totle clamped to 0..1. Example: value 30 and totle 120 give 0.25, and 150 over
    /// 120 clamps to 1. A totle of zero or less gives 0 and avoids dividing by zero.
    /// </summary>
    public void _RefreshSpriteAmount(string vKey, int value, int totle)
    {
        Transform t = FindView(vKey);
        if (t != null)
        {
            UISprite sprite = t.GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.fillAmount = totle > 0 ? Mathf.Clamp01((float)value / totle) : 0f;
            }
        }
    }

    /// <summary>
    /// Sets localPosition, so vPosition is relative to the view's parent, not world space.
    /// </summary>
    public void RefreshPosition(string vKey, Vector3 vPosition)
    {
        Transform t = FindView(vKey);
        if (t != null)
        {
            t.localPosition = vPosition;
        }
    }

    #endregion

    #region windows

    /// <summary>
    /// Both window fields are set even when no view of that name exists. Opening a second window
    /// does not hide the first, and only the last name is kept.
    /// </summary>
    public void OpenWinByName(string vName)
    {
        Transform t = FindView(vName);
        if (t != null)
        {
            t.gameObject.SetActive(true);
        }
        curWinName = vName;
        isHasWinInUI = true;
    }

    public void OpenFightInfoWin(List<DataFightInfo> vData)
    {
        // Stored before the window is activated, because SetActive(true) runs the window's
        // OnEnable at once.
        fightInfo = vData;
        OpenWinByName(FightUIWinName.winFightInfo);
    }

    public void ClickTabButton()
    {
        OpenWinByName(FightUIWinName.winFightInfo);
    }

    /// <summary>
    /// Hides only the window named in curWinName, then clears both fields; with no window open it
    /// only resets them.
    /// </summary>
    public void ClickReturnBtn()
    {
        if (curWinName != null)
        {
            Transform t = FindView(curWinName);
            if (t != null)
            {
                t.gameObject.SetActive(false);
            }
        }
        curWinName = null;
        isHasWinInUI = false;
    }

    public void closeFUISetting()
    {
        ClickReturnBtn();
    }

    #endregion

    #region buttons

    public void ClickJumpBtn()
    {
        // SendMessage calls ClickJump on every component of this GameObject that defines it;
        // DontRequireReceiver keeps Unity from logging an error when none does.
        SendMessage("ClickJump", SendMessageOptions.DontRequireReceiver);
    }

    public void ClickDunBtn()
    {
        // isCrouch flips here before forwarding, so it toggles on every tap whether or not a
        // receiver acts.
        SwapCrouch(!isCrouch);
        SendMessage("ClickSquatDown", SendMessageOptions.DontRequireReceiver);
    }

    public void ClickBulletBtn()
    {
        SendMessage("ClickFillBullet", SendMessageOptions.DontRequireReceiver);
    }

    public void ClickOpenFieldBtn()
    {
        // Writes the helper's isShowAimedCameraMask, not this manager's field of the same name.
        _uiInvokForOutside.isShowAimedCameraMask = true;
    }

    public void ClickCloseFieldBtn()
    {
        _uiInvokForOutside.isShowAimedCameraMask = false;
    }

    public void SwapAimSignButtonShow(bool vIsShow)
    {
        // Stores the inverse: SwapAimSignButtonShow(true) sets isShowOpenAimSightBtn to false.
        // isShowCloseAimSightBtn is not touched.
        isShowOpenAimSightBtn = !vIsShow;
    }

    public void SwapCrouch(bool vIsCrouch)
    {
        isCrouch = vIsCrouch;
    }

    /// <summary>
    /// ScreenToWorldPoint reads vPosition.z as distance from the UI camera. Moving is skipped when
    /// hiding or when UICamera.currentCamera is null.
    /// </summary>
    public void SetShootButtonView(bool b, Vector3 vPosition)
    {
        Transform t = FindView("FightUiShootButton");
        if (t != null)
        {
            t.gameObject.SetActive(b);
            if (b && UICamera.currentCamera != null)
            {
                t.position = UICamera.currentCamera.ScreenToWorldPoint(vPosition);
            }
        }
    }

    public void SetShootUIType(ShootButtonType vType)
    {
        shootType = vType;
        // The field and the sub-manager are updated together, so GetShootButtonType returns what
        // was last sent to _subManager.
        _subManager.SetShootButtonType(vType);
    }

    public ShootButtonType GetShootButtonType()
    {
        return shootType;
    }

    #endregion

    #region weapons

    /// <summary>
    /// Creates the slot on first use and then overwrites every field, so repeating an index
    /// replaces the record rather than adding one. GetComponentInChildren skips inactive objects,
    /// so an inactive weapons panel misses the update while the dictionary still gets it. vType
    /// goes to AddOrRefresh as its own argument, not inside UiWeaponsData.
    /// </summary>
    public void UiWeaponsDataRefresh(int vIndex, string url, int curBulletNumber, int leftBulletNumber, int vType = 0)
    {
        UiWeapon w;
        if (!UIWpons.TryGetValue(vIndex, out w))
        {
            w = new UiWeapon();
            w.index = vIndex;
            UIWpons[vIndex] = w;
        }
        w.url = url;
        w.curBullet = curBulletNumber;
        w.leftBullet = leftBulletNumber;
        w.type = vType;
        UiWeaponsManager weapons = GetComponentInChildren<UiWeaponsManager>();
        if (weapons != null)
        {
            weapons.AddOrRefresh(new UiWeaponsData { index = vIndex, imageUrl = url, curBulletNumber = curBulletNumber, leftBulletNumber = leftBulletNumber }, vType);
        }
    }

    /// <summary>
    /// Sets curWeaponIndex even for an index not in UIWpons; ClickRealChangeByType is the caller
    /// that checks first.
    /// </summary>
    public void SetUiWeaponsCurWeapons(int vIndex)
    {
        curWeaponIndex = vIndex;
        UiWeaponsManager weapons = GetComponentInChildren<UiWeaponsManager>();
        if (weapons != null)
        {
            weapons.SetCurIndex(vIndex);
        }
    }

    /// <summary>
    /// Removing a missing index changes nothing here. UiWeaponsManager is not told.
    /// </summary>
    public void DeletedWeaponsDataByIndex(int vIndex)
    {
        UIWpons.Remove(vIndex);
        if (curWeaponIndex == vIndex)
        {
            curWeaponIndex = -1;
        }
    }

    /// <summary>
    /// Updates stored counts only for known indexes, and does not pass them to UiWeaponsManager.
    /// </summary>
    public void refreshBulletValue(int vIndex, int vCurBullet, int vLeftBullet)
    {
        UiWeapon w;
        if (UIWpons.TryGetValue(vIndex, out w))
        {
            w.curBullet = vCurBullet;
            w.leftBullet = vLeftBullet;
        }
    }

    public void ThrowGun(int vIndex)
    {
        DeletedWeaponsDataByIndex(vIndex);
    }

    /// <summary>
    /// The selection changes only for a known index, but the message goes out for any index.
    /// </summary>
    public void ClickRealChangeByType(int vIndex)
    {
        if (UIWpons.ContainsKey(vIndex))
        {
            SetUiWeaponsCurWeapons(vIndex);
        }
        SendMessage("ClickRealChangeByType", vIndex, SendMessageOptions.DontRequireReceiver);
    }

    public void OpenPickGunView(string vGunName, string photonID)
    {
        _RefreshUiValueForOutside("PickGunName", vGunName);
    }

    #endregion

    #region pve props

    /// <summary>
    /// An out-of-range index leaves showProps unchanged but is still passed to PVEFightUIManager.
    /// </summary>
    public void SetIsShowProps(bool vIsShow, int vIndex)
    {
        if (vIndex >= 0 && vIndex < showProps.Length)
        {
            showProps[vIndex] = vIsShow;
        }
        PVEFightUIManager pve = GetComponentInChildren<PVEFightUIManager>();
        if (pve != null)
        {
            pve.SetisShowProps(vIsShow, vIndex);
        }
    }

    public void SetPvePropShow(PvePropUseDataType vType, PvePropUseData vData)
    {
        // Replaces any earlier entry for the type, so the last call wins.
        pveProps[vType] = vData;
        PVEFightUIManager pve = GetComponentInChildren<PVEFightUIManager>();
        if (pve != null)
        {
            pve.SetPvePropShow(vType, vData);
        }
    }

    public void UsePvePropById(int vId)
    {
        // Two notices go out in this order: a SendMessage on this object, then an "84" event
        // through FightEventManager.Instance.
        SendMessage("ClickUsePveProp", vId, SendMessageOptions.DontRequireReceiver);
        FightEventManager.Instance.DispatchEvent("84", vId);
    }

    #endregion

    #region state

    /// <summary>
    /// vPlayerType defaults to the enum's zero value, so a caller that leaves it out resets
    /// playerTeam; FightTimeDownOver passes the current team back to keep it.
    /// </summary>
    public void SetUiViewShow(GameFightUiEmnu.PlayerFightStat vType, GameFightUiEmnu.PlayerTeamEnum vPlayerType = default(GameFightUiEmnu.PlayerTeamEnum))
    {
        fightStat = vType;
        playerTeam = vPlayerType;
    }

    public void OpenWaittingOtherLabel(bool isShow)
    {
        Transform t = FindView("WaittingOtherLabel");
        if (t != null)
        {
            t.gameObject.SetActive(isShow);
        }
    }

    public void SetPveNameLabel(string vShowLabel)
    {
        _RefreshUiValueForOutside("PveNameLabel", vShowLabel);
    }

    public void SetTeamNumberDisplay(string vTemaName, int vCurTeamNumber, int vCurDeadNumber)
    {
        // Writes alive over total: 5 members with 2 dead gives "3/5" in the label named vTemaName.
        _RefreshUiValueForOutside(vTemaName, (vCurTeamNumber - vCurDeadNumber) + "/" + vCurTeamNumber);
    }

    public void ShowPrompt(GameFightUiEmnu.PromptType vType)
    {
        // Stored even when no prompt manager child exists.
        promptType = vType;
        GameFightUiPromptTextManager prompt = GetComponentInChildren<GameFightUiPromptTextManager>();
        if (prompt != null)
        {
            prompt.SetPromptText(vType);
        }
    }

    public void SetCrosshairValue(CrosshairValueType vType, object vData)
    {
        crosshairValues[vType] = vData;
        AllCrosshairManager crosshair = GetComponentInChildren<AllCrosshairManager>();
        if (crosshair != null)
        {
            crosshair.SetCrosshairShow(vType, vData);
        }
    }

    public void ShowHitOtherUIEffect()
    {
        Transform t = FindView("HitOtherEffect");
        if (t != null)
        {
            // Only turns the effect on; no method of this class turns it off.
            t.gameObject.SetActive(true);
        }
    }

    public void ShowSpeedUpEffect(bool vIsShow)
    {
        Transform t = FindView("SpeedUpEffect");
        if (t != null)
        {
            t.gameObject.SetActive(vIsShow);
        }
    }

    #endregion

    #region time down

    public void ShowTimeDown(int vTime)
    {
        _RefreshUiValueForOutside("TimeDownLabel", vTime.ToString());
    }

    /// <summary>
    /// Starts the count-down before the fight; FightTimeDownManager calls FightTimeDownOver at its end.
    /// </summary>
    public void StartFightTimeDown()
    {
        // Cleared first so the flag reads false for the whole count-down.
        GameStaticData.IsOverFightTimeDown = false;
        // GetComponentInChildren ignores inactive objects, so the count-down child must already be
        // active to be found; when none is found, the count-down is skipped and FightTimeDownOver
        // runs at once.
        FightTimeDownManager timeDown = GetComponentInChildren<FightTimeDownManager>();
        if (timeDown != null)
        {
            timeDown.gameObject.SetActive(true);
            timeDown.isRefresh = true;
        }
        else
        {
            FightTimeDownOver();
        }
    }

    public void FightTimeDownOver()
    {
        // Marks the count-down done and moves to Stat_Fight_Start, keeping the current playerTeam.
        GameStaticData.IsOverFightTimeDown = true;
        SetUiViewShow(GameFightUiEmnu.PlayerFightStat.Stat_Fight_Start, playerTeam);
    }

    #endregion
}
