/*
 * Runs the PVP record tab. Awake creates the row dictionary. Start builds one row per PVP mode,
 * keyed by mode id, and then fills the summary labels. While the panel is enabled, the
 * UpdatePlayerShowInfoData broadcast refreshes the summary. Rows get their data only when they are
 * built, and RefreshUI leaves them unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

using Broadcast;
public class SportArchivesPanel : PlayerInfoPanelBase {
    public UILabel KillLab;
    public UILabel KDLab;
    public UILabel WinFailLab;
    public UILabel WinsLab;
    public UILabel PointKillLab;
    public UILabel KnifeLab;
    public UILabel ThrowLab;

    public UIScrollView ItemScrollView;
    public UIGrid Grid;
    public GameObject ItemPrefab;

    Dictionary<int, SportArchivesItem> _itemList;
    List<Modes> _list;
    /// <summary>
    /// Start calls this after Awake has created the dictionary. A second call would add the same
    /// mode ids again, and Dictionary.Add throws on a duplicate key.
    /// </summary>
    public void Init()
    {
        ItemPrefab.SetActive(false);
        InitGirdList();
    }

    void Awake()
    {
        _itemList = new Dictionary<int, SportArchivesItem>();
    }
    void Start()
    {
        Init();
        RefreshUI();
    }

    void OnEnable()
    {
        BroadcastMsg.Instance.AddListener(WinPlayerInfoMsg.UpdatePlayerShowInfoData.ToString(), RefreshUI);
    }

    void OnDisable()
    {
        BroadcastMsg.Instance.ReleaseListener(WinPlayerInfoMsg.UpdatePlayerShowInfoData.ToString(), RefreshUI);
    }

    void RefreshUI()
    {
        // Without an all-mode summary the method returns and every label keeps its text.
        PlayerShowData pvpData = ProxyPlayerInfo.Instance.PvpModeAllScoreData();
        if (pvpData == null)
        {
            return;
        }
        KillLab.text = pvpData.KillCount + "/" + pvpData.DieCount;
        float killDeadScore = 0;
        killDeadScore = (float)pvpData.KillCount / (pvpData.DieCount < 1 ? 1 : pvpData.DieCount);
        KDLab.text = killDeadScore.ToString("F1");

        // Losses are total minus wins, so 30 matches with 18 wins shows "18/12" and a win rate of
        // 60.0%.
        int lostCount = pvpData.TotalCount - pvpData.WinCount;
        WinFailLab.text = pvpData.WinCount + "/" + lostCount;

        // lostCount plus WinCount equals TotalCount, so "0%" appears exactly when no match was
        // played.
        if ((lostCount + pvpData.WinCount) == 0)
        {
            WinsLab.text = "0%";
        }
        else
        {
            float _winsScore = 0f;
            if (pvpData.TotalCount != 0)
            {
                _winsScore = (float)pvpData.WinCount / pvpData.TotalCount * 100f;
            }
            WinsLab.text = _winsScore.ToString("F1") + "%";
        }
        PointKillLab.text = pvpData.HeadCount.ToString();
        KnifeLab.text = pvpData.KnifeCount.ToString();
        ThrowLab.text = pvpData.ThrowCount.ToString();

        PlayerShowData pveData = ProxyPlayerInfo.Instance.FindPlayerShowData(1);
        if (pveData != null)
        {

        }
    }

    void InitGirdList()
    {
        GameObject go;
        Modes mode = null;
        _list = XmlsManager.Inst.modes.pvpList;
        for (int i = 0; i < _list.Count; i++)
        {
            mode = _list[i];
            go = (GameObject)Instantiate(ItemPrefab);
            go.transform.parent = Grid.transform;
            go.transform.localScale = new Vector3(1f, 1f, 1f);
            Grid.AddChild(go.transform);
            Grid.enabled = true;
            PlayerShowData modeAllData = ProxyPlayerInfo.Instance.FindPlayerShowData(mode.id);
            SportArchivesItem SportArchivesItem = go.GetComponent<SportArchivesItem>();
            // The clone is activated before InitData so that InitData can still hide a row whose
            // mode text matches the literal checked in SportArchivesItem.
            SportArchivesItem.gameObject.SetActive(true);
            SportArchivesItem.InitData(mode.modeMsg, modeAllData);
            // Mode ids are the keys, so a repeated id in pvpList throws on Add.
            _itemList.Add(mode.id, SportArchivesItem);
        }
    }
}
