/*
 * Shows the kill feed. Start subscribes to DataFightingAchieveManager's kill event, and the
 * handler colors the names, resolves the weapon sprite and queues a WhoKillWhoData. Update drains
 * that queue by creating one row per entry under Grid, and it keeps the panel at (w/2, h/2 - 110),
 * using the root UIPanel size read once in Start. Rows are stacked 40 units apart with the oldest
 * at the top, and at most five exist at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class WhoKillWhoPanelManager : BaseWin
{
    public GameObject whoKillWhoItemPrefab;

    private Transform grid;

    List<Transform> tList = new List<Transform>();

    private bool isRefresh = false;

    private string _vKillerName;
    private string _vBeKilledName;
    private bool _vIsRifleman;
    private string _vWeaponXmlName;

    /// <summary>
    /// Row count above which the oldest row is destroyed before a new one is added.
    /// </summary>
    int MaxCount = 4;
    int defultHeight = 40;

    List<WhoKillWhoData> datList = new List<WhoKillWhoData>();

    private float w=0;
    private float h=0;

	// Use this for initialization
	void Start () 
    {
        w = transform.root.GetComponent<UIPanel>().width;
        h = transform.root.GetComponent<UIPanel>().height;
        m_selfTransform = transform;
        grid = getGameObjForEvent(gameObject.transform, "Grid").transform;
        DataFightingAchieveManager.Inst()._onWhoKillWhoDataChange += onWhoKillWhoDataChange;
	}

    void Update()
    {
        if (isRefresh)
        {
            int k = datList.Count;
            // Walks the queue from the end, so entries that arrive in the same frame get their
            // rows in reverse order.
            while (--k > -1)
            {
               AddNewMessageForWhoKillWho(datList[k]._vKillerName,datList[k]._vWeaponXmlName,datList[k]._vIsRifleman,datList[k]._vBeKilledName);
               datList.RemoveAt(k);
            }
            isRefresh = false;
        }
        transform.localPosition = new Vector3(w/2f,h/2f-110f);
    }

    void OnDestroy()
    {
        DataFightingAchieveManager.Inst()._onWhoKillWhoDataChange -= onWhoKillWhoDataChange;
    }

    void onWhoKillWhoDataChange(string vKillerName, string vBeKilledName, bool vIsRifleman, int vWeaponXmlId, string vKillerCorlor, string vBeKillerCorlor)
    {
        // Each color prefix is closed with NGUI's [-] tag.
        _vKillerName = vKillerCorlor + vKillerName + "[-]";
        _vBeKilledName = vBeKillerCorlor + vBeKilledName + "[-]";
        _vIsRifleman = vIsRifleman;
        DataItemBase GunData = XmlsManager.Inst.GetSomeOneInAllWeaponsById(vWeaponXmlId);
        // Kills with an unknown weapon id are dropped unless the id is a monster server id, which
        // uses the zhuaji sprite name.
        if (GunData == null && !Fighting.FightWeaponManager.IsMonServerId(vWeaponXmlId))
        {
            return;
        }
        if (GunData != null)
        {
            _vWeaponXmlName = GunData.imageURL;
        }
        else
        {
            _vWeaponXmlName = "zhuaji";
        }
        WhoKillWhoData w = new WhoKillWhoData();
        w._vBeKilledName = _vBeKilledName;
        w._vIsRifleman = _vIsRifleman;
        w._vKillerName = _vKillerName;
        w._vWeaponXmlName = _vWeaponXmlName;
        datList.Add(w);
        isRefresh = true;
    }


    public void AddNewMessageForWhoKillWho(string killerName, string weaponsName, bool isRifleman, string beKillerName)
    {
        // With five rows present, the oldest goes first, so no more than five rows exist.
        if (tList.Count > MaxCount)
        {
            Object.Destroy(tList[0].gameObject);
            tList.RemoveAt(0);
        }
        GameObject obj = (GameObject)Instantiate(whoKillWhoItemPrefab);
        obj.transform.parent = grid;
        obj.transform.localPosition = new Vector3(0,0,0);
        obj.transform.localScale = new Vector3(1,1,1);
        tList.Add(obj.transform);

        WhoKillWhoItemManager w = obj.GetComponent<WhoKillWhoItemManager>();
        if (w)
        {
            w.killerName = killerName;
            w.weaponsName = weaponsName;
            w.isRifleman = isRifleman;
            w.beKillerName = beKillerName;
            w.DeltaTimeOut += ItemDeltaTimeOut;
        }
        // Restacks every row at y = 3 - 40k, so rows 0 to 4 sit at 3, -37, -77, -117 and -157.
        int k = tList.Count;
        while (--k > -1)
        {
            tList[k].localPosition = new Vector3(0, 3 - defultHeight * k, 0);
        }
    }

    void ItemDeltaTimeOut()
    {
        // Whichever row timed out, the oldest row is the one removed; its handler is detached
        // first and the remaining rows are restacked.
        if (tList.Count >= 0)
        {
            tList[0].GetComponent<WhoKillWhoItemManager>().DeltaTimeOut -= ItemDeltaTimeOut;
            Object.Destroy(tList[0].gameObject);
            tList.RemoveAt(0);
        }
        int k = tList.Count;
        while (--k > -1)
        {
            tList[k].localPosition = new Vector3(0, 3 - defultHeight * k, 0);
        }
    }
}
