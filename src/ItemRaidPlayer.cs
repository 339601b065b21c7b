/*
 * Drives one row of a raid player list. Init binds the row to a FightPlayerData, styles it
 * differently for the local player and hooks the revive button once. Update then polls that player
 * every 60th frame and switches between two views: a dead view with the revive cost and a
 * countdown, and a live view with damage. OnBtn_Reborn records the chosen owner id on the shared
 * raid data manager and hides the row.
 */
using UnityEngine;

public class ItemRaidPlayer : MonoBehaviour
{
    private int rebornCoinCost = 1;
    private int diamondToReborn = 0;
    public UILabel txtIndex;
    public UILabel txtName;
    public UISlider barHP;
    public UILabel txtDmg;
    public UIButton btnReborn;
    public UISprite iconBtnReborn;
    public UILabel txtBtnReborn;
    public UILabel txtRebornTime;
    public Fighting.FightPlayerData player;
    public GameObject gobjFlagDead;
    public UISprite bg;
    public UIToggle toggle;
        
    /// <summary>
    /// Can be called again to rebind the row. The costs are kept for the dead-view refresh in
    /// Update.
    /// </summary>
    public void Init(Fighting.FightPlayerData player, int diamondToReborn, int rebornCoinCost)
    {
        this.diamondToReborn = diamondToReborn;
        this.rebornCoinCost = rebornCoinCost;

        this.player = player;
        txtName.text = player.playerName;
        
        if (player.IsSelf())
        {
            txtName.color = new Color(1, 1, 1, 1);
            txtIndex.color = new Color(1, 1, 1, 1);
            barHP.foregroundWidget.color = new Color(1, 0, 0, 1);
            bg.spriteName = "comm_1_board_white";
        }
        else
        {
            txtName.color = new Color(0.38f, 0.58f, 0.66f, 1);
            txtIndex.color = new Color(0.68f, 0.68f, 0.68f, 1);
            barHP.foregroundWidget.color = new Color(0.62f, 0.1f, 0.1f, 1);
            bg.spriteName = "comm_1_board_dark";
        }

        // Only the first Init adds the handler, so rebinding a reused row never stacks duplicate
        // revive callbacks.
        if (btnReborn.onClick.Count == 0)
        {
            btnReborn.onClick.Add(new EventDelegate(OnBtn_Reborn));
        }
    }

    void OnBtn_Reborn()
    {
        // The id is stored on the shared raid data manager before NetSendRaidRebron is created, so
        // it is already set when that object is built.
        GameProData.Inst().raidDataManager.raidOwnerIdToReborn = player.ownerID;
        new NetSendRaidRebron();
        gameObject.SetActive(false);
    }

    void Update()
    {
        // Refreshes at most once per 60 frames, and only when a player is bound.
        if (player != null && Time.frameCount % 60 == 0)
        {
            txtIndex.text = player.raidDamageRank.ToString();
            // This is float division, so a maxHp of zero gives Infinity or NaN rather than an
            // exception.
            barHP.value = (float)player.curHp / player.maxHp;
            if (player.isDead)
            {
                gobjFlagDead.SetActive(true);
                btnReborn.gameObject.SetActive(true);

                CsItemData itemPve = ServerItemData.Inst().GetPropItemData(8010324);
                int pveNum = itemPve != null ? itemPve.Num : 0;
                // If at least one of that item is owned, the row shows its icon and
                // rebornCoinCost. Otherwise it shows the diamond icon and diamondToReborn.
                if (pveNum > 0)
                {
                    UITools.SetHotSprite(iconBtnReborn, "icon_fhb_pve");
                    txtBtnReborn.text = "x" + rebornCoinCost;
                }
                else
                {
                    UITools.SetHotSprite(iconBtnReborn, "icon_5_icon_diamond_big");
                    txtBtnReborn.text = "x" + diamondToReborn;
                }

                GTool.MakeSpritePerfectByHeight(iconBtnReborn, 24);
                // Remaining seconds are the room setting minus the whole seconds since death. For
                // example, a setting of 10 with 3.7 s elapsed gives 10 - 3 = 7. Negative results
                // are clamped to 0 below.
                int timeReborn = PhotonTool.lastRoomData.raidRoomData.timeReborn - Mathf.FloorToInt(Time.time - player.dieTime);
                if (timeReborn < 0)
                {
                    timeReborn = 0;
                }
                txtRebornTime.text = timeReborn.ToString();

                // The button stays visible on the local player's own row but cannot be pressed
                // there.
                btnReborn.isEnabled = !player.IsSelf();
                txtDmg.gameObject.SetActive(false);
            }
            else
            {
                gobjFlagDead.SetActive(false);
                btnReborn.gameObject.SetActive(false);
                txtRebornTime.text = string.Empty;
                txtDmg.gameObject.SetActive(true);
            }
            txtDmg.text = (player.raidDamage / 10).ToString();
        }
    }
}
