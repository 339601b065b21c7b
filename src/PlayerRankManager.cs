/*
 * Builds one RankItem row per honor level from the level table inside a scroll table. Each row can
 * be dragged with the scroll view. After repositioning the table, it hides the culling icon on the
 * first N rows, where N is the player's current level.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerRankManager : BaseWin
{
    public UIScrollView ScrollView;
    public UITable Table;
    public GameObject RankItemPrefab;
    void Start()
    {
        List<Levelup> RankList = XmlsManager.Inst.levelup.list;
        foreach (var item in RankList)
        {
            GameObject rankObj = Instantiate(RankItemPrefab) as GameObject;
            rankObj.transform.parent = Table.transform;
            rankObj.transform.localScale = Vector3.one;
            rankObj.AddComponent<UIDragScrollView>().scrollView = ScrollView;
            RankItem rankItem = rankObj.GetComponent<RankItem>();
            rankItem.InitItem(item);
        }
        Table.Reposition();
        //裁剪低阶UI
        for (int i = 1; i <= Table.transform.childCount; i++)
        {
            if (GameProData.Inst().player.me.level >= i)
            {
                RankItem rankItem = Table.transform.GetChild(i - 1).GetComponent<RankItem>();
                rankItem.CullingIcon.gameObject.SetActive(false);
            }
        }
    }
}
