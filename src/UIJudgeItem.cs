/*
 * Draws one player's row on the judge scoreboard: name and index in team colour, HP and armour
 * bars, a death mark and a C4 icon in blast mode. It also turns touch into a tap or a long press.
 * OnPress and OnPressUp come from input, and Update times the hold between them. A release within
 * clickTime counts as a tap and selects the player for viewing. A hold that reaches
 * longPressedTime starts the long-press callback once and ends it on release. All of this stops
 * once Clear removes the player.
 */
using UnityEngine;
using UIFight.Part;
using Combat;
using Combat.Controller;
using Fighting;
using Broadcast;
using UIFight;

public class UIJudgeItem : HudItem
{
    public enum ELeftRight
    {
        Left,
        Right
    }

	public int ownerID;
    public UISprite txuHP;
    public UILabel txtName;
    public UILabel txtIndex;
    public UILabel txtHP;
    public UISprite txuAC;
    public UILabel txtAC;
    public GameObject root;
    public UISprite txuDie;
    public UISprite txuC4;

    

    //long press relative
    private float longPressedTime = 0.5f; //长按判定时间
    private float clickTime = 0.2f; //点击判定时间
    private Callback<UIJudgeItem> _onclick;
    private Callback<UIJudgeItem, bool> _OnLongPressed;
	public FightPlayerData player;
    private float pressedTime;
    private bool pressed;
    private bool longPresseding;


    public UIJudgeItem.ELeftRight leftOrRight;

    /// <summary>
    /// The root is shown and both callbacks are stored on every call, so the row can be reused for
    /// another player.
    /// </summary>
    public void SetData(FightPlayerData player, Callback<UIJudgeItem> onclick, Callback<UIJudgeItem, bool> onlongPressed)
    {
        root.SetActive(true);
        _onclick = onclick;
        _OnLongPressed = onlongPressed;
        ownerID = player.ownerID;
		this.player = player;
        txtName.text = GetColorName(player);
        string txuStr = string.Empty;
        // TeamA and TeamNone get a blue NGUI colour tag, and every other team gets a red one.
        if (player.team == FightTeam.TeamA || player.team == FightTeam.TeamNone)
        {
            txuStr = string.Format("[56c1ff]{0}[-]", player.index);
        }
        else
        {
            txuStr = string.Format("[ff9292]{0}[-]", player.index);
        }
        txtIndex.text = txuStr;
        //hp
        ALG.SetNGUIProgressSlider(txuHP, player.curHp * 1f / player.maxHp);
		// HP is shown divided by 10 and rounded up, so 95 shows as 10.
		txtHP.text = Mathf.CeilToInt(player.curHp * 0.1f).ToString();
        //ac
        ALG.SetNGUIProgressSlider(txuAC, player.ac * 1.0f / 100);
        txtAC.text = player.ac.ToString();
        //die
        if (player.isDead)
        {
            txuDie.alpha = 1f;
        }
        else
        {
            txuDie.alpha = 0f;
        }
        // The C4 icon shows only in blast mode and only for the player holding the bomb.
        if (PhotonTool.lastRoomData.IsInBlastMode())
        {
            if (player.ownerID == PhotonTool.round.c4Owner)
            {
                txuC4.alpha = 1f;
            }
            else
            {
                txuC4.alpha = 0f;
            }
        }
        else
        {
            txuC4.alpha = 0f;
        }
    }

    private string GetColorName(FightPlayerData player)
    {
        string txuStr = string.Empty;
        if (player.team == FightTeam.TeamA || player.team == FightTeam.TeamNone)
        {
            txuStr = string.Format("[56c1ff]{0}[-]", player.playerName);
        }
        else
        {
            txuStr = string.Format("[ff9292]{0}[-]", player.playerName);
        }
        return txuStr;
    }

    public override void Clear()
    {
		player = null;
        root.SetActive(false);
    }

    public void OnSelected()
    {
		if (player != null)
		{
            // A dead player cannot be watched in first person, so the camera goes to third person
            // and the view button is set to First.
            if (player.isDead)
            {
                CombatViewerManager.Instance.SetJudgeTargetViewMode(Combat.Enum.ViewerType.Third);
                PhotonTool.pvp.judge.RefreshChangeViewBtn(Combat.Enum.ViewerType.First);
            }
			// The final -1f is passed along with the view type and owner ID.
			EventNotify.Broadcastmsg(EventNotifyID.CombatJudgeTargetViewer, CombatViewerManager.Instance.ViewType, ownerID, -1f);
            if (_onclick != null)
            {
                _onclick.Invoke(this);
            }
		}
    }

    public void OnPress()
    {
        this.pressed = true;
    }

    public void OnPressUp()
    {
        pressed = false;
        if (longPresseding)
        {
            longPresseding = false;
            this.OnLongPressUp();
        }
        else
        {
            // A tap needs a hold time above 0 and at most clickTime. A release between 0.2 s and
            // 0.5 s does nothing.
            if (pressedTime > 0 && pressedTime <= clickTime)
            {
                OnSelected();
            }
        }
        // Hold time is cleared on every release, so each press is timed from zero.
        pressedTime = 0;
    }

    public void Update()
    {
        if (this.player != null)
        {
            // Hold time only builds while a player is set, so a cleared row ignores presses.
            if (pressed)
            {
                pressedTime += Time.deltaTime;
                // The long press fires once per hold, and longPresseding blocks it from firing
                // again until release.
                if (pressedTime >= longPressedTime && !longPresseding)
                {
                    OnLongPress();
                    longPresseding = true;
                }
            }
        }
    }

    private void OnLongPress()
    {
        if (this.player != null && _OnLongPressed != null)
        {
            _OnLongPressed.Invoke(this, true);
        }
    }

    private void OnLongPressUp()
    {
        if (this.player != null && _OnLongPressed != null)
        {
            _OnLongPressed.Invoke(this, false);
        }
    }

    public void SimClick()
    {
        OnSelected();
    }
}
