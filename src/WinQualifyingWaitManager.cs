/*
 * Matching wait window. Start creates a team match request, then subscribes to the start and
 * cancel success broadcasts. Each handler sets MarchingInfoPanel.IsMaching and calls its UpdateUI.
 * On cancel, that returns the player to the qualifying room and closes this window.
 */
using UnityEngine;
using Broadcast;
using Logic;

public class WinQualifyingWaitManager : BaseWin {

    public MarchingInfoPanel MarchingInfoPanel;

    void Start()
    {
        StartMarching();
        BroadcastMsg.Instance.AddListener(WinQualifyMatchMsg.WinQualifyMatchStartMatchSuccess.ToString(),new Broadcast.Callback(OnQualifyStartMatchSuccess));
        BroadcastMsg.Instance.AddListener(WinQualifyMatchMsg.WinQualifyMatchCancleMatchSuccess.ToString(),new Broadcast.Callback(OnQualifyCancleMatchSuccess));
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener(WinQualifyMatchMsg.WinQualifyMatchStartMatchSuccess.ToString(), new Broadcast.Callback(OnQualifyStartMatchSuccess));
        BroadcastMsg.Instance.ReleaseListener(WinQualifyMatchMsg.WinQualifyMatchCancleMatchSuccess.ToString(), new Broadcast.Callback(OnQualifyCancleMatchSuccess));
    }
	
    void Update()
    {
    }
    
    void OnQualifyStartMatchSuccess()
    {
        MarchingInfoPanel.IsMaching = true;
        MarchingInfoPanel.UpdateUI();
    }

    void OnQualifyCancleMatchSuccess()
    {
        MarchingInfoPanel.IsMaching = false;
        MarchingInfoPanel.UpdateUI();
    }

    public void OnClick(GameObject gameObj)
    {
    }

    /// <summary>
    /// MarchingInfoPanel also calls this when its button starts a match.
    /// </summary>
    public void StartMarching()
    {
        new NetSendQualifyingMatchTeam();
    }
   
}
