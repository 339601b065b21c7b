/*
 * Shows a popup where the player picks a count from 1 up to a caller-given maximum and then hands
 * that count to a callback. Show sets the range and the callback, resets the count and makes the
 * popup visible. Start wires the buttons to handlers that change the shared count, redraw its
 * label and, on the confirm button, report the count.
 */
using System;
using UnityEngine;

public class RaidMopupController : MonoBehaviour
{
    [SerializeField]
    private UILabel CountLabel;
    [SerializeField]
    private GameObject CloseBtn;
    [SerializeField]
    private GameObject MinBtn;
    [SerializeField]
    private GameObject MaxBtn;
    [SerializeField]
    private GameObject AddBtn;
    [SerializeField]
    private GameObject ReduceBtn;
    [SerializeField]
    private UILabel NumLabel;
    [SerializeField]
    private GameObject MopupBtn;

    private int _num;
    private int _min;
    private int _max;
    private Action<int> _callback;

    void Start()
    {
        UIEventListener.Get(CloseBtn).onClick = OnCloseClick;
        UIEventListener.Get(MinBtn).onClick = OnMinClick;
        UIEventListener.Get(MaxBtn).onClick = OnMaxClick;
        UIEventListener.Get(AddBtn).onClick = OnAddClick;
        UIEventListener.Get(ReduceBtn).onClick = OnReduceClick;
        UIEventListener.Get(MopupBtn).onClick = OnMopupClick;
    }

    public void Show(int max, Action<int> callback)
    {
        // Every Show restarts the count at 1, so nothing from an earlier opening carries over.
        _num = 1;
        _min = 1;
        _max = max;
        _callback = callback;
        // The label shows the maximum first and GameProData's RaidFreeCount second, for example
        // "5/3" for max 5 and free count 3.
        CountLabel.text = string.Format("{0}/{1}", _max, GameProData.Inst().RaidFreeCount);
        RefreshNum();
        this.gameObject.SetActive(true);
    }

    void RefreshNum()
    {
        NumLabel.text = _num.ToString();
    }

    void Hide()
    {
        this.gameObject.SetActive(false);
    }

    void OnCloseClick(GameObject obj)
    {
        Hide();
    }

    void OnMinClick(GameObject obj)
    {
        _num = _min;
        RefreshNum();
    }

    void OnMaxClick(GameObject obj)
    {
        _num = _max;
        RefreshNum();
    }

    void OnAddClick(GameObject obj)
    {
        // Add stops at _max and Reduce stops at _min, so stepping alone never leaves the range set
        // by Show.
        if (_num < _max)
        {
            _num++;
            RefreshNum();
        }

    }

    void OnReduceClick(GameObject obj)
    {
        if (_num > _min)
        {
            _num--;
            RefreshNum();
        }
    }

    void OnMopupClick(GameObject obj)
    {
        // The popup hides only after a callback has run; if Show was given a null callback, this
        // click does nothing.
        if (_callback != null)
        {
            _callback(_num);
            Hide();
        }
    }
}
