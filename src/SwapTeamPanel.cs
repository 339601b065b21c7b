/*
 * Lists team members as selectable buttons and asks for confirmation before a captain swap.
 * OpenPanel rebuilds the list from the cached member data. Buttons are recycled through two
 * queues: the shown ones in _curItems and the spare ones in _poolItems, parked under ItemPoolRoot.
 * Selecting a button stores its id in _id, and Swap raises a dialog whose callback sends the swap
 * request.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class SwapTeamPanel : MonoBehaviour
{
    public GameObject BtnPref;
    public UIScrollView ScrollView;
    public UIGrid Grid;
    public GameObject ItemPoolRoot;

    /// <summary>
    /// Id of the last selected member; it stays 0 until a button is selected.
    /// </summary>
    private int _id;
    private Queue<BtnItem> _curItems = new Queue<BtnItem>();
    private Queue<BtnItem> _poolItems = new Queue<BtnItem>();

    void Start()
    {
        BtnPref.SetActive(false);
    }

    public void OpenPanel()
    {
        // With no cached member data the panel opens showing whatever buttons it last built.
        if (ProxyGuild.Instance.MyTeamMemberDatas != null)
        {
            UpdateData(ProxyGuild.Instance.MyTeamMemberDatas);
        }
        gameObject.SetActive(true);
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    private void UpdateData(List<MsgTeamMemberData> datas)
    {
        Dictionary<int, string> newdatas = new Dictionary<int, string>();
        //若！=800 则为成员
        foreach (MsgTeamMemberData data in datas)
        {
            if (data.JobId == 800)
            {
                // Dictionary.Add throws on a repeated key, so this relies on user ids being
                // unique.
                newdatas.Add(data.UserId, data.NickName);       //userId唯一
            }
        }

        // All shown buttons go back to the pool before the rebuild, so each refresh starts from an
        // empty grid and reuses the old objects.
        while (_curItems.Count > 0)
        {
            BtnItem item = _curItems.Dequeue();
            _poolItems.Enqueue(item);
            item.transform.parent = ItemPoolRoot.transform;
            item.gameObject.SetActive(false);
        }

        // Buttons appear in the dictionary's enumeration order; repositionNow then lays them out
        // on the grid's next update.
        foreach (KeyValuePair<int, string> kvp in newdatas)
        {
            CreateItem(kvp);
        }
        Grid.repositionNow = true;
    }

    private void CreateItem(KeyValuePair<int, string> pair)
    {
        BtnItem item = null;
        // Pooled buttons are reused first; the template is cloned only when the pool is empty.
        if (_poolItems.Count > 0)
        {
            item = _poolItems.Dequeue();
        }
        else
        {
            item = GameObject.Instantiate(BtnPref.gameObject).GetComponent<BtnItem>();
        }
        item.UpdateData(pair.Value, Select);
        item.ChangeId(pair.Key);
        Grid.AddChild(item.transform);
        // Reset after AddChild reparents the button, since reparenting can change its scale.
        item.transform.localScale = new Vector3(1, 1, 1);
        item.gameObject.SetActive(true);
        _curItems.Enqueue(item);
    }

    private void Select(int id)
    {
        _id = id;
        // Exactly the button whose Id matches is highlighted and every other one is cleared, so
        // one selection shows at a time.
        foreach (BtnItem item in _curItems)
        {
            if (item.Id == _id)
            {
                item.SetSelectBtnDisplay(true);
            }
            else
            {
                item.SetSelectBtnDisplay(false);
            }
        }
    }

    public void Swap()
    {
        string msg = LanguageManager.GetText(LanguageKey.WINGUILD_TEAMMANAGEPANEL_TIPS7);
        // The dialog carries the selected id alongside the text; SwapCallback is given a parameter
        // and casts it to int.
        TipExpand.AddTipMsg(this, TipType.DialogBox, new object[] { msg, _id }, SwapCallback);

        ClosePanel();
    }

    private void SwapCallback(object param)
    {
        int newId = (int)param;
        new NetSendTeamSwapCaptain(new ReqTeamSwapCaptain() { MemberId = newId });

        ClosePanel();
    }
}
