/*
 * Shows the selected player's card in the middle of the judge view. Init sets the parts that do
 * not change, such as portrait, rank, flag, team-coloured name and UAV. Update refreshes HP,
 * armour, kill and death counts and the death mark every frame while a player is set.
 */
using UnityEngine;
using Combat;
using Fighting;
using UIFight;

public class UIJudgeItemCenter : MonoBehaviour {
	private FightPlayerData player = null;
	public UISprite txuHeadIcon;
	public UISprite txuRank;
	public UISprite txuFlag;
	public UILabel txtName;
	public UISprite txuHP;
	public UILabel txtHP;
	public UISprite txuAC;
	public UILabel txtAC;
	public UILabel txtKillCount;
	public UILabel txtDieCount;
	public UISprite txuDie;
	public Transform uavRoot;
	private UIFight.Part.PartPlayerUavItem uav = new UIFight.Part.PartPlayerUavItem ();

	void Update()
	{
		if (player != null)
		{
			//hp
			ALG.SetNGUIProgressSlider(txuHP, player.curHp * 1f / player.maxHp);
			// HP is shown divided by 10 and rounded down, so 95 shows as 9.
			txtHP.text = Mathf.FloorToInt(player.curHp * 0.1f).ToString();
			//ac
			ALG.SetNGUIProgressSlider(txuAC, player.ac * 1.0f / 100);
			txtAC.text = player.ac.ToString();
			//kill count
			txtKillCount.text = player.killNum.ToString();
			//die count
			txtDieCount.text = player.deaths.ToString();
			//die
			if (player.isDead)
			{
				txuDie.alpha = 1f;
			}
			else
			{
				txuDie.alpha = 0f;
			}
		}
	}

    public void Init(FightPlayerData player)
    {
        this.player = player;
        // Passing null stops the per-frame refresh but leaves the last values on screen.
        if (player == null)
        {
            return;
        }
        UITools.SetHeadPortrait(txuHeadIcon, player.icon);
        // A rank of 0 or less is looked up as level 1.
        Levelup lvData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(player.rank>0 ? player.rank : 1);
        if (lvData != null)
        {
            UITools.SetHotSprite(txuRank, lvData.icon);
        }
        //playerName
        string txuStr = string.Empty;
        if (player.team == FightTeam.TeamA || player.team == FightTeam.TeamNone)
        {
            txuStr = string.Format("[56c1ff]{0}[-]", player.playerName);
        }
        else
        {
            txuStr = string.Format("[ff9292]{0}[-]", player.playerName);
        }
        txtName.text = txuStr;

        //country icon
        Country countryData = VirtualData.Inst.country.GetDataByID(player.countryflag);
        // The flag is hidden when the country ID has no record.
        if (countryData != null)
        {
            txuFlag.alpha = 1f;
            UITools.SetHotSprite(txuFlag, countryData.flge);
        }
        else
        {
            txuFlag.alpha = 0f;
        }
        UavController uavc = UavManager.Instance.Get(player.ownerID);
        // The UAV display is set only when that owner has a UAV controller.
        if (uavc != null)
		{
			uav.SetData(uavRoot, player.uavId,uavc.FightData.Level,1);
        }
    }
}
