/*
 * Shows one player row in a waiting room. InitData binds a PlayerData and sets the rank icon,
 * position, red or blue background (with the own row highlighted) and a host or state marker, and
 * UpdateSelectDisplay colors the row from its toggle. Update runs every 20th frame and drives two
 * timers for the local player. A non-host still in state 0 is readied after about five seconds,
 * and a host sends the start request once all are ready. InitData restarts both timers, and any
 * failed condition cancels a pending one.
 */
using UnityEngine;

public class PlayerItem : MonoBehaviour
{
    private WaitRoomManager _manager;
    public UILabel playerPos;
    public UILabel playerName;
    public UILabel playerTitle;
    public UILabel playerTeamName;
    public UILabel playerState;
    public UILabel playerLv;
    public UISprite playerRank;
    public UISprite blueBack;
    public UISprite redBack;
    public UISprite ownBlueBack;
    public UISprite ownRedBack;
    public UISprite homeownersIcon;
    public GameObject showPart;

    public UILabel MarchPlayerLbl;

    /// <summary>
    /// InitData binds this; SetPlayerState and UpdatePlayerIdentity read it, so InitData must run
    /// first.
    /// </summary>
    private PlayerData _playerData;
    private int _playerId;
    private string _playerName;
    private string _userState;

    public GameObject SelectSprite;
    public GameObject UnSelectSprite;

    public UIToggle Toggle;

    /// <summary>
    /// Auto-ready timer state: _canAutoReady gates the check, and ResetAutoReady re-arms it.
    /// </summary>
    private bool _autoReady;
    private float _autoReadyTiming;

    private bool _canAutoReady;

    /// <summary>
    /// Cleared after the start request is sent, so auto-start fires once per InitData.
    /// </summary>
    private bool _canAutoStart;

    private bool _autoStart;
    private float _autoStartTiming;

    private string _fightTeamName = string.Empty;
    /// <summary>
    /// user state
    /// 0:未准备 1:已准备 2:未加载 3:加载中 4:加载进度100% 5.阵亡  6.观战者
    /// </summary>

    string selectTextColor = "[d2eaeb]";
    string unSelectTextColor = "[f4d7d7]";
    /// <summary>
    /// Serves both as the frame stride in Update and as the per-check time scale, so each check
    /// adds roughly the time passed since the last check.
    /// </summary>
    float _rate = 20f;

    public PlayerData playerData
    {
        get { return _playerData; }
    }

    public string userState
    {
        get { return _userState; }
    }

    public int playerId
    {
        get { return _playerId; }
    }

    public void InitData(PlayerData playerData, WaitRoomManager manager)
    {
        ResetAutoReady();
        ResetAutoStart();
        this._manager = manager;
        showPart.SetActive(true);
        this._playerData = playerData;
        this._playerId = playerData.id;
        this._playerName = playerData.name;
        // The rank icon and its label come from the honor-level config entry for the player's
        // level.
        Levelup honorConf = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(playerData.lv);

        string iconName = honorConf.icon;
        playerRank.atlas = UITools.UpdateAtlas(iconName);
        playerRank.spriteName = iconName;
        playerLv.text = honorConf.name;
        _userState = playerData.state.ToString();

        playerPos.text = playerData.roomPos.ToString();

        _fightTeamName = playerData.teamId.ToString();
        // The team name is cleared here, so UpdatePlayerIdentity shows the title as an empty
        // colored tag.
        _fightTeamName = string.Empty;

        playerTitle.text = string.Empty;

        playerTeamName.text = string.Empty;

        // troops 1 is red and any other value blue. The local player's row uses the own variant of
        // its color, and both backgrounds of the other color are hidden.
        if (playerData.troops != 1)// 1-red,2-blue
        {
            if (playerData.id == GameProData.Inst().player.me.playerID)
            {
                blueBack.gameObject.SetActive(false);
                ownBlueBack.gameObject.SetActive(true);
            }
            else
            {
                blueBack.gameObject.SetActive(true);
                ownBlueBack.gameObject.SetActive(false);
            }

            redBack.gameObject.SetActive(false);
            ownRedBack.gameObject.SetActive(false);
        }
        else
        {
            if (playerData.id == GameProData.Inst().player.me.playerID)
            {
                redBack.gameObject.SetActive(false);
                ownRedBack.gameObject.SetActive(true);
            }
            else
            {
                redBack.gameObject.SetActive(true);
                ownRedBack.gameObject.SetActive(false);
            }

            ownBlueBack.gameObject.SetActive(false);
            blueBack.gameObject.SetActive(false);
        }

        UpdatePlayerIdentity();

        if (_playerData != null)
        {
            // The match marker shows only when the selected room is matching and this player is on
            // the red side.
            MarchPlayerLbl.gameObject.SetActive(GameProData.Inst().curSelectRoom.isMatching == 1 && _playerData.troops == 1);
        }

        //Show Select
        UpdateSelectDisplay();
    }

