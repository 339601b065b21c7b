/*
 * Drives a fight's weapon HUD. Guns and throwables are kept in two index-keyed dictionaries plus
 * two insertion-ordered lists that set the cycling order, and the class tracks which of each is
 * displayed and which weapon is held. Other code feeds it through AddOrRefresh, RefreshBulletNum,
 * DeletedData and SetCurIndex, and raises isRefresh so that Update redraws once. Taps, double-taps
 * and horizontal drags become a target index, which ChooseGun hands to GameFightUiManager and
 * broadcasts; the held index changes here only when SetCurIndex is called. Zombie and MonKiller
 * player types hide the weapon buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Fighting;
using static GameFightUiEmnu;

public class UiWeaponsManager : BaseWin
{
    private GameFightUiManager uiManager;

    public GameObject throwObjectTotle;

    /// <summary>
    /// Set by other code to request one RefreshView on the next Update, which then clears it.
    /// </summary>
    public bool isRefresh = false;

    /// <summary>
    /// Index of the weapon actually held, gun or throwable; only SetCurIndex and Clear change it.
    /// </summary>
    public int curWeaponsIndex = 0;
    /// <summary>
    /// These two mark the gun and the throwable shown on their buttons; -1 means none yet, so
    /// AddOrRefresh adopts the first entry of each type.
    /// </summary>
    private int curGunIndex = -1;
    private int curThrowIndex = -1;

    public GameObject curGunObject;
    public GameObject curThrowObject;

    public GameObject SpeedUpButton;
    public GameObject gunLeftButton;
    public GameObject gunRightButton;
    public GameObject throwLeftButton;
    public GameObject throwRightButton;
    public GameObject leftSprite;
    public GameObject rightSprite;
    /// <summary>
    /// 换弹效果持续时间
    /// </summary>
    public float delayTime;
    private int lastChangeGun;
    /// <summary>
    /// Previously held weapon index, recorded by SetCurIndex and replaced by GetLastGun when it is
    /// no longer usable; 0 means none.
    /// </summary>
    private int lastGun;
    /// <summary>
    /// Keyed by UiWeaponsData.index, so each key equals its entry's own index.
    /// </summary>
    public Dictionary<int, UiWeaponsData> gunDataList = new Dictionary<int, UiWeaponsData>();
    public Dictionary<int, UiWeaponsData> throwDataList = new Dictionary<int, UiWeaponsData>();

    /// <summary>
    /// Insertion-ordered, duplicate-free copies of the dictionary keys; their order is the cycling
    /// order for arrows and drags.
    /// </summary>
    private List<int> gunIndexList = new List<int>();
    private List<int> throwIndexList = new List<int>();


    /// <summary>
    /// Pending drag direction on the gun button: 1 after a drag right past 10 units, -1 after a
    /// drag left, 0 when none is pending.
    /// </summary>
    private int changeGanMove = 0;
    
    private SpeedUpButtonManager speedUp;

    /// <summary>
    /// Starts at the enum's zero value, which RefreshView treats as the armed layout.
    /// </summary>
    private PlayerTeamEnum _playerType;

    void Start()
    {
        // uiManager stays null if no object carries this tag; ChooseGun checks for that.
        GameObject WeaponsManagerObj = GameObject.FindWithTag("GameFightUiManager");
        if (WeaponsManagerObj != null)
        {
            uiManager = WeaponsManagerObj.GetComponent<GameFightUiManager>();
        }
        // Only the gun button gets double-click and drag handlers; every tap goes to
        // OnClickGunButton, which branches on the clicked object's name.
        UIEventListener.Get(curGunObject).onClick = OnClickGunButton;
        UIEventListener.Get(curGunObject).onDoubleClick = OnDoubleClickGunButton;
        UIEventListener.Get(curGunObject).onDrag = onButtonDrag;
        UIEventListener.Get(curGunObject).onDragOut = onButtonDragOut;
        UIEventListener.Get(curThrowObject).onClick = OnClickGunButton;
        UIEventListener.Get(gunLeftButton).onClick = OnClickGunButton;
        UIEventListener.Get(gunRightButton).onClick = OnClickGunButton;
        UIEventListener.Get(throwLeftButton).onClick = OnClickGunButton;
        UIEventListener.Get(throwRightButton).onClick = OnClickGunButton;
        speedUp = gameObject.GetComponent<SpeedUpButtonManager>();
        // Both handlers ignore their bool argument and act on the C4 burst weapon id.
        EventNotify.Add<bool>(100, ThrowC4);
        EventNotify.Add<bool>(101, ChooseC4);
    }

    private void ChooseC4(bool arg1)
    {
        ChooseGun(BattleNormalConst.C4BurstID);
    }

    private void ThrowC4(bool arg1)
    {
        uiManager.ThrowGun(BattleNormalConst.C4BurstID);
    }

    void OnDoubleClickGunButton(GameObject go)
    {
        // Double-tap throwing is disabled in the guide mode.
        if (PhotonTool.lastRoomData.gameMode == "Guide")
        {
            return;
        }
        switch (go.name)
        {
            case "curGunButton":
                // Throws the displayed gun, which need not be the held weapon.
                uiManager.ThrowGun(curGunIndex);
                break;
        }
    }

    void onButtonDragOut(GameObject vBtn)
    {
        // Drag gestures do nothing outside a Photon room that has custom properties.
        if(PhotonNetwork.room == null || PhotonNetwork.room.customProperties == null){
            return;
        }
        string clickName = string.Empty;
        // While a guide step is active, a drag goes through only for the step that targets the gun
        // button, and a rightward drag is then ignored.
        if (GuideManager.Inst.guideData != null)
        {
            clickName = GuideManager.Inst.guideData.clickName;
            if (clickName != "curGunButton")
            {
                return;
            }
            if (changeGanMove == 1)
            {
                return;
            }
        }
        if (vBtn.name == "curGunButton")
        {
            // A rightward drag selects the previous gun in the list and a leftward drag the next
            // one; the pending direction is then cleared.
            if (changeGanMove == 1)
            {
                ChooseGunToNext(false);
            }
            else if (changeGanMove == -1)
            {
                ChooseGunToNext(true);
            }
            changeGanMove = 0;
        }
    }

    /// <summary>
    /// 切换枪
    /// </summary>
    private void ChooseGunToNext(bool b)
    {
        // During a guide step, cycling is allowed only for the gun-button step, unless a
        // BOTManager instance exists.
        if (GuideManager.Inst.guideData != null && GuideManager.Inst.guideData.clickName != "curGunButton" && BOTManager.Instance == null)
        {
            return;
        }
        if (gunIndexList.Count == 0)
        {
            return;
        }
        int number = 0;
        // Finds curGunIndex's position by scanning backwards; if the gun is absent, k ends at -1.
        int k = gunIndexList.Count;
        while (--k > -1)
        {
            if (gunIndexList[k] == curGunIndex)
            {
                break;
            }
        }
        // Wraps around. For the list [5, 8, 12]: from 12 (k=2), forward gives (2+1)%3 = 0, which
        // is 5. From 5 (k=0), backward gives -1 % 3 = -1; C# % keeps the sign, so the correction
        // below adds 3 to get 2, which is 12.
        if (b)
        {
            number = (k + 1)%gunIndexList.Count;
        }
        else
        {
            number = (k - 1) % gunIndexList.Count;
        }
        if (number < 0)
        {
            number += gunIndexList.Count;
        }
        ChooseGun(gunIndexList[number]);
        // A finished gun switch completes the guide step that targets the gun button.
        if (GuideManager.Inst.guideData != null && GuideManager.Inst.guideData.clickName == "curGunButton")
        {
            GuideManager.Inst.RunStepEnd();
        }
    }

    /// <summary>
    /// 切换投掷物
    /// </summary>
    private void ChooseThrowToNext(bool b)
    {
        // Uses the same wrap-around search as ChooseGunToNext, over throwables and without guide
        // checks; the result goes through ChooseGun just as a gun would.
        if (throwIndexList.Count == 0)
        {
            return;
        }
        int number = 0;
        int k = throwIndexList.Count;
        while (--k > -1)
        {
            if (throwIndexList[k] == curThrowIndex)
            {
                break;
            }
        }
        if (b)
        {
            number = (k + 1) % throwIndexList.Count;
        }
        else
        {
            number = (k - 1) % throwIndexList.Count;
        }
        if (number < 0)
        {
            number += throwIndexList.Count;
        }
        ChooseGun(throwIndexList[number]);
    }


    void onButtonDrag(GameObject vBtn, Vector2 deta)
    {

        // Only drags on the gun button are tracked; moves within ±10 leave the earlier direction
        // in place.
        if (vBtn.name == "curGunButton")
        {
            if (deta.x > 10f)
            {
                changeGanMove = 1;
            }
            else if (deta.x < -10f)
            {
                changeGanMove = -1;
            }
        }
    }

    void OnClickGunButton(GameObject go)
    {
        try
        {
            string gameMode = PhotonTool.lastRoomData.gameMode;
            // In the guide mode any pending drag direction is discarded before the tap is handled.
            if (gameMode == "Guide")
            {
                changeGanMove = 0;
            }
            switch (go.name)
            {
                case "curGunButton":
                    // In the guide mode a gun-button tap counts only while GameProData's
                    // isCurGunClick is set, and a tap on the already held gun clears that flag.
                    if (gameMode == "Guide" && GameProData.Inst().isCurGunClick == false)
                    {
                        return;
                    }
                    // If the displayed gun is already held, the tap applies a pending drag (left
                    // drag selects the next gun, right drag the previous one); otherwise the tap
                    // switches to the displayed gun.
                    if (curWeaponsIndex == curGunIndex)
                    {
                        if (changeGanMove == 0)
                        {
                            if (gameMode == "Guide")
                            {
                                GameProData.Inst().isCurGunClick = false;
                            }
                        }
                        else if (changeGanMove == -1)
                        {
                            ChooseGunToNext(true);
                        }
                        else if (changeGanMove == 1)
                        {
                            ChooseGunToNext(false);
                        }
                        changeGanMove = 0;
                    }
                    else
                    {
                        ChooseGun(curGunIndex);
                    }
                    break;
                case "curThrowButton":
                    // Switches to the displayed throwable unless it is already held.
                    if (curWeaponsIndex == curThrowIndex)
                    {
                    }
                    else
                    {
                        ChooseGun(curThrowIndex);
                    }
                    break;
                case "gunLeftButton":
                    // The gun arrows also light the matching swap sprite, which SwapOver hides
                    // delayTime seconds after the next refresh.
                    ChooseGunToNext(true);
                    SwapEffectShow(true, true);
                    break;
                case "gunRightButton":
                    ChooseGunToNext(false);
                    SwapEffectShow(true, false);
                    break;
                case "throwLeftButton":
                    ChooseThrowToNext(true);
                    break;
                case "throwRightButton":
                    ChooseThrowToNext(true);
                    break;
                default:
                    // Any other object routed here must be named with a numeric weapon index; a
                    // non-numeric name makes int.Parse throw, and the catch below logs it.
                    ChooseGun(int.Parse((go.name)));
                    break;
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError(ex.ToString());
        }
    }

    void SwapEffectShow(bool isShow, bool isLeft)
    {
        // Showing lights only one side; hiding always turns both sprites off.
        if (isShow)
        {
            if (isLeft)
            {
                leftSprite.SetActive(true);
            }
            else
            {
                rightSprite.SetActive(true);
            }
        }
        else
        {
            leftSprite.SetActive(false);
            rightSprite.SetActive(false);
        }
    }

    void ChooseGun(int vGunIndex)
    { 
        // Requests the switch from GameFightUiManager and broadcasts the index for the shoot
        // button; the local indices are not updated here.
        if (uiManager != null)
        {
            uiManager.ClickRealChangeByType(vGunIndex);
        }
        Broadcast.BroadcastMsg.Instance.Broadcast(AutoAimingMsg.ShowShootBtn.ToString(), vGunIndex);
    }

    void Update()
    {
        if (isRefresh)
        {
            RefreshView();
            isRefresh = false;
            // Each refresh restarts the timer that hides the swap sprites after delayTime.
            StopCoroutine(SwapOver());
            StartCoroutine(SwapOver());
        }
        // The throwable group is shown every frame exactly when at least one throwable is held.
        if (throwDataList.Count == 0)
        {
            throwObjectTotle.SetActive(false);
        }
        else
        {
            throwObjectTotle.SetActive(true);
        }
    }

    IEnumerator SwapOver()
    {
        yield return new WaitForSeconds(delayTime);
        SwapEffectShow(false, true);
    }

    void RefreshView()
    {
        SetChangeButton();
        // At the player type's zero value, the displayed gun and throwable are drawn.
        if (_playerType == 0)
        {
            
            int k = 0;
            CheckGunNumber();
            XmlsManager.Inst.GetSomeOneInAllWeaponsById(1);
            DataItemBase gunData;
            foreach (int gunIndex in gunDataList.Keys)
            {
                if (gunIndex == curGunIndex)
                {
                    gunData = XmlsManager.Inst.GetSomeOneInAllWeaponsById(gunIndex);
                    // The sprite name is batt_6_p_ plus the entry's imageUrl; the sprite is set to
                    // its pixel size and then scaled by 1.5.
                    updateSpriteImage(curGunObject.transform, "gunSprite", "batt_6_p_" + gunDataList[gunIndex].imageUrl);
                    getGameObjForEvent(curGunObject.transform, "gunSprite").GetComponent<UISprite>().MakePixelPerfect();
                    getGameObjForEvent(curGunObject.transform, "gunSprite").transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                    // Weapons whose weaponsoft is 3 show no ammo counts; other weapons show the
                    // loaded count and then '/' plus the reserve.
                    if (gunData != null && gunData.weaponsoft == 3)
                    {
                        updateLabelShow(curGunObject.transform, "Label", string.Empty);
                        updateLabelShow(curGunObject.transform, "LeftLabel", string.Empty);
                    }
                    else
                    {
                        updateLabelShow(curGunObject.transform, "Label", gunDataList[gunIndex].curBulletNumber.ToString());
                        updateLabelShow(curGunObject.transform, "LeftLabel", "/" + gunDataList[gunIndex].leftBulletNumber);
                    }
                }
            }

            k = 0;

            if (throwDataList.Count == 0)
            {
                curThrowObject.SetActive(false);
            }
            else
            {
                curThrowObject.SetActive(true);
            }

            foreach (int throwIndex in throwDataList.Keys)
            {
                if (throwIndex == curThrowIndex)
                {
                    updateSpriteImage(curThrowObject.transform, "gunSprite", "batt_6_p_" + throwDataList[throwIndex].imageUrl);
                    // Throwables show only the loaded count with an X prefix, e.g. X2.
                    updateLabelShow(curThrowObject.transform, "Label", "X" + throwDataList[throwIndex].curBulletNumber.ToString());
                }
            }
            SpeedUpButton.SetActive(false);
        }
        else if (_playerType == PlayerTeamEnum.Player_Zombies)
        {
            SpeedUpButton.SetActive(true);
            curGunObject.SetActive(false);
            curThrowObject.SetActive(false);
        }
        else if (_playerType == PlayerTeamEnum.Player_MonKiller)
        {
            SpeedUpButton.SetActive(false);
            curGunObject.SetActive(false);
            curThrowObject.SetActive(false);
        }

    }

    void SetChangeButton()
    {
        // The arrows work only with two or more entries; with one or none, their colliders are
        // disabled so they take no taps, and their sprites are hidden.
        if (gunDataList.Count > 1)
        {
            gunLeftButton.GetComponent<BoxCollider>().enabled = true;
            gunRightButton.GetComponent<BoxCollider>().enabled = true;
            getGameObjForEvent(gunLeftButton.transform, "Sprite").SetActive(true);
            getGameObjForEvent(gunRightButton.transform, "Sprite").SetActive(true);
        }
        else
        {
            gunLeftButton.GetComponent<BoxCollider>().enabled = false;
            gunRightButton.GetComponent<BoxCollider>().enabled = false;
            getGameObjForEvent(gunLeftButton.transform, "Sprite").SetActive(false);
            getGameObjForEvent(gunRightButton.transform, "Sprite").SetActive(false);
        }
        if (throwDataList.Count > 1)
        {
            throwLeftButton.GetComponent<BoxCollider>().enabled = true;
            throwRightButton.GetComponent<BoxCollider>().enabled = true;
            getGameObjForEvent(throwLeftButton.transform, "Sprite").SetActive(true);
            getGameObjForEvent(throwRightButton.transform, "Sprite").SetActive(true);
        }
        else {
            throwLeftButton.GetComponent<BoxCollider>().enabled = false;
            throwRightButton.GetComponent<BoxCollider>().enabled = false;
            getGameObjForEvent(throwLeftButton.transform, "Sprite").SetActive(false);
            getGameObjForEvent(throwRightButton.transform, "Sprite").SetActive(false);
        }
    }

    void CheckGunNumber()
    {
        // The gun button and, through SendMessageUpwards to the ancestors, the swap-bullet button
        // follow whether any gun is held; DontRequireReceiver avoids an error when no ancestor
        // handles the message.
        if (gunDataList.Count == 0)
        {
            curGunObject.SetActive(false);
            gameObject.SendMessageUpwards("SwapBulletButtonShow", false, SendMessageOptions.DontRequireReceiver);
        }
        else {
            curGunObject.SetActive(true);
            gameObject.SendMessageUpwards("SwapBulletButtonShow", true, SendMessageOptions.DontRequireReceiver);
        }
        // Zombie players override this: the weapon buttons are hidden and speed-up is shown.
        if (_playerType == PlayerTeamEnum.Player_Zombies)
        {
            SpeedUpButton.SetActive(true);
            curGunObject.SetActive(false);
            curThrowObject.SetActive(false);
            gameObject.SendMessageUpwards("SwapBulletButtonShow", false, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void ReturnToOldWeapon()
    {
        if (_playerType == PlayerTeamEnum.Player_Zombies)
        {
            return;
        }
        // A remembered weapon that is no longer held, or that is held now, is replaced by a
        // fallback from GetLastGun; if none is found, lastGun stays as it was and the checks below
        // decide.
        if (!gunDataList.ContainsKey(lastGun) && !throwDataList.ContainsKey(lastGun) || lastGun == curWeaponsIndex)
        {
            GetLastGun();
        }
        if (lastGun != 0)
        {
            if (gunDataList.ContainsKey(lastGun) || throwDataList.ContainsKey(lastGun))
            {
                ChooseGun(lastGun);
            }
        }
    }

    void GetLastGun()
    {
        // Zero marks an empty slot, so a gun whose index is 0 can never be chosen.
        int ziDongDaoNormalIndex = 0;
        int ziDongDaoBurstIndex = 0;
        int ziDongDaoSnipeIndex = 0;

        // For each weaponsoft value 1, 2 and 3, keeps the last matching gun in dictionary order
        // and skips the displayed gun.
        foreach (UiWeaponsData udata in gunDataList.Values)
        {
            if (udata.index == curGunIndex)
            {
                continue;
            }
            DataItemBase item = XmlsManager.Inst.GetSomeOneInAllWeaponsById(udata.index);
            if (item.weaponsoft == 3)
            {
                ziDongDaoBurstIndex = udata.index;
            }
            if (item.weaponsoft == 2)
            {
                ziDongDaoNormalIndex = udata.index;
            }
            if (item.weaponsoft == 1)
            {
                ziDongDaoSnipeIndex = udata.index;
            }
        }
        // Prefers weaponsoft 1, then 2, then 3; if none is found, lastGun is left unchanged.
        if (ziDongDaoSnipeIndex != 0 && curGunIndex != ziDongDaoSnipeIndex)
        {
            lastGun = ziDongDaoSnipeIndex;
        }
        else if (ziDongDaoNormalIndex != 0 && curGunIndex != ziDongDaoNormalIndex)
        {
            lastGun = ziDongDaoNormalIndex;
        }
        else if (ziDongDaoBurstIndex != 0 && curGunIndex != ziDongDaoBurstIndex)
        {
            lastGun = ziDongDaoBurstIndex;
        }
    }

    public void SetCurIndex(int vIndex)
    {
        // The weapon held so far becomes lastGun before the switch, so ReturnToOldWeapon can go
        // back to it.
        lastGun = curWeaponsIndex;
        curWeaponsIndex = vIndex;
        // An index in neither dictionary changes only curWeaponsIndex and lastGun.
        if (gunDataList.ContainsKey(curWeaponsIndex))
        {
            curGunIndex = curWeaponsIndex;
        }
        if (throwDataList.ContainsKey(curWeaponsIndex))
        {
            curThrowIndex = curWeaponsIndex;
        }
    }

    private void AddGunIndex(int vIndex)
    {
        // Keeps the cycling list free of duplicates, so a refreshed entry keeps its position.
        if (!gunIndexList.Contains(vIndex))
        {
            gunIndexList.Add(vIndex);
        }
    }

    private void AddThrowIndex(int vIndex)
    {
        if (!throwIndexList.Contains(vIndex))
        {
            throwIndexList.Add(vIndex);
        }
    }

    private void RemoveGunIndex(int vIndex)
    {
        if (gunIndexList.Contains(vIndex))
        {
            gunIndexList.Remove(vIndex);
        }
    }

    private void RemoveThrowIndex(int vIndex)
    {
        if (throwIndexList.Contains(vIndex))
        {
            throwIndexList.Remove(vIndex);
        }
    }

    public void AddOrRefresh(UiWeaponsData vData, int vType)
    {
        // vType 0 stores a gun and any other value stores a throwable; an existing index is
        // replaced and keeps its place in the cycling list.
        if (vType == 0)
        {
            if (gunDataList.ContainsKey(vData.index))
            {
                gunDataList[vData.index] = vData;
            }
            else
            {
                gunDataList.Add(vData.index, vData);
            }
            if (curGunIndex == -1)
            {
                curGunIndex = vData.index;
            }
            AddGunIndex(vData.index);
        }
        else
        {
            if (throwDataList.ContainsKey(vData.index))
            {
                throwDataList[vData.index] = vData;
            }
            else
            {
                throwDataList.Add(vData.index, vData);
            }
            if (curThrowIndex == -1)
            {
                curThrowIndex = vData.index;
            }
            AddThrowIndex(vData.index);
            // A throwable added with both counts at zero is removed again at once.
            CheckIsOut(vData);
        }
        CheckGunNumber();
    }

    public void RefreshBulletNum(int vIndex, int curBullet, int leftBullet)
    {
        // Updates both counts in whichever dictionary holds vIndex, but redraws labels only for
        // the entry shown on its button.
        if (gunDataList.ContainsKey(vIndex))
        {
            gunDataList[vIndex].curBulletNumber = curBullet;
            gunDataList[vIndex].leftBulletNumber = leftBullet;
            if (curGunIndex == vIndex)
            {
                // For index 3 the loaded-count label is blanked and LeftLabel is left as it is.
                if (vIndex == 3)
                {
                    updateLabelShow(curGunObject.transform, "Label", string.Empty);
                }
                else 
                {
                    updateLabelShow(curGunObject.transform, "Label", gunDataList[vIndex].curBulletNumber.ToString());
                    updateLabelShow(curGunObject.transform, "LeftLabel", "/" + gunDataList[vIndex].leftBulletNumber);
                }
            }
        }
        // With no throwables held, the throwable button is hidden.
        if (throwDataList.Count == 0)
        {
            curThrowObject.SetActive(false);
        }
        if (throwDataList.ContainsKey(vIndex))
        {
            throwDataList[vIndex].curBulletNumber = curBullet;
            throwDataList[vIndex].leftBulletNumber = leftBullet;
            if (curThrowIndex == vIndex)
            {
                updateLabelShow(curThrowObject.transform, "Label", "X" + throwDataList[vIndex].curBulletNumber.ToString());
            }
            CheckIsOut(throwDataList[vIndex]);
        }
        CheckGunNumber();
    }

    void CheckIsOut(UiWeaponsData vData)
    {
        // A throwable is dropped only when its loaded and reserve counts are both zero; any other
        // call shows the throwable group.
        if (vData.curBulletNumber == 0 && vData.leftBulletNumber == 0 && throwDataList.ContainsKey(vData.index))
        {
            // The entry also leaves throwIndexList, so the arrows no longer cycle to it.
            throwDataList.Remove(vData.index);
            RemoveThrowIndex(vData.index);
            // When the held weapon is the displayed throwable, the player is switched back to the
            // displayed gun. The first remaining throwable in dictionary order is then displayed
            // and redrawn, or the throwable group is hidden if none is left.
            if (curThrowIndex == curWeaponsIndex)
            {
                if (throwDataList.Count > 0)
                {
                    ChooseGun(curGunIndex);
                    foreach (int thindex in throwDataList.Keys)
                    {
                        curThrowIndex = thindex;
                        RefreshView();
                        break;
                    }
                }
                else
                {
                    ChooseGun(curGunIndex);
                    throwObjectTotle.SetActive(false);
                }
            }
        }
        else
        {
            throwObjectTotle.SetActive(true);
        }
        
    }


    public void DeletedData(int vIndex)
    {
        // Removes the index from whichever collections hold it and redraws at once, without
        // waiting for isRefresh.
        if (gunDataList.ContainsKey(vIndex)) {
            gunDataList.Remove(vIndex);
            RemoveGunIndex(vIndex);
        }
        if (throwDataList.ContainsKey(vIndex)) {
            throwDataList.Remove(vIndex);
            RemoveThrowIndex(vIndex);
        }
        RefreshView();
    }
    /// <summary>
    /// 设置显示按钮
    /// </summary>
    public void SetShowByPlayerType(PlayerTeamEnum vPlayerType)
    {
        // Repeated calls with the same type are ignored, so passing the zero value first does
        // nothing, because the field starts there.
        if (_playerType == vPlayerType)
        {
            return;
        }
        _playerType = vPlayerType;
        RefreshView();
    }

    void UseSpeedUp(int vId)
    {
        // Only zombie players can use the speed-up prop.
        if (_playerType == PlayerTeamEnum.Player_Zombies)
        {
            uiManager.UsePvePropById(vId);
        }
    }

    public void ReSetSpeedData (PvePropUseData vData)
    {
        // Forwarded only when a SpeedUpButtonManager sits on this same GameObject.
        if (speedUp != null)
        {
            speedUp.SetSpeedUpData(vData);
        }
    }

    public void Clear()
    { 
        // Empties both weapon collections without redrawing, so the buttons keep their look until
        // the next RefreshView.
        curWeaponsIndex = 0;
        gunIndexList.Clear();
        throwIndexList.Clear();
        gunDataList.Clear();
        throwDataList.Clear();
    }



}

/// <summary>
/// Display data for one weapon button: index is the weapon id and the dictionary key, imageUrl is
/// the sprite suffix, and the two counts are the loaded and reserve ammo.
/// </summary>
public class UiWeaponsData
{
    public int index;
    public string imageUrl = string.Empty;
    public int curBulletNumber = 0;
    public int leftBulletNumber = 0;

    public UiWeaponsData() { }

    public override string ToString()
    {
        return string.Format("[UiWeaponsData] index={0}, imageUrl={1}, curBulletNumber={2}, leftBulletNumber={3}", 
            index, imageUrl, curBulletNumber, leftBulletNumber);
    }
}
