/*
 * Shows one kick vote and sends this player's single answer. Init fills the labels, wires the two
 * buttons and starts the countdown from data.time; Update then counts it down each frame. Agree,
 * refuse and timeout all end in Vote, which sends the answer once with the requester's id, clears
 * the data so later clicks and frames do nothing, and hands the item's GameObject to the onClose
 * callback.
 */
using UnityEngine;

/// <summary>
/// One vote-kick notice: who asks to kick whom and why, with agree and refuse buttons. It votes
/// no when the time runs out.
/// </summary>
public class PartKickOutItem : MonoBehaviour
{
    public UILabel labPlayer;
    public UILabel labTarget;
    public UILabel labReason;
    public UILabel labTime;
    public GameObject btnAgree;
    public GameObject btnRefuse;

    private DataKick _data;
    private Callback<GameObject> _onClose;
    private float _time;

    public void Init(DataKick data, Callback<GameObject> onClose)
    {
        _data = data;
        _onClose = onClose;
        _time = data.time;
        if (labPlayer != null)
            labPlayer.text = data.sendPlayerName;
        if (labTarget != null)
            labTarget.text = data.kickPlayerName;
        if (labReason != null)
            labReason.text = data.errorId;
        if (btnAgree != null)
            UIEventListener.Get(btnAgree).onClick = OnAgree;
        if (btnRefuse != null)
            UIEventListener.Get(btnRefuse).onClick = OnRefuse;
        RefreshTime();
    }

    void Update()
    {
        if (_data == null)
            return;
        _time -= Time.deltaTime;
        if (_time <= 0f)
        {
            Vote(false);
            return;
        }
        RefreshTime();
    }

    private void RefreshTime()
    {
        if (labTime != null)
            labTime.text = ((int)Mathf.Max(0f, _time)).ToString();
    }

    private void OnAgree(GameObject go)
    {
        Vote(true);
    }

    private void OnRefuse(GameObject go)
    {
        Vote(false);
    }

    private void Vote(bool agree)
    {
        if (_data == null)
            return;
        new NetSendParticipateKickSomeone(_data.sendPlayerId, agree);
        // The data is cleared before onClose runs, so clicks or frames during the callback find no
        // data and send nothing a second time.
        _data = null;
        if (_onClose != null)
            _onClose(gameObject);
    }
}
