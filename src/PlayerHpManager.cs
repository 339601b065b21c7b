/*
 * Keeps a pool of PlayerHp entries under one UI object, reached through a static instance set in
 * Awake. Callers take an entry with GetPlayerHp, which reuses the first one not marked used or
 * clones the first entry in the list when all are taken, and entries call back into
 * UIScreenToWorld with the UI camera fetched in Start.
 */
using System;
using System.Collections.Generic;
using CSUI.Core;
using Fighting;
using UnityEngine;

public class PlayerHpManager : MonoBehaviour, IUIFightComponent, Interface.IUpdate
{
    private static PlayerHpManager mInst;

    [NonSerialized]
    public bool allHide = false;

    public Camera uicamera;

    public List<PlayerHp> hps = new List<PlayerHp>();

    public int ownerid;
    
    public static PlayerHpManager Inst
    {
        get
        {
            return mInst;
        }
    }

    private void Awake()
    {
        allHide = false;
        // Later instances replace the earlier one as the static instance.
        mInst = this;
        Debug.Log("[PlayerHpManager Awake]");
    }

    private void Start()
    {
        uicamera = CSUI.Core.UIManager.GetInstance().UICamera;
    }

    /// <summary>
    /// Marks the entry used before returning it, so the next call skips it.
    /// </summary>
    public PlayerHp GetPlayerHp()
    {
        for (int i = 0; i < hps.Count; i++)
        {
            if (!hps[i].used)
            {
                hps[i].used = true;
                return hps[i];
            }
        }
        PlayerHp playerHp = CreateHpElem();
        playerHp.used = true;
        return playerHp;
    }

    public PlayerHp GetPlayerHp(int ownerid)
    {
        FightPlayerData player = FightPlayerDataManager.Inst.GetPlayer(ownerid);
        // An unknown owner gets no entry and takes nothing from the pool.
        if (player == null)
        {
            return null;
        }
        EVRMode vrmode = player.vrmode;
        for (int i = 0; i < hps.Count; i++)
        {
            if (!hps[i].used)
            {
                hps[i].used = true;
                // The entry takes the player's VR mode, which decides whether its VR icon is
                // shown.
                hps[i].mode = vrmode;
                return hps[i];
            }
        }
        PlayerHp playerHp = CreateHpElem();
        playerHp.mode = vrmode;
        playerHp.used = true;
        return playerHp;
    }

    public void ShowSpecifiedHp(int ownerid)
    {
        this.ownerid = ownerid;
    }

    public Vector3 UIScreenToWorld(Vector3 screen)
    {
        return UIHandle.GetUIPositonByScreen(uicamera, screen);
    }

    /// <summary>
    /// Members of IUIFightComponent and IUpdate; the bodies here are empty.
    /// </summary>
    public void Init()
    {
    }

    public void Close()
    {
    }

    public void OnUpdate()
    {
    }

    /// <summary>
    /// Clones hps[0], so the list needs at least one entry set in the prefab.
    /// </summary>
    private PlayerHp CreateHpElem()
    {
        GameObject obj = UnityEngine.Object.Instantiate(hps[0].gameObject) as GameObject;
        obj.transform.parent = this.transform;
        ExpandTools.Reset(obj.transform);
        // The name uses the count before adding, e.g. with three entries the new one is "Hp3" at
        // index 3.
        obj.name = "Hp" + hps.Count;
        PlayerHp com = obj.GetComponent<PlayerHp>();
        hps.Add(com);
        return com;
    }

    /// <summary>
    /// Instantiates the HUD prefab from Resources under root and resets its transform.
    /// </summary>
    public static GameObject Load(GameObject root)
    {
        GameObject original = Resources.Load("Hud/UIFightComponent/UIFightPlayerManager", typeof(GameObject)) as GameObject;
        original = UnityEngine.Object.Instantiate(original) as GameObject;
        original.transform.parent = root.transform;
        ExpandTools.Reset(original.transform);
        return original;
    }
}
