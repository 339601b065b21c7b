/*
 * Shows the waiting room's header: room id, mode, player count, map picture, lock icon and
 * win-condition target, all read from GameProData.curSelectRoom and the XML tables. Init must be
 * called first to register the popup change handler, which OnDestroy removes. UpdateData fills the
 * labels and, through InitSucceedByModes, sets _mCondition and the popup choices; GetSucceedsText
 * picks the format text for that condition. When the room owner picks a new target,
 * OnChangePopupList sends it to the server, and UpdateSucceedCount sets the popup from code with
 * isCanClick cleared so that change is not sent back.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class RoomMapInfoPanel : MonoBehaviour
{
    private WaitRoomManager _manager;

    public UILabel RoomIdLbl;
    public UILabel RoomModeLbl;
    public UILabel RoomPeopleCountLbl;
    public UISprite RoomMapSprite;
    public UISprite ModelIconSprite;
    public UILabel MapNameLbl;
    public GameObject lockIcon;

    //显示击杀数
    public GameObject PopupListObj;
    public UIPopupList_ND mPopupList;
    public UILabel SucceedSingle;
    /// <summary>
    /// Condition type from the mode table, set in InitSucceedByModes and read by GetSucceedsText.
    /// </summary>
    int _mCondition = 0;
    bool _mIsHomeowners = false;

    /// <summary>
    /// False means the next popup change comes from code and must be ignored once.
    /// </summary>
    bool isCanClick = true;

    public void Init(WaitRoomManager manager)
    {
        _manager = manager;
        EventDelegate.Add(mPopupList.onChange, OnChangePopupList);
    }

    void OnDestroy()
    {
        EventDelegate.Remove(mPopupList.onChange, OnChangePopupList);
    }


    public void UpdateData()
    {

        if (ModelIconSprite != null)
        {
            ModelIconSprite.gameObject.SetActive(false);
        }
        RoomIdLbl.text = GameProData.Inst().curSelectRoom.id.ToString();
        Modes model = XmlsManager.Inst.modes.getDataById(GameProData.Inst().curSelectRoom.gameModeId.ToString());
        mPopupList.gameObject.SetActive(false);
        if (model != null)
        {
            RoomModeLbl.text = model.modeMsg;
            int maxPeople = 0;
            // Bot and Path count maxpeople as the room total, while other modes double it; for
            // example, maxpeople 8 shows n/16.
            if (model.modeStr == "Bot" || model.modeStr == "Path")
            {
                maxPeople = model.maxpeople;
            }
            else
            {
                maxPeople = model.maxpeople * 2;
            }
            RoomPeopleCountLbl.text = GameProData.Inst().playerDataList.Count + "/" + maxPeople;
            RoomMapSprite.atlas = (UITools.UpdateAtlas(model.modeSpriteName));
            XmlMap node = XmlsManager.Inst.xmlMap.getDataById(GameProData.Inst().curSelectRoom.mapId.ToString());
            // An unknown map id falls back to the random-map sprite, and MapNameLbl keeps its
            // previous text.
            if (node == null)
            {
                RoomMapSprite.atlas = (UITools.UpdateAtlas("maps_randonmap"));
                RoomMapSprite.spriteName = ("maps_randonmap");
            }
            else
            {
                MapNameLbl.text = node.msg;
                RoomMapSprite.atlas = (UITools.UpdateAtlas(node.minimapName));
                RoomMapSprite.spriteName = (node.minimapName);
            }


            InitSucceedByModes(model);
        }
        else
        {
            RoomPeopleCountLbl.text = GameProData.Inst().playerDataList.Count + "/" + "?";
            RoomMapSprite.atlas = (UITools.UpdateAtlas("maps_randonmap"));
            RoomMapSprite.spriteName = ("maps_randonmap");
        }

        if (lockIcon != null)
        {
            lockIcon.SetActive(GameProData.Inst().curSelectRoom.isPassword != 0);
        }
    }

    /// <summary>
    /// Only the owner's popup collider is enabled, so only the owner can open the list; the popup
    /// object is shown only for team rooms.
    /// </summary>
    public void SetPopListState(bool isHomeowners, bool isTeam = false)
    {
        BoxCollider bc = mPopupList.GetComponent<BoxCollider>();
        if (bc != null)
        {
            bc.enabled = isHomeowners;
        }
        _mIsHomeowners = isHomeowners;
        PopupListObj.SetActive(isTeam);
    }
    public void UpdateSucceedCount()
    {
        if (GameProData.Inst().curSelectRoom != null)
        {
            string S = GetSucceedsText();
            if (S == string.Empty)
            {
                return;
            }
            int count = 0;
            // A succedCount of 0 means the room uses the mode's default parameter.
            if (GameProData.Inst().curSelectRoom.succedCount == 0)
            {
                Modes model = XmlsManager.Inst.modes.getDataById(GameProData.Inst().curSelectRoom.gameModeId.ToString());
                count = model.parameter;
            }
            else
            {
                count = GameProData.Inst().curSelectRoom.succedCount;
            }
            // Cleared before assigning value so OnChangePopupList skips the change this assignment
            // causes.
            isCanClick = false;
            mPopupList.value = string.Format(S, count);
        }
    }

    void OnChangePopupList()
    {
        //Debug代码用于解决上次进入房间后，
        //没修改房间击杀数，也能发送一个击杀数协议的问题UpdateSucceedCount();
        if (!isCanClick)
        {
            isCanClick = true;
            return;
        }
        // Strips every non-digit from the chosen item to get the target; for example, an item
        // reading "30 kills" yields 30.
        string temp = Regex.Replace(mPopupList.value, "[^0-9]+", string.Empty);
        if (_mIsHomeowners)
        {
            new NetSendChangeSucceeds(int.Parse(temp));
        }
    }

    /// <summary>
    /// A SucceedsCount of "0" means a fixed target, shown in the single label using the mode's
    /// parameter. Otherwise the comma list becomes the popup items, each formatted with the
    /// condition text. With no condition text, the popup stays hidden.
    /// </summary>
    void InitSucceedByModes(Modes modes)
    {
        _mCondition = modes.condition;
        string S = modes.SucceedsCount;
        string R = GetSucceedsText();
        if (S == "0")
        {
            SucceedSingle.text = string.Format(R, modes.parameter);
            return;
        }
        SucceedSingle.text = string.Empty;
        string[] Str = S.Split(new char[1] { ',' });
        if (R == string.Empty)
        {
            return;
        }
        List<string> Temp = new List<string>();

        mPopupList.items.Clear();
        for (int i = 0; i < Str.Length; i++)
        {
            mPopupList.items.Add(string.Format(R, Str[i]));
        }
        mPopupList.gameObject.SetActive(true);
    }
    string GetSucceedsText()
    {
        string temp = string.Empty;
        switch ((CONDITION_TYPE)_mCondition)
        {
            case CONDITION_TYPE.SUCCEED_COUNT:
                temp = LanguageManager.GetText(LanguageKey.FIGHT_SUCCEED_INFO_2);
                break;
            case CONDITION_TYPE.TEAM_KILL_COUNT:
                temp = LanguageManager.GetText(LanguageKey.FIGHT_SUCCEED_INFO_1);
                break;
            case CONDITION_TYPE.TW_COUNT:
                temp = LanguageManager.GetText(LanguageKey.FIGHT_SUCCEED_INFO_3);
                break;
            // Hides the popup as a side effect, and callers treat the empty result as no target to
            // show.
            default:
                mPopupList.gameObject.SetActive(false);
                return string.Empty;
        }
        return temp;
    }
    /// <summary>
    /// Compared against Modes.condition cast to this type.
    /// </summary>
    private enum CONDITION_TYPE
    {
        NONE = 0,
        SUCCEED_COUNT = 1,
        TEAM_KILL_COUNT = 2,
        TW_COUNT = 6,
    }
}
