/*
 * Draws one rank-list row. InitData stores a DataRank and sets a flag, and the next Update draws
 * the row once through ShowView, so several InitData or RefreshNow calls in one frame cause a
 * single redraw. ShowView takes the text color from the row's UIToggle, puts medal sprites on
 * ranks 1 to 3, and fills child labels found by name. It also looks up guild and honor-level data,
 * then ShowVipLevel spells the VIP number out as one sprite per digit.
 */
using UnityEngine;


public class RankListItemManager : MonoBehaviour
{
    private DataRank _data;
    private bool isRefresh;

    public UISprite[] LevelSprites;

    public GameObject VipLevelSprite;

    public UISprite levelIcon;
    public UILabel levelLable;

    /// <summary>
    /// 是否Toggle
    /// </summary>
    private UIToggle self;

	void Start () 
    {
        // ShowView reads self.value, so it relies on Start having run; Unity runs Start before the
        // first Update.
        self = GetComponent<UIToggle>();
	}
	// Update is called once per frame
	void Update () 
    {
        if (isRefresh)
        {
            ShowView();
            isRefresh = false;
        }
	}
    
    public void InitData(DataRank vData)
    {
        _data = vData;
        isRefresh = true;
    }

    private void ShowView()
    {
        if (_data == null)
        {
            return;
        }

        string color = "[ffffff]";
        // When the toggle is on, the text turns black and the rank-sprite branches are skipped, so
        // RankSprite keeps whatever it showed before.
        if(self.value)
        {
            
            color = "[000000]";
        }
        else if (_data.rank == 3)
        {
            updateSpriteImage(transform, "RankSprite", "comm_1_icon_3rd_phb");
        }
        else if (_data.rank == 2)
        {
            updateSpriteImage(transform, "RankSprite", "comm_1_icon_2nd_phb");
        }
        else if (_data.rank == 1)
        {
            updateSpriteImage(transform, "RankSprite", "comm_1_icon_1st_phb");
        }
        else
        {
            updateSpriteImage(transform, "RankSprite", string.Empty);
        }
        updateLabelShow(transform, "NameLabel", color + _data.name);
  
        GuildData guildData = ProxyGuild.Instance.FindTeamData(_data.teamId);
        // A GuildId of 0 in the lookup result is treated as no guild, and the team label is
        // cleared.
        if (guildData.GuildId != 0)
        {
            updateLabelShow(transform, "TeamLabel", color + guildData.Name); 
        }
        else
        {
            updateLabelShow(transform, "TeamLabel",string.Empty);
        }
        updateLabelShow(transform, "NumberLabel", color + _data.Score);
        // Ranks 1 to 3 are shown by the medal sprite, so their label holds only the color prefix;
        // rank 7 with the toggle off gives "[ffffff]7".
        updateLabelShow(transform, "RankLabel", color + (_data.rank > 3 ? _data.rank.ToString() : string.Empty));

        Levelup honorLvData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.level);
        // If no honor data exists for the level, the icon and label keep their previous contents.
        if (honorLvData != null)
        {
            levelIcon.atlas = UITools.UpdateAtlas(honorLvData.icon);
            levelIcon.spriteName = honorLvData.icon;
            levelLable.text = color + honorLvData.name;
        }
        ShowVipLevel();
    }

    private void ShowVipLevel()
    {
        // The VIP widget is hidden first, so a VIP level of 0 leaves it hidden.
        VipLevelSprite.SetActive(false);
        if(_data.vip == 0)
        {
            return;
        }
        VipLevelSprite.SetActive(true);

        string vipNum = _data.vip.ToString();
        int length = vipNum.Length;
        int i = LevelSprites.Length;
        // All digit sprites are cleared so digits from a longer earlier number do not remain.
        while ((--i) > -1)
        {
            LevelSprites[i].spriteName = string.Empty;
        }

        i = -1;
        string numstr;
        // Each decimal digit goes to one sprite; VIP 12 sets "comm_1_vip_1" and "comm_1_vip_2",
        // and digits beyond the number of sprites are dropped.
        while ((++i) < length)
        {
            numstr = vipNum.Substring(i, 1);
            if (i < LevelSprites.Length)
            {
                LevelSprites[i].spriteName = "comm_1_vip_" + numstr;
            }
        }

        // A single digit moves the first sprite to local position (8, 2, 0); for longer numbers
        // the position is not changed here.
        if (length == 1)
        {
            LevelSprites[0].transform.localPosition = new Vector3(8, 2, 0);
        }
    }

    protected void updateSpriteImage(Transform obj, string spriteName, string showImageName,bool makePerfect = false, UIAtlas atlas = null)
    {
        // Finds the child by name and returns quietly if it has no UISprite; the atlas is replaced
        // only when one is passed.
        Transform srpt = obj.FindChild(spriteName);

        UISprite sprtmp = srpt.GetComponent<UISprite>();

        if (sprtmp == null)
        {
            return;
        }

        if (atlas != null)
        {
            sprtmp.atlas = atlas;
        }

        sprtmp.spriteName = showImageName;

        if (makePerfect)
        {
            sprtmp.MakePixelPerfect();
        }
    }
    /// <summary>
    /// Redraws on the next Update using the data already stored.
    /// </summary>
    public void RefreshNow()
    {
        isRefresh = true;
    }

    protected void updateLabelShow(Transform obj, string labelName, string labelShow)
    {
        // Finds the child by name and returns quietly if it has no UILabel.
        Transform lbtmp = obj.FindChild(labelName);

        UILabel labelClp = lbtmp.GetComponent<UILabel>();

        if (labelClp == null)
        {
            return;
        }

        labelClp.text = labelShow;
    }
}
