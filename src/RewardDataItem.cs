/*
 * A toggle entry that remembers one activity and, on click, switches on and opens that activity in
 * the right panel. Init and UpdateUI must run before a click, since both stored fields are read
 * then.
 */
using UnityEngine;

public class RewardDataItem : MonoBehaviour
{
    public UIToggle mToggle;
    public UISprite background;
    public NotifityPoint RedPoint;
    private RewardModeListPanel _manager;
    private ActivityShowData _data;

    public void Init(RewardModeListPanel manager)
    {
        _manager = manager;
    }

    public void UpdateUI(ActivityShowData data)
    {
        _data = data;
    }

    public void clickItemCallback()
    {
        mToggle.value = true;
        _manager.Manager.ActivityRewardRightPanel.OpenActivityPanel(_data.ActivityId);
    }
}
