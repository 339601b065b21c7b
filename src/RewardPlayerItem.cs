/*
 * Shows one RewardPlayerData in a list row. InitData keeps the record for the rewardPlayerData
 * getter and writes its fields into the labels and rank sprite.
 */
using UnityEngine;

public class RewardPlayerItem : MonoBehaviour
{
    /// <summary>
    /// 排名
    /// </summary>
    public UILabel rankingLabel;
    /// <summary>
    /// 名字
    /// </summary>
    public UILabel nameLabel;
    /// <summary>
    /// 击杀/死亡标志
    /// </summary>
    public UILabel killLabel;
    /// <summary>
    /// 积分
    /// </summary>
    public UILabel scoreLabel;
    /// <summary>
    /// 标志
    /// </summary>
    public UISprite rankSp;

    private RewardPlayerData _rewardPlayerData;

    public RewardPlayerData rewardPlayerData
    {
        get { return _rewardPlayerData; }
    }

    void Start()
    {
    }

    public void InitData(RewardPlayerData data)
    {
        _rewardPlayerData = data;
        // Concatenating string.Empty turns a null ranking into an empty label.
        rankingLabel.text = data.ranking + string.Empty;
        nameLabel.text = data.playerName;
        // Shown as kills/deaths, for example 12/3.
        killLabel.text = data.kills + "/" + data.deaths;
        scoreLabel.text = data.score + string.Empty;
        // The sprite name is one-based: rank 0 selects "icon_mrank1", and rank 2 selects
        // "icon_mrank3".
        rankSp.spriteName = "icon_mrank"+(data.rank+1);
    }
}
