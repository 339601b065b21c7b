/*
 * Fills the pre-fight panel with the local player's name, team and zeroed combat statistics, and
 * prepares a grid of gun-loadout items. Start builds and shows the gun grid only when the
 * equipment list returns a result for a one-element condition array, but it fills the labels
 * either way. updateItemShow fills one grid item's icon slots: first the slots numbered by the
 * item IDs it is given, then the equipped IDs from slot 3 on, choosing each sprite name from the
 * equipment data.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class QualifyingFightReadyManager : BaseWin
{
    public UILabel playerName;

    public UILabel teamName;

    public UILabel killNum;

    public UILabel deathNum;

    public UILabel headshot;

    public UILabel liansha;

    public UILabel lianshaTime;

    /// <summary>
    /// Holds the grid items made by CreateGridItem in creation order, and ShowGunTotalList reads
    /// them by index.
    /// </summary>
    List<Transform> _gridItemList = new List<Transform>();
    public Transform FightReadyGunsItem;

    public UIGrid m_GunGrid;

    private int equilListLen = 0;
    /// <summary>
    /// Flags which entries are displayed. While this array stays empty, ShowGunTotalList's loop
    /// does not run.
    /// </summary>
    private bool[] isShowList = new bool[0];
    private FightReadyAttribute m_fightAttribute;
    // Use this for initialization
    void Start()
    {
       int[] vnumble = new int[1];
       
       // A non-null result from CheckCondition is what lets the grid be built, while null skips
       // straight to the labels.
       if (GameProData.Inst().equipList.CheckCondition(vnumble, false)!=null)
        {
            InitGridItem();
            InitShow();
        }
       UpdateValue();

    }


    // Update is called once per frame
    void Update()
    {




    }

    /// <summary>
    /// 更新值
    /// </summary>
    void UpdateValue()
    {
        BasePlayerInfo info = GameProData.Inst().player.me;
        playerName.text = info.playerName;
        // Each label uses a localised format string with one placeholder: the team label gets the
        // team name, and every stat label below gets 0.
        teamName.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_0), info.fightTeamName);
        killNum.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_1), 0);
        deathNum.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_2), 0);
        headshot.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_3), 0);
        liansha.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_4),0);
        lianshaTime.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_5), 0);
    
    }

    /// <summary>
    /// 初始化网格容器
    /// </summary>
    private void InitGridItem()
    {
    }

    /// <summary>
    /// 初始化一个网格对象
    /// </summary>
    private void CreateGridItem(Transform vtransform, UIGrid vgrid, List<Transform> vList)
    {
        // The template copy goes under the grid with unit scale and zero position so it sits in
        // the grid's own space. repositionNow is set on m_GunGrid, not on vgrid, which makes
        // m_GunGrid lay out again on its next update.
        Transform vitem = Instantiate(vtransform) as Transform;
        vgrid.AddChild(vitem);
        vitem.localScale = new Vector3(1f, 1f, 1f);
        vitem.localPosition = new Vector3(0, 0, 0f);
        vList.Add(vitem);
        m_GunGrid.repositionNow = true;

    }

    /// <summary>
    /// 获取显示的信息
    /// </summary>
    private void InitShow()
    {
      

        ShowGunTotalList();

       
        // Enabling the grid component lets it lay out the children added to it.
        m_GunGrid.GetComponent<UIGrid>().enabled = true;

    }

    /// <summary>
    /// 显示枪械；
    /// </summary>
    private void ShowGunTotalList()
    {
        Transform vTransform = null;
        // j is never advanced, so only the first list entry is ever visited.
        for (int i = 0, j = 0; i < isShowList.Length && j < _gridItemList.Count; i++)
        {
            if (!isShowList[i])
            {
                continue;
            }

            int[] gunIDList;


            vTransform = _gridItemList[j];
        }
    }

    private void updateItemShow(int Index, Transform transform, int[] itemID)
    {
        m_fightAttribute = transform.GetComponent<FightReadyAttribute>();
        // Setting a component's name renames its GameObject, so the next line reads Index back as
        // a string. For example, Index 1 gives "1" and the icon_II sprite.
        m_fightAttribute.name = Index.ToString();
        showGunGrounpLog(transform.gameObject.name, transform);
        // Slot names are the loop index as strings ("0", "1", …), and an ID with no equipment data
        // clears its slot with an empty sprite name.
        for (int i = 0; i < itemID.Length; i++)
        {
            DataItemForEquip deq = GameProData.Inst().ItemsDataManager.GetCurClickEquipData(itemID[i]);
            if (deq == null)
            {
                updateSpriteImage(transform, i.ToString(), string.Empty, false);
            }
            else
            {
                // For class type 1 the sprite name is imageURL, an underscore and the icon. For
                // the single base ID checked below, that slot is written again with imageURL
                // alone.
                if (deq.baseItemData.classType == 1)
                {
                    updateSpriteImage(transform, i.ToString(), deq.imageURL + "_" + deq.icon, false);
                    if (deq.baseItemData.baseID == 1060203)
                    {
                        updateSpriteImage(transform, i.ToString(), deq.imageURL, false);
                    }
                }
                else
                {
                    updateSpriteImage(transform, i.ToString(), deq.imageURL, false);
                }
                
            }
        }
        // Equipped IDs fill slots from "3" upward, so the second ID goes to slot "4". If itemID
        // has more than three entries, both loops write the same slot names and the later write
        // wins.
        List<int> listids = GameProData.Inst().equipList.getEquipsIDlist();
        for (int i = 0; i < listids.Count; i++)
        {
            DataItemForEquip deq = GameProData.Inst().ItemsDataManager.GetCurClickEquipData(listids[i]);
            if (deq == null)
            {
                updateSpriteImage(transform, (i + 3).ToString(), string.Empty, false);
            }
            else
            {
                updateSpriteImage(transform, (i + 3).ToString(), deq.imageURL, false);
            }
        }
    }

    /// <summary>
    /// 枪支网格人的图标的显示
    /// </summary>
    private void showGunGrounpLog(string Index, Transform vTransfom)
    {

        // The sprite is found at the path Sprite/log under the item. The names "0" and "1" get
        // their own sprites, and every other name falls back to icon_III.
        UISprite log = vTransfom.FindChild("Sprite/log").GetComponent<UISprite>();
        if (Index == "0")
        {
            log.spriteName = "icon_I";
        }
        else if (Index == "1")
        {
            log.spriteName = "icon_II";
        }
        else
        {
            log.spriteName = "icon_III";
        }

    }
}
