/*
 * Fills the judge slots from the judge player list and sets whether the local player acts as a
 * judge.
 */
using System.Collections.Generic;
using UnityEngine;
using Combat.Data;
using Combat.Enum;

public class JudgePartManager : UnityEngine.MonoBehaviour
{
    public List<JudgeItem> itemList;

    void OnDestroy()
    {
    }

    //玩家成员清空
    public void Init()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].name.text = string.Empty;
            itemList[i].headIcon.gameObject.SetActive(false);
        }
    }

    public void OnJudgeInfoChange()
    {
        // Every slot is blanked first, so slots beyond the list stay empty; the list must have no
        // more entries than itemList has slots. The mode ends as Judge only when the local
        // player's id appears in the list, otherwise None.
        Init();
        var dataList = GameProData.Inst().playerDataListByJudge;
        if (dataList.Count == 0)
        {
            JudgePlayer.Inst.mode = Judge.None;
            return;
        }
        int playerId = GameProData.Inst().player.me.playerID;
        JudgePlayer.Inst.mode = Judge.None;
        for (int i = 0; i < dataList.Count; i++)
        {
            itemList[i].name.text = dataList[i].name;
            UITools.SetHeadPortrait(itemList[i].headIcon, dataList[i].icon);
            itemList[i].headIcon.gameObject.SetActive(true);
            if (playerId == dataList[i].id)
            {
                JudgePlayer.Inst.mode = Judge.Judge;
            }
        }
        
    }


}