    /// <summary>
    /// Hides the player details and shows only the plain red or blue background, with both own-row
    /// variants off.
    /// </summary>
    public void SetBackground(bool isRed)
    {
        showPart.SetActive(false);
        if (!isRed)
        {
            blueBack.gameObject.SetActive(true);
            redBack.gameObject.SetActive(false);
            ownBlueBack.gameObject.SetActive(false);
            ownRedBack.gameObject.SetActive(false);

        }
        else
        {
            blueBack.gameObject.SetActive(false);
            redBack.gameObject.SetActive(true);
            ownBlueBack.gameObject.SetActive(false);
            ownRedBack.gameObject.SetActive(false);
        }

    }

    public void UpdatePlayerIdentity()
    {
        // The host shows the host icon in place of a state label.
        homeownersIcon.gameObject.SetActive(_playerData.isHomeowners == 1);
        playerState.gameObject.SetActive(_playerData.isHomeowners != 1);
        SetPlayerState(_userState);

        string vIcon = string.Empty;

        playerName.text = string.Empty;
        playerName.text = _playerName + vIcon;


        // Wrapped in an NGUI color tag, where [-] ends the color.
        playerTitle.text = "[00bdff]"+_fightTeamName+"[-]";
    }

    /// <summary>
    /// Maps a state code to colored text: "0" gives red userState1, left blank for the host; "1"
    /// gives green userState2; "2" gives orange userState3. Any other code shows as-is in the
    /// default [ffc000]. Empty or null input blanks the label without changing _userState.
    /// </summary>
    public void SetPlayerState(string text)
    {
        if (text == null || text == string.Empty)
        {
            playerState.text = string.Empty;
            return;
        }
        _userState = text;
        string color = "[ffc000]";
        if (text == "0")
        {
            if (_playerData.isHomeowners == 1)
            {
                playerState.text = string.Empty;
                return;
            }
            text = BattleNormalConst.userState1;
            color = "[ff0000]";
        }
        else if (text == "1")
        {
            text = BattleNormalConst.userState2;
            color = "[0cff00]";
        }
        else if (text == "2")
        {
            text = BattleNormalConst.userState3;
            color = "[FFB600]";
        }
        playerState.text = color + text + "[-]";
    }

    public void ErrorHandle()
    {
    }

    public void Invoke_Select()
    {
        if (_manager != null)
        {
            _manager.Select();
        }
    }

    public void UpdateSelectDisplay()
    {
        // Selected rows get black labels and unselected rows white.
        if (Toggle.value)//is selected
        {
            SelectSprite.gameObject.SetActive(true);
            UnSelectSprite.gameObject.SetActive(false);
            Color mColor = new Color(0, 0, 0, 1.0f);
            playerPos.color = mColor;
            playerName.color = mColor;
            playerTitle.color = mColor;
            playerTeamName.color = mColor;
            playerLv.color = mColor;
        }
        else
        {
            SelectSprite.gameObject.SetActive(false);
            UnSelectSprite.gameObject.SetActive(true);
            Color mColor = new Color(1, 1, 1, 1.0f);
            playerPos.color = mColor;
            playerName.color = mColor;
            playerTitle.color = mColor;
            playerTeamName.color = mColor;
            playerLv.color = mColor;
        }
    }

