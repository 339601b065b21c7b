/*
 * Hosts the reward activity view. Init hides the right-hand page panel and the mode list. Create
 * then initialises the right panel, then the list panel with the given ID, and shows the right
 * panel only when RewardModeListPanel.refreshSuccess is true.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityRewardPanelManager : ActivityPanelBase {

    public UITexture Background;
    public List<UILabel> LabList;
    public RewardModeListPanel RewardModeListPanel;
    public ActivityRewardRightPanel ActivityRewardRightPanel;
    private bool _init = false;
    public override void Init(DataActivity data)
    {
        // Both children start hidden on each Init; only Create shows them again.
        base.Init(data);

        //抛出给ActivityPanel 主要用来控制父节点 而不用恢复子节点的显示和隐藏状态
        ActivityRewardRightPanel.gameObject.SetActive(false);
        RewardModeListPanel.gameObject.SetActive(false);

        if (!_init)
        {
            _init = true;
        }
    }

    void OnDestroy()
    {
        if (_init)
        {
            _init = false;
        }
    }

    public void Create(int ID)
    {
        // The right panel's Init is guarded by its own flag, so repeated Create calls build its
        // pages only once.
        ActivityRewardRightPanel.Init(this);
        RewardModeListPanel.Init(this, ID);
        //如果刷新失败直接关掉主面板
        ActivityRewardRightPanel.gameObject.SetActive(RewardModeListPanel.refreshSuccess);
        RewardModeListPanel.gameObject.SetActive(true);
    }
}
