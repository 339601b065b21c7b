/*
 * Fills the qualifying player-info panel for the local player and prepares the same kind of
 * gun-loadout grid as the pre-fight panel. Start builds and shows the grid only when the equipment
 * list returns a result for a one-element condition array. It then fills the labels: a coloured
 * name, two fixed texts, the wins label from the player's dead value, and zeros for the other
 * counts. updateItemShow fills one grid item's icon slots, the given item IDs first and the
 * equipped IDs from slot 3 on.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class QualifyingPlayerInfoManager : BaseWin
{
  
    /// <summary>
    /// Holds the grid items made by CreateGridItem in creation order, for index access in
    /// ShowGunTotalList.
    /// </summary>
    List<Transform> _gridItemList = new List<Transform>();
    public Transform FightReadyGunsItem;

    public UIGrid m_GunGrid;

    private int equilListLen = 0;
    /// <summary>
    /// Flags which entries are displayed. While this array stays empty, the display loop body never
    /// runs.
    /// </summary>
    private bool[] isShowList = new bool[0];
    private FightReadyAttribute m_fightAttribute;

    public UILabel playerName;

    public UILabel rewardTime;

    public UILabel teamName;

    public UILabel wins;

    public UILabel HonorLab;

    public UILabel mvpLab;

    public UILabel HighestLab;

    public UILabel killLab;

    public UILabel heardLab;

    public UILabel matchLab;
    void Start()
    {
        int[] vnumble = new int[1];
        
      // A null result from CheckCondition skips grid building, but the labels are still filled
      // below.
      if (GameProData.Inst().equipList.CheckCondition(vnumble, false) != null)
        {
            InitGridItem();
            InitShow();
        }

        UpdataValue();

    }


    // Update is called once per frame
    void Update()
    {


    }


    void UpdataValue()
    {
        BasePlayerInfo info = GameProData.Inst().player.me;
        // The name is wrapped in an NGUI colour tag, and [-] ends the colour.
        playerName.text = "[47c5ff]" + info.playerName+"[-]";

        rewardTime.text = LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_6);
        teamName.text = LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_7);

        // The wins label is formatted from info.dead, and every count label after it is formatted
        // with 0.
        wins.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_8), info.dead);
        mvpLab.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_9), 0);
        HighestLab.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_10), 0);
        killLab.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_11), 0);
        heardLab.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_12), 0);

        matchLab.text = string.Format(LanguageManager.GetText(LanguageKey.WINQUALIFYING_QUALIFYING_TEAM_13), 0);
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
        // The copy is placed under the given grid with unit scale and zero position. The re-layout
        // flag is set on m_GunGrid whatever grid was passed in.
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
        // j never increments, so the loop can only reference the first grid item.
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
        // Renaming the component renames its GameObject, so the icon lookup on the next line sees
        // Index as a string. For example, Index 0 gives "0" and icon_I.
        m_fightAttribute.name = Index.ToString();
        showGunGrounpLog(transform.gameObject.name, transform);
        // Slot names are the loop index as strings. An ID with no equipment data gives its slot an
        // empty sprite name.
        for (int i = 0; i < itemID.Length; i++)
        {
            DataItemForEquip deq = GameProData.Inst().ItemsDataManager.GetCurClickEquipData(itemID[i]);
            if (deq == null)
            {
                updateSpriteImage(transform, i.ToString(), string.Empty, false);
            }
            else
            {
                // For class type 1 the sprite is imageURL plus "_" plus the icon. For the single
                // base ID checked below, that same slot is then overwritten with imageURL alone.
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
        // Equipped IDs go to slots "3", "4" and so on. If more than three item IDs were given
        // above, these writes land on the same slot names and replace them.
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

        // The sprite is found under the item at Sprite/log. The names "0" and "1" map to their own
        // icons, and anything else maps to icon_III.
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
