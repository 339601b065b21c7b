/*
 * Supply point that reacts when the local player's TeamA character enters or leaves its trigger
 * collider. Start picks a fixed prop for InitRandom, subscribes to the supply click for
 * BulletSupply and attaches an effect prefab chosen by game mode. On entry, BulletSupply shows a
 * bullet button in the UI and refills ammo on the click callback. RandomSupply, while activated,
 * hides itself, refills the main and secondary clips and reports its box number to the server.
 */
using UnityEngine;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Fighting;
using System.Xml.Serialization;
using Combat.Data;
using FightRunData = Combat.Data.FightRunData;
using Combat;

public class SupplyPoint : MonoBehaviour 
{
	public enum TriggerType
	{
		Random,
		InitRandom,//随机――固定
		BulletSupply,//子弹补给
		RandomSupply
	}
	

	public TriggerType triggerType = TriggerType.RandomSupply;

	public int[] propID;

	private int fixedProp;

	private UnityEngine.Collider _curCollider;

    /// <summary>
    /// Set only through SetShow; a RandomSupply box gives supplies only while this is true.
    /// </summary>
    private bool isActivate;//补给箱是否被激活

	void Start()
	{
		if (triggerType == TriggerType.InitRandom)
		{
			fixedProp = RandomProp();
		}
		else if (triggerType == TriggerType.BulletSupply)
		{
			GameProData.Inst().onClickSupply += OnClickSupply;
		}
		string sn = "danyaobuji_lv";
		// The Vinf mode uses a different effect prefab.
		if(PhotonTool.lastRoomData.gameMode == "Vinf"){
			sn = "danyaobuji_box";
		}
		GameObject prefabsBullet = Resources.Load("Prefabs/effect/" + sn) as GameObject;
		prefabsBullet = Instantiate(prefabsBullet) as GameObject;
		// Parented at zero local position so the effect sits on this point.
		prefabsBullet.transform.parent = this.transform;
		prefabsBullet.transform.localPosition = Vector3.zero;
	}

	void OnDestroy()
	{
		if (triggerType == TriggerType.BulletSupply)
		{
			GameProData.Inst().onClickSupply -= OnClickSupply;
		}
	}

	void OnTriggerEnter(Collider other)
	{
		BasicController curCtrl = BasicController.Get(other.transform);
		if (curCtrl == null)
			return;
		FightPlayerData pdata = CombatTool.playerCache.GetPlayer(curCtrl.ID);
		// Only TeamA characters go on to the ownership check.
		if (pdata.team == FightTeam.TeamA)
			CheckIsMineBySave(other, true);
	}

	void OnTriggerExit(Collider other)
	{
		BasicController curCtrl = BasicController.Get(other.transform);
		if (curCtrl == null)
			return;
		FightPlayerData pdata = CombatTool.playerCache.GetPlayer(curCtrl.ID);
		if (pdata.team == FightTeam.TeamA)
			CheckIsMineBySave(other, false);
	}

	void CheckIsMineBySave(Collider other, bool isSave)
	{
		BasicController bc = other.GetComponent<BasicController>();
		if (bc == null)
			return;

		// In Vinf mode, MonKiller players are excluded from supplies.
		if(PhotonTool.lastRoomData.gameMode == "Vinf"){
			FightController fc = bc as FightController;
			if(fc != null && fc.player.InfType == EInfType.MonKiller){
				return;
			}
		}

		// Only the local player's own character changes state: the collider is kept on entry and
		// cleared on exit.
		if (bc.ID == PhotonNetwork.player.ID)
		{
			_curCollider = isSave ? other : null;
			SwitchTrigger(isSave);
		}
	}

	int RandomProp()
	{
		// Integer Range excludes the upper bound, so every index in propID can be chosen; an empty
		// array throws here.
		return propID[UnityEngine.Random.Range(0, propID.Length)];
	}

	void SwitchTrigger(bool isEnter)
	{
		switch (triggerType)
		{
			case TriggerType.InitRandom:
				FixedTrigger(isEnter);
				break;
			case TriggerType.BulletSupply:
				BulletSupplyTigger(isEnter);
				break;
			case TriggerType.RandomSupply:
				RandomBulletSupplyTrigger(isEnter);
				break;
			default:
			break;
		}
	}

	void FixedTrigger(bool isEnter)
	{
	}

	void BulletSupplyTigger(bool isEnter)
	{
        if (isEnter)
        {
			NewRoom.RoomManager.Inst.uiManager.isShowFixingBombButton = GameFightUiEmnu.FixingBombButtonStat.BULLET;
        }
        else
        {
			NewRoom.RoomManager.Inst.uiManager.isShowFixingBombButton = GameFightUiEmnu.FixingBombButtonStat.NONE;
        }
	}
    void RandomBulletSupplyTrigger(bool isEnter)
    {
        if (isEnter&&isActivate)
        {
            isActivate = false;
            string sn = this.gameObject.name;
            // The box number is the text after the first underscore of the object name, e.g.
            // Supply_3 sends 3. With no underscore, IndexOf gives -1 and the whole name is used,
            // and int.Parse throws if the text is not a number.
            sn = sn.Substring(sn.IndexOf("_") + 1);
            // Deactivated before granting, so the box cannot pay out again until SetShow(true) is
            // called.
            SetShow(false);
            BulletSupply();
            PhotonEventCall.SendToServer((byte)AC2ASAPI.PLAYER_GET_RANDOM_SUPPLY, new object[] { int.Parse(sn) });
        }
    }

	void OnClickSupply(bool isoff, int playerId)
	{
		// Clicks are ignored unless the local player is standing in the point.
		if (_curCollider == null)
			return;
		if (isoff && triggerType == TriggerType.BulletSupply 
		    && GameProData.Inst().player.me.playerID == playerId)
		{
			BulletSupplyCB();
		}
		// Fire and move are set to isoff while the player is inside, whichever player clicked.
		BattleFightManager.Inst.isCanFire = isoff;
		BattleFightManager.Inst.isCanMove = isoff;
	}

	void HandleSupply()
	{
		switch (triggerType)
		{
			case TriggerType.BulletSupply:
				BulletSupplyCB();
				break;
		}
	}

	void BulletSupplyCB()
	{
		BattleFightManager.Inst.isCanFire = true;
		BattleFightManager.Inst.isCanMove = true;
		BulletSupply();
	}

	//补给
	void BulletSupply()
	{
		// Vinf mode gives no ammo refill.
		if(PhotonTool.lastRoomData.gameMode == "Vinf"){
			return;
		}
		PlayerWponCache weaponCache = CombatTool.firstCache;
		if (weaponCache != null)
		{
			// The main and secondary weapons in hand each get their clip reset, and the UI is then
			// notified.
			FightRunData mainWpon = weaponCache.GetWeaponAtHand(weaponCache.GetWponByWponSoft(Combat.Enum.WponSoft.Main));
			if (mainWpon != null)
				mainWpon.ResetClip();
			mainWpon = weaponCache.GetWeaponAtHand(weaponCache.GetWponByWponSoft(Combat.Enum.WponSoft.Secondary));
			if (mainWpon != null)
				mainWpon.ResetClip();
			EventNotify.Broadcastmsg((ushort)UIEvent.UIEventArgs.UIArgs.UISendBattleMessage);
		}
	}
    //随机物资箱的启动
    public void SetShow(bool isShow)
    {
        if (isShow)
        {
            isActivate = true;
            gameObject.SetActive(true);
        }
        else
        {
             isActivate = false;
            gameObject.SetActive(false);
        }
    }
}
