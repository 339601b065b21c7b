/*
 * Drives a reward panel during battle. A button slides the panel in from x = -300 over 0.2 s, and
 * any mouse press while it is shown slides it back out and restores the button. The reward rows
 * are built from UIFightModePerson's match detail the first time the panel opens with that detail
 * available, and are reused after that. In Path game mode the whole object is deactivated at
 * start.
 */
using UnityEngine;

public class ESsportRewards : MonoBehaviour
{
    [SerializeField]
    GameObject Panel;
    public GameObject ESRewardButton;

    bool isShow;

    public UISprite backGround;
    public UIGrid gridReward;
    public GameObject prefabESRewardItem;

    /// <summary>
    /// RefreshUI clears this flag, so rows are added to the grid once and later Show calls keep the
    /// existing children.
    /// </summary>
    bool isRefreshUI = true;
    // Use this for initialization
    void Start()
    {
        if (PhotonTool.lastRoomData.gameMode == "Path")
        {
            this.gameObject.SetActive(false);
        }

        Panel.SetActive(false);
        UIEventListener.Get(ESRewardButton).onClick = OnMaskClick;
    }

    void RefreshUI()
    {
        isRefreshUI = false;

        // Each reward tier gets a rank label: a single rank shows as its number, and a wider tier
        // above 3 shows as min-max, such as 4-10. Only the first item with a positive id in a tier
        // carries the label. Ids of 0 or less are skipped and not counted.
        int rewardCount = UIFightModePerson.mMsgGetESMatchDetail.rewards.Length;
        int num = 0;
        for (int i = 0; i < rewardCount; i++)
        {
            ESMatchRewardInfoNode rewardInfo = UIFightModePerson.mMsgGetESMatchDetail.rewards[i];
            string rankDesc = string.Empty;
            if(rewardInfo.minRank <= 3)
            {
                rankDesc = string.Empty + rewardInfo.minRank;
            }
            else if(rewardInfo.minRank != rewardInfo.maxRank)
            {
                rankDesc = string.Format("{0}-{1}", rewardInfo.minRank, rewardInfo.maxRank);
            }
            else
            {
                rankDesc = rewardInfo.minRank.ToString();
            }


            bool needShowRank = true;
            for (int j = 0; j < rewardInfo.itemIds.Length; j++)
            {
                int id = rewardInfo.itemIds[j];
                int count = rewardInfo.itemCounts[j];
                if (id > 0)
                {
                    GameObject newGO = NGUITools.AddChild(gridReward.gameObject, prefabESRewardItem);

                    BattleESRewardItem reward = newGO.GetComponent<BattleESRewardItem>();
                    if (needShowRank)
                    {
                        reward.Init(rankDesc, id, count);
                    }
                    else
                    {
                        reward.Init(string.Empty, id, count);
                    }
                    needShowRank = false;

                    ++num;
                }
            }
        }

        // num counts the rows actually added. Example: 5 item rows give a background height of 90
        // + 40 × 5 = 290.
        gridReward.Reposition();
        //高度 额外附加高度90 每一行的高度40
        backGround.height = 90 + 40 * num;
    }

    private void OnMaskClick(GameObject go)
    {
        Show();
    }

    /// <summary>
    /// isShow only becomes true when the open tween finishes, so the click that opened the panel
    /// cannot close it straight away. Hide clears it before its tween, so further presses do
    /// nothing while the panel closes.
    /// </summary>
    void Update()
    {
        if(isShow)
        {
            bool isMask = Input.GetMouseButtonDown(0);
            if(isMask)
            {
                Hide();
            }
        }
    }

    /// <summary>
    /// Each call adds a new TweenPosition that destroys itself when it finishes. The button is
    /// hidden at the start and restored only after the close tween ends.
    /// </summary>
    public void Show()
    {
        if(!Panel.activeSelf)
        {
            ESRewardButton.SetActive(false);

            Panel.SetActive(true);

            if(isRefreshUI && UIFightModePerson.mMsgGetESMatchDetail != null)
            {
                RefreshUI();
            }
            
            TweenPosition tp = Panel.AddComponent<TweenPosition>();
            tp.from = new Vector3(-300, 0, 0);
            tp.to = Vector3.zero;
            tp.duration = 0.2f;
            EventDelegate.Add(tp.onFinished, () =>
            {
                Destroy(tp);

                isShow = true;
            });
        }
    }

    public void Hide()
    {
        if (Panel.activeSelf)
        {
            isShow = false;

            TweenPosition tp = Panel.AddComponent<TweenPosition>();
            tp.from = Vector3.zero;
            tp.to = new Vector3(-300, 0, 0);
            tp.duration = 0.2f;
            EventDelegate.Add(tp.onFinished, () =>
            {
                Destroy(tp);

                ESRewardButton.SetActive(true);
                Panel.SetActive(false);
            });
        }
    }
  
}
