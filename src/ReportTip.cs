/*
 * Persistent host for kick-vote popups: the first instance becomes the static Instance and
 * survives scene loads, and ShowKickPrefab spawns a KickPrefabManager under it.
 */
using UnityEngine;
using System;

public class ReportTip : MonoBehaviour
{
    [NonSerialized]
    private UIButton mAgree;
    private UIButton mUnagree;

    private UILabel mTimeLab;
    private UILabel mPlayerLab;
    private UILabel mTragetLab;
    private UILabel mLabel;

    float MaxTime;
    bool isRefresh;

    public GameObject KickPrefab;

    static ReportTip _instance;
    public static ReportTip Instance
    {
        get { return _instance; }
    }
    public virtual void Awake()
    {
        // Every instance is kept across loads, but only the first is stored in _instance; later
        // ones stay alive without being reachable through Instance.
        DontDestroyOnLoad(gameObject);
        if (_instance == null)
            _instance = this;
        else
        { }
    }

    private float time = 0;
    private string mTiemStr;
    private string mPlayerStr;
    private string mReasonStr;
    private string mTragetStr;

    private void Start()
    {
    }

    public void ShowKickPrefab(DataKick vData)
    {
        GameObject obj = Instantiate(KickPrefab) as GameObject;
        obj.transform.parent = transform;
        obj.transform.localScale = new Vector3(1, 1, 1);
        obj.SetActive(true);

        // Assigned right after instantiation; Unity runs the new component's Start later, before
        // its first Update, so Start sees this data.
        obj.GetComponent<KickPrefabManager>()._data = vData;
    }

    /// <summary>
    /// 外部调用
    /// </summary>
    public void Show(int Maxtime, string vPlayLab = "", string vReasonLab = "", string vTragetLab = "")
    {
    }

    private void Update()
    {
    }

    private void ButtonClick(GameObject button)
    {
    }
}
