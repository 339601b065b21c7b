/*
 * Displays one player's line in a match report. OnInit stores the ESRepostData and either shows a
 * placeholder or fills the labels, then runs InitNationality, InitReward and InitRanking, which
 * all read the stored _vData. Rewards come from three fixed id and amount slots and are laid out
 * through LayoutSpriteAndLabel, each as an icon with a count or as text. RewardDataByESReport is
 * the small result type built by GetInfoById.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

public class RewardDataByESReport
{
    public bool isShowIcon;
    public string name = string.Empty;
}

public class ESReportPlayerInfoItem : MonoBehaviour
{
    public GameObject informationPart;
    public GameObject unInformationPart;
    public GameObject normalPart;
    public GameObject championPart;//rank 1
    public GameObject secondPlacePart;//rank 2
    public GameObject thirdPlacePart;//rank 3
    public GameObject oneselfPart;
    public UILabel rankLab;

    public UISprite nationalitySp;
    public UILabel userNameLab;
    public UILabel lvLab;
    public UISprite lvIcon;
    public UILabel guildLab;
    public UILabel rewardListLab;
    public UILabel killValueLab;
    public UILabel deadValueLab;
    public UILabel killHeadLab;
    public UILabel txtPointVal;
    public UISprite head;
    public UISprite txuVIP;
    public GuildIconItem guildIconItem;
    private bool _isOneself;
    private ESRepostData _vData;
    public ESRepostData Data { get { return _vData; } }

    public LayoutSpriteAndLabel layoutRewardRoot;



    public void OnInit(ESRepostData vData, bool isOneself = false)
    {
        _vData = vData;
        _isOneself = isOneself;

        // When isOneself is set, missing data or a ranking of 0 shows unInformationPart and
        // returns before any label is filled; with isOneself false the labels are filled
        // unconditionally.
        if (isOneself)
        {
            if (vData == null || vData.rankingValue == 0)
            {
                informationPart.SetActive(false);
                unInformationPart.SetActive(true);
                return;
            }
        }
        informationPart.SetActive(true);
        unInformationPart.SetActive(false);

        userNameLab.text = vData.playerName;
        lvLab.text = UITools.GetLevelStr(vData.lv);
        // Levels of 0 or below fall back to the level 1 honor icon.
        Levelup termData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(vData.lv>0?vData.lv:1);
        if (termData != null)
        {
            UITools.SetHotSprite(lvIcon, termData.icon);
        }

        guildLab.text = LanguageManager.GetText("WINESREPORT_GUILE") + ":" + vData.guild;

        killValueLab.text = string.Empty + vData.killValue;
        deadValueLab.text = string.Empty + vData.deadValue;
        killHeadLab.text = string.Empty + vData.killByHeadValue;
        guildIconItem.Init(vData.guildIcon);

        UITools.SetHeadPortrait(head, vData.icon);

        txtPointVal.text = vData.point.ToString();

        txuVIP.spriteName = UITools.GetVipIcon(vData.vip);

        InitNationality();
        InitReward();
        InitRanking();
    }

    private void InitNationality()
    {
        // The flag sprite is hidden when the nationality id has no country entry.
        Country countryTem = Combat.VirtualData.Inst.country.GetDataByID(_vData.nationalityId);
        if (countryTem != null)
        {
            nationalitySp.atlas = UITools.UpdateAtlas(countryTem.flge);
            nationalitySp.spriteName = countryTem.flge;
            nationalitySp.gameObject.SetActive(true);
        }
        else
        {
            nationalitySp.gameObject.SetActive(false);
        }   
    }

    private void InitReward()
    {
        rewardListLab.text = string.Empty;

        // itemCountList holds reward ids and itemIntList the matching amounts, kept at the same
        // index.
        List<int> itemCountList = new List<int>();
        List<int> itemIntList = new List<int>();

        // Slots with id 0 are skipped, so the lists hold between zero and three entries.
        if (_vData.rewardID1 != 0)
        {
            itemCountList.Add(_vData.rewardID1);
            itemIntList.Add(_vData.rewardNum1);
        }

        if (_vData.rewardID2 != 0)
        {
            itemCountList.Add(_vData.rewardID2);
            itemIntList.Add(_vData.rewardNum2);
        }

        if (_vData.rewardID3 != 0)
        {
            itemCountList.Add(_vData.rewardID3);
            itemIntList.Add(_vData.rewardNum3);
        }

        int count = -1;
        Item itemTem = null;

        // Clearing first keeps a repeated InitReward from stacking old entries.
        layoutRewardRoot.Clear();

        for (int i = 0; i < itemCountList.Count; i++)
        {
            int itemid = itemCountList[i];

            // An entry is dropped if its id is negative, if neither item nor equipment data exists
            // for it (logged), or if its amount is 0 or below. Example: ids 101, 0, 202 with
            // amounts 5, 9, 0 leave only 101, provided it resolves.
            if (itemid <= 0)
            {
                 continue;
            }


            itemTem = XmlsManager.Inst.item.getDataById(itemCountList[i]);

            Equipui equipData = null;

            if ( itemTem == null )
            {
                equipData = EquipTool.GetEquipuiDataByEquip( itemCountList [ i ] );
            }

            if(itemTem == null&&equipData==null)
            {
                Debug.LogError("get reward error,itemId->" + itemCountList[i]);
                continue;
            }

            int realCount = itemIntList[i];

            if (realCount <= 0)
            {
                continue;
            }

            count++;

            bool isShowIcon = false;

            Item data= XmlsManager.Inst.item.getDataById(itemCountList[i]);
            if (data != null && data.buytype == 0)
            {
                isShowIcon = true;
            }

            // Items with buytype 0 are added with their picid as sprite and X plus the formatted
            // count; the rest become text only, equipment with its quality color and a time-limit
            // string built from the amount.
            if (isShowIcon)
            {
                //显示道具图片
                layoutRewardRoot.AddSpriteAndStrVal(itemTem.picid, "X" + GTool.FormatCount(realCount));
            }
            else
            {
                //显示道具描述
                if (itemTem != null)
                {
                    layoutRewardRoot.AddSpriteAndStrVal( string.Empty, itemTem.name + "X" + GTool.FormatCount(realCount) );
                }
                else if ( equipData != null )
                {
                    layoutRewardRoot.AddSpriteAndStrVal( string.Empty, UITools.ChangeLblTextRGB( equipData.quality, equipData.name ) 
                        + "(" + UITools.GetTimelimDesc(realCount) + ")" );
                }
            }
        }

        // RePosition runs once, after all entries are added, to lay them out.
        layoutRewardRoot.RePosition();
    }

    private void InitRanking()
    {
        int rank = _vData.rankingValue;

        // Ranks 1, 2 and 3 each turn on their own part and only ranks above 3 use normalPart, so a
        // rank of 0 or below shows none of the four.
        normalPart.SetActive(rank > 3);
        championPart.SetActive(rank==1);
        secondPlacePart.SetActive(rank==2);
        thirdPlacePart.SetActive(rank==3);

        rankLab.text = string.Empty + rank;
    }

    //从Id得到显示信息
    private RewardDataByESReport GetInfoById(string sId)
    {
        // Parses sId as an integer and returns a RewardDataByESReport whose name is filled from
        // the UI base data when found; int.Parse throws on text that is not a number.
        RewardDataByESReport reportReward = new RewardDataByESReport();

        string headStr = sId.Substring(0,1);//前=物品，后=装备

        Uibase itemData = new Uibase();

        EquipTool.GetUIBaseByID(int.Parse(sId), ref itemData);
        if (itemData != null)
        {
            reportReward.name = itemData.name;
        }
        return reportReward;
    }
}
