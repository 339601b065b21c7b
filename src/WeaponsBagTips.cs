/*
 * A confirmation popup for opening a bag slot. Init wires the three buttons, shows the slot
 * number, and from the given items picks the one whose triggerParam[0] sorts lowest. Confirming
 * hides the popup and sends a request for one of that item for the current player. Cancel and
 * close only hide it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class WeaponsBagTips : MonoBehaviour
{
    public GameObject cancelBtn,closeBtn, yesBtn;
    public UILabel bagIdLbl, TipsLbl;
    /// <summary>
    /// Item id picked by Init and sent by Hide; it stays 0 if Hide runs before Init.
    /// </summary>
    private int _Id = 0;

    public void Init(List<Item> list, int BadId)
    {
        UIEventListener.Get(cancelBtn).onClick = (GameObject a) => { Close(); };
        UIEventListener.Get(closeBtn).onClick = (GameObject a) => { Close(); };
        UIEventListener.Get(yesBtn).onClick = (GameObject a) => { Hide(); };
        // BadId is zero-based, so the label and the tip text both show it plus one, for example
        // slot 0 shows as 1.
        bagIdLbl.text = (BadId + 1).ToString();
        gameObject.SetActive(true);
        TipsLbl.text = string.Format(LanguageManager.GetText("NEWWINWAREHOUSE_TIP_OPEN_BAG"), (BadId + 1));
        // Sorting a copy leaves the caller's list in its original order.
        List<Item> tempList = new List<Item>();
        for (int i = 0; i < list.Count; i++)
        {
            tempList.Add(list[i]);
        }
        // The sort is ascending by triggerParam[0]; items with equal values keep no fixed order
        // between them.
        tempList.Sort((item1, item2) =>
            {
                if(item1.triggerParam[0] < item2.triggerParam[0])
                {
                    return -1;
                }
                else
                {
                    return 1;
                }
            }
        );

        // Init needs a non-empty list; with no items, indexing [0] throws.
        _Id = tempList[0].id;
    }


    void Close()
    {
        gameObject.SetActive(false);
    }

    void Hide()
    {
        Close();
        ReqFightItemCount data = new ReqFightItemCount();
        data.UserId = GameProData.Inst().player.me.playerID;
        data.ItemId = _Id;
        data.ItemCount = 1;//购买时不必等服务器发数据就可用
        data.Index = 0;
        data.length = 0;
        new NetSendFightItemCount(data, null);
    }
}
