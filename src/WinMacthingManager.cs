/*
 * Runs the matchmaking wait window: the player's own team fills the left slots, every other player
 * fills the right, and an elapsed-time counter ticks each second. Awake stores the first instance
 * as Inst, hides the window and subscribes to qualifying-data refreshes, which OnDestroy removes
 * again. OpenSelf shows the window, fills the slots and starts the timer. A refresh redraws the
 * slots after a 0.1 second delay, and only while the window is active. Exit hides the window and
 * stops the timer.
 */
using UnityEngine;
using System.Collections;


public class WinMacthingManager : BaseWin
{
    /// <summary>
    /// Set by the first instance to run Awake; later instances leave it unchanged.
    /// </summary>
    private static WinMacthingManager _inst;

    public static WinMacthingManager Inst {
        get {
            return _inst;
        }
    }

    public Transform[] leftItems;
    public Transform[] rightItems;

    public GameObject ExitBtn;

    public UILabel TimeLabel;
    private int WaitTime;//等待时间


	// Use this for initialization
	void Awake () {
        if (_inst == null) {
            _inst = this;
        }

        m_selfTransform.gameObject.SetActive(false);

        // The subscription lasts for the object's whole life, so refreshes also arrive while the
        // window is hidden; RefreshDataShow checks activeSelf for that case.
        GameProData.Inst().qualifyingData._onRefreshQualifyingData += RefreshQualifyingData;
        UIEventListener.Get(ExitBtn).onClick = OnClickExit;
    }

    void Start() {
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OpenSelf() {
        m_selfTransform.gameObject.SetActive(true);

        ShowTeamMsg();//显示队伍信息
        StartMacthingTimeShow();//等待时间
        ShowExitBtn(true);
    }

    private void RefreshQualifyingData() {
        StartCoroutine(RefreshDataShow());
    }

    IEnumerator RefreshDataShow() {
        yield return new WaitForSeconds(0.1f);

        // Redraws only when the window is visible, so hidden refreshes change nothing.
        if (m_selfTransform.gameObject.activeSelf) {
            ShowTeamMsg();
        }
    }

    private void ShowTeamMsg() {
        System.Collections.Generic.Dictionary<int, DataQualifying> _tAllPlayer = GameProData.Inst().qualifyingData.AllQualifyingList;

        //获取自己的队伍ID
        int _tMyTeamId = 0;

        // If the local player is not in the dictionary, the team id stays 0, and any player whose
        // TeamId is 0 is placed on the left.
        if (_tAllPlayer.ContainsKey(GameProData.Inst().player.me.playerID)) {
            _tMyTeamId = _tAllPlayer[GameProData.Inst().player.me.playerID].TeamId;
        }

        int _tLeftId = 0;
        int _tRightId = 0;

        // Slots are filled in dictionary enumeration order; players beyond leftItems.Length or
        // rightItems.Length are not shown.
        foreach (DataQualifying _tPlayerData in _tAllPlayer.Values) {
            if (_tPlayerData.TeamId == _tMyTeamId) {
                if (_tLeftId < leftItems.Length) {
                    ShowItem(leftItems[_tLeftId], _tPlayerData);
                    _tLeftId++;
                }
            }
            else {
                if (_tRightId < rightItems.Length) {
                    ShowItem(rightItems[_tRightId], _tPlayerData);
                    _tRightId++;
                }
            }
        }

        // Remaining slots switch to the waiting layout, which also clears players left over from
        // an earlier draw.
        for (; _tLeftId < leftItems.Length; _tLeftId++)
        {
            ShowItem(leftItems[_tLeftId], null);
        }

        for (; _tRightId < rightItems.Length; _tRightId++)
        {
            ShowItem(rightItems[_tRightId], null);
        }
    }

    private void ShowItem(Transform itemTransform, DataQualifying vPlayerData) {
        // A null player hides every field except WaitLabel.
        if (vPlayerData == null) {
            getGameObjForEvent(itemTransform, "RankSprite").SetActive(false);
            getGameObjForEvent(itemTransform, "NameLabel").SetActive(false);
            getGameObjForEvent(itemTransform, "TitleLabel").SetActive(false);
            getGameObjForEvent(itemTransform, "TeamLabel").SetActive(false);
            getGameObjForEvent(itemTransform, "faceSprite").SetActive(false);
            getGameObjForEvent(itemTransform, "Sprite").SetActive(false);
            getGameObjForEvent(itemTransform, "WaitLabel").SetActive(true);
        }
        else {
            getGameObjForEvent(itemTransform, "RankSprite").SetActive(true);
            getGameObjForEvent(itemTransform, "NameLabel").SetActive(true);
            getGameObjForEvent(itemTransform, "TitleLabel").SetActive(true);
            getGameObjForEvent(itemTransform, "TeamLabel").SetActive(true);
            getGameObjForEvent(itemTransform, "faceSprite").SetActive(true);
            getGameObjForEvent(itemTransform, "Sprite").SetActive(true);
            getGameObjForEvent(itemTransform, "WaitLabel").SetActive(false);

            //显示战队信息
            updateLabelShow(itemTransform, "NameLabel", vPlayerData.playerName);
            updateLabelShow(itemTransform, "TitleLabel", vPlayerData.title);
            // The team label gets a prefixed name only when the team's GuildId is nonzero;
            // otherwise it is blanked.
            if (ProxyGuild.Instance.FindTeamData(vPlayerData.TeamsId).GuildId != 0)
            {
                updateLabelShow(itemTransform, "TeamLabel", string.Format("{0}{1}", LanguageManager.GetText(LanguageKey.WINGUILD_NUMBER_5), ProxyGuild.Instance.FindTeamData(vPlayerData.TeamsId).Name));
            }
            else
            {
                updateLabelShow(itemTransform, "TeamLabel", string.Empty);
            }

            //显示等级阶级
            Levelup item = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(vPlayerData.playerLV > 0 ? vPlayerData.playerLV : 1);
            // Player levels of 0 or below are looked up as level 1. A missing level entry leaves
            // the rank sprite unchanged.
            if (item != null)
            {
                //icon               
                updateSpriteImage(itemTransform, "RankSprite", item.icon, false, UITools.UpdateAtlas(item.icon));
            }
        }
    }

    //显示开始匹配时间
    private void StartMacthingTimeShow()
    {
        WaitTime = 0;
        // InvokeRepeating calls the method by its name at once and then every second, so the
        // string must match ShowWaaitTime exactly.
        InvokeRepeating("ShowWaaitTime", 0, 1);
    }

    // 显示退出按钮.
    private void ShowExitBtn(bool vIsShow)
    {
    }

    //等待时间增加
    void ShowWaaitTime()
    {
        // WaitTime 125 gives minute 2 and second 5, shown as "02/05"; minutes of 100 or more print
        // with all their digits.
        int sencond = WaitTime % 60;
        int minute = WaitTime / 60;
        TimeLabel.text = (minute >= 10 ? minute.ToString() : ("0" + minute.ToString())) + "/" + (sencond >= 10 ? sencond.ToString() : ("0" + sencond.ToString()));
        // Incremented after display, so the first call at start shows "00/00".
        WaitTime++;
    }

    #region Window Events.

    //点击退出按钮
    private void OnClickExit(GameObject go) {
        m_selfTransform.gameObject.SetActive(false);
        // Cancels by the same method name; OpenSelf resets WaitTime to 0 the next time the window
        // opens.
        CancelInvoke("ShowWaaitTime");
    }

    #endregion

    void OnDestroy() {
        GameProData.Inst().qualifyingData._onRefreshQualifyingData -= RefreshQualifyingData;
    }
}
