/*
 * Shows a panel of pooled buttons that tracks a given Transform every frame and hides itself once
 * that Transform is null or destroyed. UpdateData moves every shown button back into the pool. It
 * then reuses or instantiates one button per dictionary entry, stamps each with the current member
 * id and asks the grid to lay them out. OpenPanel sets the member id and the Transform to follow,
 * then restamps the shown buttons, so buttons built before or after opening carry the same id.
 */
using System.Collections.Generic;
using UnityEngine;

public class BtnSelectPanel : MonoBehaviour {

    public UIGrid Grid;
    /// <summary>
    /// Buttons currently placed under the grid; it is filled through Enqueue and emptied through
    /// Dequeue.
    /// </summary>
    private Queue<BtnItem> _curBtnList = new Queue<BtnItem>();
    /// <summary>
    /// Hidden buttons parked under Pool, reused before any new instance is created.
    /// </summary>
    private Queue<BtnItem> _poolList = new Queue<BtnItem>();
    public GameObject btnItemPref;
    public GameObject Pool;
    Transform _followTrans;
    /// <summary>
    /// Id passed to each button through ChangeId; stays 0 until OpenPanel is called.
    /// </summary>
    private int _curMemberId = 0;

    public GameObject Root;

    void Start()
    {
        // Clones copy the prefab's inactive state, and UpdateBtn activates each one only after it
        // is set up.
        this.btnItemPref.SetActive(false);
        this.Root.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (this._followTrans != null)
        {
            this.Root.transform.position = this._followTrans.transform.position;
        }
        else
        {
            // Also runs before the first OpenPanel, while _followTrans is still null, so the panel
            // stays hidden until opened.
            this.ClosePanel();
        }
    }

    void OnDestroy() {
    }

    public void UpdateData(Dictionary<string, Broadcast.Callback<int>> btnInfos)
    {
        // Clears every shown button first, so the panel ends with exactly one button per entry of
        // btnInfos, or none for an empty dictionary.
        while (this._curBtnList.Count > 0)
        {
            BtnItem temp = this.Dequeue();
            this._poolList.Enqueue(temp);

            temp.gameObject.SetActive(false);
            temp.transform.parent = this.Pool.transform;
        }

        foreach(KeyValuePair<string, Broadcast.Callback<int>> pair in btnInfos)
        {
            this.UpdateBtn(pair.Key, pair.Value);
        }

        // Lets the grid lay out the re-added buttons on its next update.
        this.Grid.repositionNow = true;
    }

    public void OpenPanel(Transform trans, int memberId)
    {
        this.Root.SetActive(true);
        this.Root.transform.position = trans.transform.position;
        this._curMemberId = memberId;

        this._followTrans = trans;

        // Without this, buttons created by an earlier UpdateData would keep the previous member
        // id.
        foreach(BtnItem item in this._curBtnList)
        {
            item.ChangeId(memberId);
        }
    }

    public void ClosePanel()
    {
        this.Root.SetActive(false);
    }

    private void UpdateBtn(string str, Broadcast.Callback<int> callback)
    {
        BtnItem item = null;
        if (this._poolList.Count > 0)
        {
            BtnItem btn = this._poolList.Dequeue();
            item = btn;
        }
        else
        {
            item = ((GameObject)GameObject.Instantiate(this.btnItemPref.gameObject)).GetComponent<BtnItem>();
        }
        item.UpdateData(str, callback);
        item.ChangeId(this._curMemberId);
        item.transform.parent = this.Grid.transform;
        this.Grid.AddChild(item.transform);

        // Setting transform.parent keeps world scale, so local scale is reset to 1 under the grid.
        item.transform.localScale = new Vector3(1f, 1f, 1f);

        this.Enqueue(item);

        item.gameObject.SetActive(true);
    }

    public void Enqueue(BtnItem item)
    {
        this._curBtnList.Enqueue(item);
    }

    public BtnItem Dequeue()
    {
        return this._curBtnList.Dequeue();
    }
}
