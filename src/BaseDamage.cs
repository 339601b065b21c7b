/*
 * Base hit handling for a networked fighter. Update finds the owner id from the photon view if it
 * is still unset, and keeps an hp observer only for fighters not owned by the local player. The
 * grenade and bullet methods skip spawn-locked targets and have FightPlayerDataManager compute the
 * damage. They then fill in the weapon, attacker and target ids and send the result through the
 * controller's RPC.
 */
using UnityEngine;

public class BaseDamage : Photon.MonoBehaviour ,Interface.IDamage
{
    private Fighting.FightController _ctl;
    /// <summary>
    /// The FightController on the same GameObject is looked up once on first use and then reused.
    /// </summary>
    public Fighting.FightController ctl
    {
        get
        {
            if (_ctl == null)
            {
                _ctl = this.GetComponent<Fighting.FightController>();
            }
            return _ctl;
        }
    }

    /// <summary>
    /// 玩家ID,BOT可重写此属性
    /// </summary>
    public virtual int Ownerid
    {
        get
        {
            return mOwnerid;
        }
        set
        {
            mOwnerid = value;
        }
    }

    private Fighting.PlayerHpObserver hpobserver;

    /// <summary>
    /// -1 means the owner is not known yet; Update replaces it with the photon view's ownerId.
    /// </summary>
    private int mOwnerid = -1;

    protected virtual void Update()
    {
        if (Ownerid == -1 &&photonView != null)
        {
            Ownerid = photonView.ownerId;
        }

        // The local player's own object gets no observer, so no hit hp is shown over it.
        if (Ownerid != PhotonNetwork.player.ID)
        {
            if (hpobserver == null && Ownerid != -1)
            {
                hpobserver = new Fighting.PlayerHpObserver(Ownerid);
            }
            if (hpobserver != null)
            {
                hpobserver.OnUpdate(Ownerid,transform);
            }
        }
    }

    /// <summary>
    /// Clears the observer when the object is destroyed, so it does not keep working on a removed
    /// fighter.
    /// </summary>
    protected virtual void OnDestroy()
    {
        if (hpobserver != null)
        {
            hpobserver.Clear();
            hpobserver = null;
        }
    }

    /// <summary>
    /// Empty here; a subclass must override it for PvE damage to take effect.
    /// </summary>
    public virtual void DoDamagePve(int damage, int monstId, int actionPlayerID, int weaponBaseID, int monstConfigID)
    {
    }

    public virtual void CalDamageGrenade(int damage, int weaponBaseID, int range, float distance)
    {
        bool isLocking = Fighting.FightPlayerDataManager.Inst.GetSpawnedLocking(ctl.photonView.owner.ID);
        if (isLocking)
        {
            return;
        }


        object[] result = Fighting.FightPlayerDataManager.Inst.DoDamageGrenade(ctl.photonView.ownerId, damage, range, distance, weaponBaseID);
        if (result == null)
        {
            return;
        }

        // Slots 5 to 7 of the result are overwritten with the weapon id, the local player's id as
        // attacker and the target owner id, so the returned array must hold at least eight
        // entries.
        result[5] = weaponBaseID;
        result[6] = PhotonNetwork.player.ID;
        result[7] = ctl.photonView.ownerId;

        ctl.rpc.RPC_DoDamage(result);
    }

    public virtual void CalDamageBullet(int bodyCoefficient, bool isHeader, int baseHurt, int rangeCoefficient, int distance, int weaponBaseID, Vector3 point)
    {
        bool isLocking = Fighting.FightPlayerDataManager.Inst.GetSpawnedLocking(ctl.photonView.owner.ID);
        if (isLocking)
        {
            return;
        }

        object[] result = Fighting.FightPlayerDataManager.Inst.DoDamageBullet(ctl.photonView.ownerId, bodyCoefficient, isHeader, baseHurt, rangeCoefficient, distance, weaponBaseID);
        
        if (result == null)
        {
            return;
        }

        result[5] = weaponBaseID;
        result[6] = PhotonNetwork.player.ID;
        result[7] = ctl.photonView.ownerId;
        // Bullet hits show hit feedback locally before the RPC goes out; the grenade path above
        // does not.
        this.BeHit(-1);
        ctl.rpc.RPC_DoDamage(result);

    }

    /// <summary>
    /// Does nothing until Update has created the observer, that is for the local player's own
    /// object or while the owner id is still -1.
    /// </summary>
    public virtual void BeHit(int checkHp)
    {
        if (hpobserver != null)
        {
            hpobserver.ShowHitHp(checkHp);
        }
    }
}
