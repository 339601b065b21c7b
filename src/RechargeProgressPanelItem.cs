/*
 * Draws one day segment of the recharge progress bar. It sizes the segment to share the bar width,
 * colours the day label and fills the segment once the current day count has reached it; that
 * count is unpacked from the last task's progress value.
 */
using UnityEngine;
using System.Collections.Generic;


public class RechargeProgressPanelItem : MonoBehaviour
{

    public UISprite BacSprite;
    public UISprite ForeSprite;
    List<DataTask> _datalist;
    Mission _misson;
    public UILabel MaxProgressLbl;
    public UISlider Slider;
    public UILabel CurProgressLbl;

    public void Init(RechargeProgressPanel manager, int Index, List<DataTask> datalist, Mission misson)
    {
        _datalist = datalist;
        _misson = misson;
        UpdateUI(Index);
    }

    public void UpdateUI(int Index)
    {
        MaxProgressLbl.text = (Index + 1).ToString();

        //修改提示天数文字变色
        List<DataTask> datalist = ProxyTask.Instance.GetTaskRechargeDataList();
        if (datalist != null)
        {
            foreach (DataTask item in datalist)
            {
                Mission misson = XmlsManager.Inst.mission.getDataById(item.id);

                // A day equal to any recharge task's data2 gets a yellow label.
                if (misson.data2 == Index + 1)
                {
                    MaxProgressLbl.color = Color.yellow;
                }
            }
        }

        // Integer share of the bar width, e.g. a data2 of 7 gives 70. data2 is above zero here,
        // because segments are only created while Index < data2.
        int itemWidth = 495 / _misson.data2;

        BacSprite.SetDimensions(itemWidth, BacSprite.height);
        ForeSprite.SetDimensions(itemWidth, ForeSprite.height);
        MaxProgressLbl.transform.localPosition = new Vector3(itemWidth, MaxProgressLbl.transform.localPosition.y, MaxProgressLbl.transform.localPosition.z);

        Slider.value = 0f;
        CurProgressLbl.gameObject.SetActive(false);
        var _currentDayOfChargeTask = _datalist[_datalist.Count - 1].curnumber;

        // The day count sits in the upper 16 bits, e.g. 196613 (3 << 16 | 5) gives 3.
        int _currDays = System.Convert.ToInt32((_currentDayOfChargeTask & 0xffff0000) >> 16);
        CurProgressLbl.text = _currDays.ToString();
        // With no days, only segment 0 shows the bubble, and nothing is filled.
        if (_currDays <= 0)
        {
            if (_currDays == Index)
            {
                CurProgressLbl.gameObject.SetActive(true);
            }
        }
        else
        {
            // Segments before the current day fill; later ones stay empty. With 7 days and a count
            // of 3, segments 0 to 2 fill and the bubble sits at the end of segment 2. A count
            // above 7 puts the bubble on the last segment.
            if (Index < _currDays) //不在进度条之前
            {
                if (_currDays > _misson.data2)
                {
                    Slider.value = 1;
                    //最后一个气泡显示
                    if (Index + 1 == _misson.data2)
                    {
                        CurProgressLbl.gameObject.SetActive(true);
                        CurProgressLbl.transform.localPosition = new Vector3(Slider.value * BacSprite.width + 6f, CurProgressLbl.transform.localPosition.y, CurProgressLbl.transform.localPosition.z);
                    }
                } 
                else
                {
                    Slider.value = 1;
                    if (_currDays - 1 == Index)
                    {
                        CurProgressLbl.gameObject.SetActive(true);
                    }
                    CurProgressLbl.transform.localPosition = new Vector3(Slider.value * BacSprite.width + 6f, CurProgressLbl.transform.localPosition.y, CurProgressLbl.transform.localPosition.z);
                }
            }
        }
    }
}