    void TriggerAutoReady()
    {
        _autoReady = true;
        _autoReadyTiming = 0;
    }

    /// <summary>
    /// Auto-readies only the local non-host player still in state 0; a failed check stops the
    /// timer. Example at 60 fps: a check runs every 20 frames and adds 20 × 0.0167 ≈ 0.33, so the
    /// value reaches 5 after 15 checks, about 5 seconds. NetSendSetReady is then sent, and the
    /// timer restarts from zero.
    /// </summary>
    void AutoReadyLogic()
    {
        if (!_canAutoReady)
        {
            return;
        }
        if (playerData == null)
        {
            _autoReady = false;
            return;
        }
        if (playerData.id != GameProData.Inst().player.me.playerID)
        {
            _autoReady = false;
            return;
        }
        if (playerData.isHomeowners == 1)
        {
            _autoReady = false;
            return;
        }
        if (playerData.state != 0)
        {
            _autoReady = false;
            return;
        }

        if (!_autoReady)
            TriggerAutoReady(); 

        if (_autoReady){
            _autoReadyTiming += _rate * Time.deltaTime;
            if (_autoReadyTiming >= 5)
            {
                new NetSendSetReady();
                ResetAutoReady();
            }
        }
    }

    void ResetAutoReady()
    {
        _canAutoReady = true;
        _autoReady = false;
        _autoReadyTiming = 0;
    }

    void TriggerAutoStart()
    {
        _autoStart = true;
        _autoStartTiming = 0;
    }

    /// <summary>
    /// Auto-starts only for the local host in state 0 when Common.IsAllReady holds. Group mode also
    /// requires that no match is running, and personal mode requires Common.IsBattleModeDiffentSide
    /// to hold. Once the timer passes 5 it sends NetSendStarGame, locks mode swapping and disables
    /// itself until ResetAutoStart.
    /// </summary>
    void AutoStartLogic()
    {
        if (!_canAutoStart)
        {
            return;
        }
        if (playerData == null)
        {
            _autoStart = false;
            return;
        }
        if (playerData.id != GameProData.Inst().player.me.playerID)
        {
            _autoStart = false;
            return;
        }
        if (playerData.isHomeowners != 1)
        {
            _autoStart = false;
            return;
        }
        if (playerData.state != 0)
        {
            _autoStart = false;
            return;
        }
        if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
        {
            if (GameProData.Inst().IsMatching)
            {
                _autoStart = false;
                return;
            }
        }

        if (GameProData.Inst().FightMatchMode == FightMatchMode.PersonMode)
        {
            if (!Common.IsBattleModeDiffentSide())
            {
                _autoStart = false;
                return;
            }
        }

        if (!Common.IsAllReady())
        {
            _autoStart = false;
            return;
        }

        if (!_autoStart)
        {
            TriggerAutoStart();
        }
        if (_autoStart){
            _autoStartTiming += _rate * Time.deltaTime;
            // Strictly greater than 5 here, while auto-ready fires at 5 or more.
            if (_autoStartTiming > 5)
            {
                if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
                {
                    new NetSendStarGame();
                    GameProData.Inst().LockSwapMatchMode = true;
                }
                else
                {
                    new NetSendStarGame();
                    GameProData.Inst().LockSwapMatchMode = true;
                }
                ResetAutoStart();
                _canAutoStart = false;
            }
        }
    }

    void ResetAutoStart()
    {
        _canAutoStart = true;
        _autoStart = false;
        this._autoStartTiming = 0;
    }

    void Update()
    {
        // Runs the two timers only on frames whose count is a multiple of 20.
        if (Time.frameCount % _rate != 0)
            return;
        AutoReadyLogic();
        AutoStartLogic();
    }
}
