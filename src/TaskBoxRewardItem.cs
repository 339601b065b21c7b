/*
 * Draws one score chest on a progress track and opens the shared reward panel for it. UpdateUI
 * shows the threshold, picks the closed or open sprite from picurl, and turns on the glow only
 * while the reward can be claimed. ReqPickTask passes the stored task to ScoreRewardPanel and
 * lines the prompt icon up with this chest.
 */
using UnityEngine;

public class TaskBoxRewardItem : MonoBehaviour
{
    public UISprite BoxSprite;
    public UISprite FullBoxDetailSprite;
    public UILabel ScoreLabel;
    DataTask _dataTask;
    public GameObject BaoXiangFaGuang;
    public ScoreRewardPanel RewardPanel;
    void Start()
    {
    }
	
	void Update () {
	
	}

    public void UpdateUI(DataTask data, int maxScoreValue)
    {
		_dataTask = data;
		BaoXiangFaGuang.gameObject.SetActive(false);
		// Example: a threshold of 120 with a maximum of 100 hides the chest.
		if (data.totlenumber_0 > maxScoreValue)
		{
			this.gameObject.SetActive(false);
			return;
		}

        ScoreLabel.text = data.totlenumber_0.ToString();

        // picurl holds two sprite names split by '|', closed first; with fewer than two parts, the
        // sprite is left as it was.
        string[] picStr = data.picurl.Split(new char[] { '|' });
        if (picStr.Length >= 2)
        {
			if (data.stat == AchievementType.Task_Runing)
			{
                BoxSprite.spriteName = picStr[0];
                BoxSprite.MakePixelPerfect();
                FullBoxDetailSprite.gameObject.SetActive(false);
				BaoXiangFaGuang.gameObject.SetActive(false);
			}
			else if (data.stat == AchievementType.Task_CanGet)
			{
                BoxSprite.spriteName = picStr[1];
                BoxSprite.MakePixelPerfect();
                FullBoxDetailSprite.gameObject.SetActive(false);
				BaoXiangFaGuang.gameObject.SetActive(true);
			}
			else if (data.stat == AchievementType.Task_Complete)
			{
                BoxSprite.spriteName = picStr[1];
                BoxSprite.MakePixelPerfect();
                FullBoxDetailSprite.gameObject.SetActive(false);
				BaoXiangFaGuang.gameObject.SetActive(false);
			}
        }
    }

    public void ReqPickTask()
    {
        RewardPanel.UpdateUI(_dataTask);
        // Only x is copied, so the icon keeps its own height and depth.
        RewardPanel.PromptIcon.transform.position = new Vector3(this.transform.position.x,
                                                                RewardPanel.PromptIcon.transform.position.y,
                                                                RewardPanel.PromptIcon.transform.position.z);
    }
}
