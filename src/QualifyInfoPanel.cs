/*
 * Rank info window implementing IWinPanel. OpenPanel and ClosePanel toggle its GameObject. Start
 * hides the expired-item template and listens for the team-icon selection broadcast. The handler
 * receives the selected icon id but stores nothing.
 */
using UnityEngine;
using Broadcast;

public class QualifyInfoPanel : MonoBehaviour,IWinPanel {

    public UIButton closeBtn;
    public UILabel DanName;
    public UILabel DanScore;
    public UISprite Quality;
    public GameObject ExpiredItemPrefab;
    public void InitPanel()
    {
        
    }
    void Start()
    {
        ExpiredItemPrefab.SetActive(false);
        // QualyfingIconItem.ShowCondition broadcasts this message with its icon id.
        BroadcastMsg.Instance.AddListener<int>(QualifuingWinMsg.GetCreateTeamPanelSelectIcon.ToString(), OnChangeInfoPanel);
    }

    void OnDestroy()
    {
        BroadcastMsg.Instance.ReleaseListener<int>(QualifuingWinMsg.GetCreateTeamPanelSelectIcon.ToString(), OnChangeInfoPanel);
    }

    void OnChangeInfoPanel(int id)
    {
        int getId = id;
    }

    public void OpenPanel()
    {
        this.gameObject.SetActive(true);
    }

    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    public void UpdateData()
    {
    }
}
