using UnityEngine;

/// <summary>
/// Shared fields for rank rows. The base UpdateUI and RefreshUI do nothing, so drawing comes from
/// subclasses.
/// </summary>
public class QualifyingRankItemBase : ScrollItemBase
{
    /// <summary>
    /// 是否是单独的显示条
    /// </summary>
    public bool OnlySelf = false;

    /// <summary>
    /// 排名图标
    /// </summary>
    public UISprite RankSprite;
    /// <summary>
    /// 排名数字
    /// </summary>
    public UILabel RankLbl;
    /// <summary>
    /// 前几%排名数字
    /// </summary>
    public UILabel RankRateLbl;
    /// <summary>
    /// 玩家头像
    /// </summary>
    public UISprite HeadSprite;
    /// <summary>
    /// 玩家名称
    /// </summary>
    public UILabel NameLbl;
    /// <summary>
    /// 军衔图标
    /// </summary>
    public UISprite MilitaryRankSprite;
    /// <summary>
    /// 军衔
    /// </summary>
    public UILabel MilitaryRankLbl;
    /// <summary>
    /// 等级
    /// </summary>
    public UILabel LevelLbl;

    public UISprite CountrySprite;
    /// <summary>
    /// 英雄贵族图标
    /// </summary>
    public UISprite HonorSprite;
    /// <summary>
    /// 英雄贵族名字
    /// </summary>
    public UILabel HonorLbl;
    /// <summary>
    /// 分数
    /// </summary>
    public UILabel ScoreLbl;

    public UISprite BacSprite;

    /// <summary>
    /// Null for the standalone self row, which the rank panel initialises with Init(null).
    /// </summary>
    protected QualifyingRankListPanel _manager;
    /// <summary>
    /// Entry count for the active list, set in UpdateUI and used as the denominator of the
    /// top-percent text.
    /// </summary>
    protected int _allCount = 0;
    protected bool _meRank;

    public void Init(QualifyingRankListPanel manager)
    {
        _manager = manager;
    }

    public override void UpdateUI(DataBase data)
    {
        
    }

    public void RefreshUI()
    {
        
    }

}
