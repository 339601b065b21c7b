using System.Collections ;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One damage event or accumulated tally, keyed by ownerID; instances are pooled through New and
/// Release.
/// </summary>
public class PlayerDMG
{
    private int _dmg;

    public int ownerID;
    /// <summary>
    /// The team.
    /// </summary>
    public FightTeam team;
    /// <summary>
    /// The player rank.
    /// </summary>
    public int rank;
    /// <summary>
    /// The name.
    /// </summary>
    public string name;
    /// <summary>
    /// The wpon ID.
    /// </summary>
    public int wponID;
    public int uavWponID;
    /// <summary>
    /// The firstblood.
    /// </summary>
    public bool firstblood;
    /// <summary>
    /// Projectile hit body part
    /// </summary>
    public bool ishead;
    /// <summary>
    /// The is penetration.
    /// </summary>
    public bool isPenetration;
	/// <summary>
	/// The revenge.
	/// </summary>
	public bool revenge;
    /// <summary>
    /// The isdead.
    /// </summary>
    public bool isdead;
    /// <summary>
    /// The total dmg.
    /// </summary>
    public int totalDmg;
    /// <summary>
    /// The dead number.
    /// </summary>
    public byte deadNum;
    
	/// <summary>
	/// The country flag.
	/// </summary>
	public int CountryFlagId;

    /// <summary>
    /// 死亡原因
    /// </summary>
    public DeadType deadType = DeadType.None;

    public PlayerDMG()
    {

    }
    /// <summary>
    /// Initializes a new instance of the <see cref="PlayerDMG"/> class.
    /// </summary>
    /// <param name="other">Other.</param>
    public PlayerDMG(PlayerDMG other)
    {
        this.ownerID = other.ownerID;
        this.team  = other.team;
        this.name = other.name;
        this.totalDmg = other.totalDmg;
        this.deadNum = other.deadNum;
        this.rank = Fighting.FightPlayerDataManager.Inst.GetRankByOwner(this.ownerID);
        this.CountryFlagId = other.CountryFlagId;
    }

    /// <summary>
    /// Gets or sets the dmg.
    /// </summary>
    /// <value>The dmg.</value>
    public int dmg
    {
        get
        {
            return this._dmg;
        }
        set
        {
            this._dmg = value; 
        }
    }
    
    /// <summary>
    /// Copy this instance.
    /// </summary>
    public object Copy()
    {
        PlayerDMG player =  new PlayerDMG();
        this.CopyTo(player);
        return player;
    }

    /// <summary>
    /// Copies the event fields including dmg, but ishead, revenge, isPenetration and uavWponID are
    /// not carried over.
    /// </summary>
    public void CopyTo(PlayerDMG to)
    {
        to.ownerID  = this.ownerID;
        to.team     = this.team;
        to.name     = this.name;
        to.wponID   = this.wponID;
        to.firstblood = this.firstblood;
        to.dmg      = dmg;
        to.totalDmg = this.totalDmg ;
        to.deadNum  = this.deadNum ;
        to.isdead   = this.isdead;
        to.rank = this.rank;
		to.CountryFlagId = this.CountryFlagId;
        to.deadType = this.deadType;
    }

    /// <summary>
    /// Identity only: damage totals and flags are not touched, so a fresh tally can start from zero
    /// and be summed with the + operator.
    /// </summary>
    public void CopyFrom(PlayerDMG to)
    {
        this.ownerID = to.ownerID;
        this.team = to.team;
        this.name = to.name;
        this.wponID = to.wponID;
		this.CountryFlagId = to.CountryFlagId;
        this.rank = Fighting.FightPlayerDataManager.Inst.GetRankByOwner(this.ownerID);
        this.deadType = to.deadType;
    }

    /// <summary>
    /// Clear sets deadType to Normal, not the field's initial None, so pooled instances differ from
    /// fresh ones; name, ownerID and totalDmg survive.
    /// </summary>
    public void Clear()
    {
        wponID = 0;
        team = FightTeam.None;

        ishead = false;
        firstblood = false;
		revenge = false;
        isdead = false;
        deadNum = 0;
        _dmg = 0;
        rank = 0;
		CountryFlagId = 0;
        deadType = DeadType.Normal;
    }

    public override string ToString()
    {
        return string.Format("[PlayerDMG ownerID={0},name={1},team={2},dmg={3},ishead={4},firstblood={5},wponId = {6}]",
                             ownerID, name, team, dmg, ishead, firstblood, wponID);
    }

    private static Queue<PlayerDMG> pool = new Queue<PlayerDMG>();

    /// <summary>
    /// Pooled instances are cleared before reuse; an empty pool allocates a new one.
    /// </summary>
    public static PlayerDMG New()
    {
        if (pool.Count > 0)
        {
            PlayerDMG d = pool.Dequeue();
            d.Clear();
            return d;
        }
        return new PlayerDMG();
    }

    /// <summary>
    /// The pool keeps at most 10 entries; extras are dropped for the garbage collector.
    /// </summary>
    public static void Release(PlayerDMG dmg)
    {
        if (pool.Count < 10)
            pool.Enqueue(dmg);
    }

    public static void Release()
    {
        pool.Clear();
    }

    /// <summary>
    /// Mutates and returns a rather than building a new object; dmg accumulates into both dmg and
    /// totalDmg while identity and ishead take b's values.
    /// </summary>
    public static PlayerDMG operator +(PlayerDMG a, PlayerDMG b)
    {
        a.ownerID = b.ownerID;
        a.name = b.name;
        a.team = b.team;
        a.dmg += b.dmg;
        a.totalDmg += b.dmg;
        a.ishead = b.ishead;
        return a;
    }

}
