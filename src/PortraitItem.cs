using UnityEngine;

/// <summary>
/// One cell of the portrait picker. It shows a portrait, a lock while the player does not own it
/// and a mark on the one in use; the owned one's server record gives ServerId and SurplusTime.
/// A click reports the cell to the change callback. A cell set with no data is an empty padding
/// cell.
/// </summary>
public class PortraitItem : MonoBehaviour
{
    public UISprite portraitSp;
    public GameObject lockObj;
    public GameObject useMark;

    private Headportrait _data;
    private Callback<PortraitItem> _onChange;
    private bool _isLocking = true;
    private int _serverId = 0;
    private int _surplusTime = 0;

    public Headportrait Data
    {
        get { return _data; }
    }

    public bool IsLocking
    {
        get { return _isLocking; }
    }

    /// <summary>
    /// Server id of the owned portrait; 0 while locked.
    /// </summary>
    public int ServerId
    {
        get { return _serverId; }
    }

    /// <summary>
    /// Time left on the owned portrait; -1 is permanent.
    /// </summary>
    public int SurplusTime
    {
        get { return _surplusTime; }
    }

    public void SetData(Headportrait data, Callback<PortraitItem> onChange, int curPortraitId)
    {
        _data = data;
        _onChange = onChange;
        if (data == null)
        {
            portraitSp.gameObject.SetActive(false);
            SetLock(false);
            if (useMark != null)
            {
                useMark.SetActive(false);
            }
            return;
        }
        portraitSp.gameObject.SetActive(true);
        UITools.SetHeadPortrait(portraitSp, data.id);
        if (useMark != null)
        {
            useMark.SetActive(data.id == curPortraitId);
        }
        RefreshOwned();
    }

    /// <summary>
    /// Called once the portrait is bought: takes the new server record.
    /// </summary>
    public void UnLock()
    {
        RefreshOwned();
        SetLock(false);
    }

    private void RefreshOwned()
    {
        CSEquipData owned = ServerEquipData.Inst().GetCurClickEquipDataByBaseId(_data.id);
        if (owned != null)
        {
            _serverId = owned.ServerId;
            _surplusTime = owned.surplusTime;
        }
        else
        {
            _serverId = 0;
            _surplusTime = 0;
        }
        SetLock(owned == null);
    }

    private void SetLock(bool locking)
    {
        _isLocking = locking;
        if (lockObj != null)
        {
            lockObj.SetActive(locking);
        }
    }

    void OnClick()
    {
        if (_data != null && _onChange != null)
        {
            _onChange(this);
        }
    }
}
