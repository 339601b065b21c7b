/*
 * Like the reward window, but records are paraLenght values long (4 unless changed in the
 * inspector). It does no sub-window check and plays a particle effect once the slots are filled.
 */
using UnityEngine;

public class TipRewardPropSub : TipWinBase
{
    public RewardPropItem[] items;
    public NGUIParticle particle;

    public int paraLenght = 4;

    public override void Show(object[] param, Callback oncallback)
    {
        base.Show(param, oncallback);

        UIEventListener.Get(transform.FindChild("OKButton").gameObject).onClick = this.OnClick;

        // A null array, or a length that is not a multiple of the record size, returns with the
        // window inactive and no particle. For example, 8 values give 2 records.
        if (param == null || param.Length % paraLenght != 0)
        {
            return;
        }

        int maxCount = items.Length;
        int rewardCount = param.Length / paraLenght;

        for (int i = 0; i < maxCount; i++)
        {
            if (i >= rewardCount)
            {
                items[i].gameObject.SetActive(false);
            }
            else
            {
                int index = i * paraLenght;
                object[] rewardData = new object[paraLenght];

                for (int j = 0; j < paraLenght; j++)
                {
                    rewardData[j] = param[index + j];
                }

                items[i].SetData(rewardData);
                items[i].gameObject.SetActive(true);
            }
        }

        gameObject.SetActive(true);

        // Plays after activation, so the effect runs while the window is visible.
        particle.Play();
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
}
