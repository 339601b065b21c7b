/*
 * Shows five placeholder rows cloned from the Back template and styles them for the owning
 * RoomTeamMemberPanel. Init destroys the rows from any earlier call, clones Back five times into
 * Grid and lays them out. UpdateData must run after Init, since it reads _items. UpdateData reads
 * the current mode's maxpeople and colours each row by the panel's BacColor and the match mode. It
 * shows the notice sprite and label only on rows past the panel's item count and below maxpeople.
 * It also sets the global match mode to BattleMode when modeStr is "Sath".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoomTeamNoItemPanel : MonoBehaviour
{
    public UISprite Back;

    public UIGrid Grid;

    List<RoomNoItemPanelItem> _items;

    RoomTeamMemberPanel _manager;

    public void Init(RoomTeamMemberPanel manager)
    {
        this._manager = manager;
        // Back is hidden before cloning, so the clones start hidden too; UpdateData activates
        // every row.
        Back.gameObject.SetActive(false);

        if (this._items != null)
        {
            // Earlier rows are destroyed, so calling Init again does not stack rows.
            while (this._items.Count > 0)
            {
                GameObject tmp = this._items[0].gameObject;
                this._items.RemoveAt(0);
                UnityEngine.Object.Destroy(tmp);
            }
        }

        _items = new List<RoomNoItemPanelItem>();
        for (int i = 0; i < 5; i++)
        {
            GameObject itemGo = GameObject.Instantiate<GameObject>(Back.gameObject);
            itemGo.transform.parent = Grid.transform;
            Grid.AddChild(itemGo.transform);
            itemGo.transform.localScale = Vector3.one;
            _items.Add(itemGo.GetComponent<RoomNoItemPanelItem>());
        }
        Grid.Reposition();
    }

    public void UpdateData()
    {
        Modes modes = XmlsManager.Inst.modes.getDataById(GameProData.Inst().curSelectRoom.gameModeId.ToString());
        // If the mode lookup fails, up to five notice rows can show.
        int max = 5;
        if (modes != null)
        {
            max = modes.maxpeople;
        }
        if (modes != null && modes.modeStr == "Sath")
        {
            GameProData.Inst().FightMatchMode = FightMatchMode.BattleMode;
        }

        for (int i = 0; i < _items.Count; i++)
        {
            if (_manager.BacColor == "Blue" || (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode && GameProData.Inst().curSelectRoom.isBalance == 0))
            {
                _items[i].NoticeSprite.spriteName = "comm_1_board_room_row_list_002";
            }
            else
            {
                _items[i].NoticeSprite.spriteName = "comm_1_board_room_row_list_004";
            }

            // For example, a panel with 3 items and max 5 shows the notice on rows 3 and 4. Rows 0
            // to 2 stay active, but their sprite is fully transparent and they have no label.
            if (i >= _manager.Items.Count && i < max)//表示已经轮到添加提示图片
            {
                _items[i].gameObject.SetActive(true);
                _items[i].NoticeSprite.color = new Color(1, 1, 1, 0.69803923f);
                _items[i].NoticeLbl.gameObject.SetActive(true);
            }
            else
            {
                _items[i].gameObject.SetActive(true);
                _items[i].NoticeSprite.color = new Color(1, 1, 1, 0f);
                _items[i].NoticeLbl.gameObject.SetActive(false);
            }

            // In group mode the tip depends on whether the first player's troops equals this
            // panel's TeamId. An empty player list leaves the label text unchanged.
            if (GameProData.Inst().FightMatchMode == FightMatchMode.GroupMode)
            {
                if (GameProData.Inst().playerDataList.Count != 0)
                {
                    if (GameProData.Inst().playerDataList[0].troops != _manager.TeamId)
                    {
                        _items[i].NoticeLbl.text = LanguageManager.GetText("WINGVG_TIPS_1");
                    }
                    else
                    {
                        _items[i].NoticeLbl.text = LanguageManager.GetText("WINGVG_TIPS_2");
                    }
                }
            }
            else
            {
                _items[i].NoticeLbl.text = LanguageManager.GetText("WINGVG_TIPS_2");
            }
        }
    }
}
