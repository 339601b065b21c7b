/*
 * A reward window that splits a flat param array into records of six values and fills one
 * RewardPropItem slot per record. Slots without a record are hidden. A record whose first value is
 * 4 also pushes a RewardPropSub tip carrying that record. GeneratedData fills one six-value record
 * at a given offset, using data from the prop table.
 */
using System;
using UnityEngine;

public class TipRewardProp : TipWinBase
{
    public const int paraLenght = 6;
    public RewardPropItem[] items;

    public override void Show(object[] param, Callback oncallback)
    {
        base.Show(param, oncallback);

        UIEventListener.Get(transform.FindChild("OKButton").gameObject).onClick = this.OnClick;

        // The array length must be a multiple of 6. For example, 12 values give 2 rewards, but 13
        // values make Show return before any slot is filled or the window is activated.
        if (param.Length % paraLenght != 0)
        {
            return;
        }

        int maxCount = items.Length;
        int rewardCount = param.Length / paraLenght;

        // Loops over the slots, not the rewards. With 5 slots and 2 rewards, slots 0 and 1 are
        // filled and slots 2 to 4 are hidden; rewards beyond the slot count are not shown.
        for (int i = 0; i < maxCount; i++)
        {
            if (i >= rewardCount)
            {
                items[i].gameObject.SetActive(false);
            }
            else
            {
                bool needOpenSubWindow = false;

                int index = i * paraLenght;
                object[] rewardData = new object[paraLenght];

                for (int j = 0; j < paraLenght; j++)
                {
                    rewardData[j] = param[index + j];

                    if (j == 0)
                    {
                        // The first value is unboxed as an int, so it must be a boxed int.
                        if (((int)rewardData[j]).Equals(4))
                        {
                            needOpenSubWindow = true;
                        }
                    }
                }

                if (needOpenSubWindow)
                {
                    // AddMsg sets isShow, so on the next update TipSystem reads the stack again
                    // and finds this sub tip on top.
                    TipExpand.AddTipSubMsg(this, TipType.RewardPropSub, rewardData);
                }

                items[i].SetData(rewardData);
                items[i].gameObject.SetActive(true);
            }
        }

        gameObject.SetActive(true);
    }

    public override void Show(object[] param, Callback onClose, Callback<object> oncallbakckOneParam, Callback<object> cancelCallbackOneParam = null)
    {
        base.Show(param, onClose, oncallbakckOneParam, cancelCallbackOneParam);
    }

    public override void Hide()
    {
        gameObject.SetActive(false);
        base.Hide();
    }

    protected override void OnClick(GameObject go)
    {
        base.OnClick(go);
    }

    public override void Close(bool cancle = false)
    {
        base.Close(cancle);
    }

    public static void GeneratedData(ref object[] data, int startIndex, int propid, int num)
    {
        int gearNum = 0;
        string idStr = string.Empty;
        string limitStr = string.Empty;
        string descStr = string.Empty;

        object[] rewardData = UIHandle.GetRewardPropById(propid);

        // Record layout: two table values, then num at offset 2, then three more table values.
        // GetRewardPropById must return at least five entries. For example, startIndex 6 writes
        // indices 6 through 11.
        data[startIndex] = rewardData[0];
        data[startIndex + 1] = rewardData[1];
        data[startIndex + 2] = num;
        data[startIndex + 3] = rewardData[2];
        data[startIndex + 4] = rewardData[3];
        data[startIndex + 5] = rewardData[4];
    }
}
