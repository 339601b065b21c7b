/*
 * Drives a two-player challenge room window: room id, the chosen injection amount, who pays the
 * injection and who supplies the prop, plus each player's profile. Start hides the gold item
 * template, sets up hover chat, wires the ready button and rule toggles, fills mRoomInfo with
 * fixed values from InitTestData and draws it. Toggle and gold-item clicks only write codes into
 * mRoomInfo, and nothing redraws until the ready button calls UpdateRoomInfos again.
 * UpdateRoomInfos sets the rule toggles and labels, then UpdateUIGrid and UpdateRoomPlayerInfo
 * draw the amount buttons and both player panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WinESChallenge : BaseWin
{

    public UIGrid uiGrid;
    public GameObject goldItem;

    public GameObject ChatParent;
    public GameObject HoverChatPrefabs;
    // the window use to invite friend to battle
    public GameObject InviteInputWindow;

    public UILabel roomIdTxt;

    public UILabel roomGoldTxt;
    public UILabel roomTypeTxt;
    public UILabel roomPropTxt;
    public UILabel roomPropPayTxt;

    public GameObject aHouseIcon;
    public UISprite aHeadIcon;
    public UILabel aNameTxt;
    public UISprite aLevelIcon;
    public UISprite aVipIcon;
    public UISprite aCountry;
    public UILabel aInjectionTxt;
    public UILabel aPropTxt;

    public GameObject bHouseIcon;
    public UISprite bHeadIcon;
    public UILabel bNameTxt;
    public UISprite bLevelIcon;
    public UISprite bVipIcon;
    public UISprite bCountry;
    public UILabel bInjectionTxt;
    public UILabel bPropTxt;

    public UIButton btnAddInvite;
    public UIButton btnReady;
    public UILabel btnReadyTxt;

    // inject - type
    public UIToggle intglTypeCreate;
    public UIToggle intglTypeAverage;
    public UIToggle intglTypeChallenge;
    // prop - type
    public UIToggle propTypeCreate;
    public UIToggle propTypeChallenge;


    /// <summary>
    /// Room state shared by every handler; injectionType is 0, 1 or 2 and propType 0 or 1, matching
    /// the Create, Average and Challenge toggles, and index selects an entry of injectionValues.
    /// </summary>
    public ESChallengeRoomInfo mRoomInfo;

    void Start()
    {
        // goldItem is the template that UpdateUIGrid clones; the clones are activated there, so
        // the template itself stays hidden.
        goldItem.SetActive(false);
        GameRunningData.Instance.ConfigHoverChat(ChatParent, HoverChatPrefabs, NewChat.part.ChatType.Chat_ALL, false);
        UIEventListener.Get(btnReady.gameObject).onClick = OnBtnReadyClick;
        UIEventListener.Get(intglTypeCreate.gameObject).onClick = OntglTypeCreateClick;
        UIEventListener.Get(intglTypeAverage.gameObject).onClick = OntglTypeAverageClick;
        UIEventListener.Get(intglTypeChallenge.gameObject).onClick = OntglTypeChallengeClick;

        UIEventListener.Get(propTypeCreate.gameObject).onClick = OnpropTypeCreateClick;
        UIEventListener.Get(propTypeChallenge.gameObject).onClick = OnpropTypeChallengeClick;

        InviteInputWindow.SetActive(false);
        InitTestData();
        UpdateRoomInfos();
    }

    public override void Init()
    {
        base.Init();

    }
    public void Close()
    {
        base.Close();
    }

    void InitTestData()
    {
        mRoomInfo = new ESChallengeRoomInfo();
        mRoomInfo.roomId = 100003;
        mRoomInfo.mPlayer1 = GetPlayerInfo();
        // Both players get the same profile from GetPlayerInfo, each with isRoomHost 1, so
        // mPlayer1 is treated as the host.
        mRoomInfo.mPlayer2 = GetPlayerInfo();

        mRoomInfo.injectionType = 1;
        mRoomInfo.gamePropId = 8010320;
        mRoomInfo.gamePropNum = 1;
        mRoomInfo.propType = 1;
        mRoomInfo.index = 0;
        mRoomInfo.injectionCount = 4;
        mRoomInfo.injectionValues = new int[] { 1000, 2000, 3000, 4000 };
    }

    ESChallengeRoomPlayerInfo GetPlayerInfo()
    {
        return new ESChallengeRoomPlayerInfo()
        {
            playerid = 12,
            level = 20,
            viplevel = 4,
            name = "player",
            icon = 12010101,
            country = 1003,
            injection = 1,
            isInjection = 1,
            propId = 8010320,
            propNum = 1,
            isProp = 1,
            isRoomHost = 1,
            isReady = 1,
            camp = 1
        };
    }

    // 初始化界面显示信息
    public void UpdateRoomInfos()
    {
        // 房间ID
        roomIdTxt.text = LanguageManager.GetText("WINESCHALLENGE_LABEL_ROOMID") + mRoomInfo.roomId;

        // 房间充值值
        roomGoldTxt.text = mRoomInfo.injectionValues[mRoomInfo.index].ToString();
        // 房间充值规则
        if (mRoomInfo.injectionType == 0)
        {
            // Codes outside 0 to 2 leave every injection toggle as it was, and prop codes outside
            // 0 and 1 do the same below.
            intglTypeCreate.value = true;
        }
        else if (mRoomInfo.injectionType == 1)
        {
            intglTypeAverage.value = true;
        }
        else if (mRoomInfo.injectionType == 2)
        {
            intglTypeChallenge.value = true;
        }
        // 房间出道具规则
        if (mRoomInfo.propType == 0)
        {
            propTypeCreate.value = true;
        }
        else if (mRoomInfo.propType == 1)
        {
            propTypeChallenge.value = true;
        }

        // 创建人名字
        // 挑战人名字
        string name1 = string.Empty;
        // name1 and camp1 always belong to the host, which is mPlayer1 when its isRoomHost is 1
        // and otherwise mPlayer2; name2 and camp2 belong to the other player.
        int camp1 = 1;
        string str1 = string.Empty;
        string name2 = string.Empty;
        int camp2 = 1;
        string str2 = string.Empty;

        if (mRoomInfo.mPlayer1.isRoomHost == 1)
        {
            name1 = mRoomInfo.mPlayer1.name;
            camp1 = mRoomInfo.mPlayer1.camp;
            name2 = mRoomInfo.mPlayer2.name;
            camp2 = mRoomInfo.mPlayer2.camp;
        }
        else
        {
            name1 = mRoomInfo.mPlayer2.name;
            camp1 = mRoomInfo.mPlayer2.camp;
            name2 = mRoomInfo.mPlayer1.name;
            camp2 = mRoomInfo.mPlayer1.camp;
        }
        // The prefixes are NGUI colour tags; the host gets the first tag when its camp is 1 and
        // the pair swaps otherwise, so each camp keeps one colour whichever player hosts.
        if (camp1 == 1)
        {
            str1 = "[39b7ff]";
            str2 = "[dd7375]";
        }
        else
        {
            str1 = "[dd7375]";
            str2 = "[39b7ff]";
        }
        // Injection payer label: type 0 shows the host, 1 a localized average text and 2 the other
        // player; with the defaults, type 1 shows the average text.
        if (mRoomInfo.injectionType == 0)
        {
            roomTypeTxt.text = str1 + name1;
        }
        else if (mRoomInfo.injectionType == 1)
        {
            roomTypeTxt.text = LanguageManager.GetText("WINESCHALLENGE_LABEL_AVERAGE");
        }
        else if (mRoomInfo.injectionType == 2)
        {
            roomTypeTxt.text = str2 + name2;
        }
        // Prop payer label: type 0 shows the host and type 1 the other player, who is the one
        // shown for the default propType 1.
        if (mRoomInfo.propType == 0)
        {
            roomPropPayTxt.text = str1 + name1;
        }
        else if (mRoomInfo.propType == 1)
        {
            roomPropPayTxt.text = str2 + name2;
        }
        Item itemData = XmlsManager.Inst.item.getDataById(mRoomInfo.gamePropId);
        // Shows the room prop as its name, then X and the count, so a count of 1 gives the name
        // followed by X1.
        roomPropTxt.text = itemData.name + " X" + mRoomInfo.gamePropNum;

        UpdateUIGrid();
        UpdateRoomPlayerInfo();
    }

    /// <summary>
    /// 更新队ItemGrid
    /// </summary>
    void UpdateUIGrid()
    {

        // Existing grid children are reused by position and the rest cloned from goldItem: with 2
        // children and injectionCount 4, children 0 and 1 are reused and items 2 and 3 are added.
        List<Transform> children = uiGrid.GetChildList();
        int count = children.Count;
        for (int i = 0; i < mRoomInfo.injectionCount; i++)
        {
            GameObject item = null;
            if (i < count)
            {
                item = children[i].gameObject;
            }
            else
            {
                item = NGUITools.AddChild(uiGrid.gameObject, goldItem);
            }
            // The index is stored as the object name so OnBtnGoldItemClick can parse it back with
            // int.Parse.
            item.name = string.Empty + i;
            item.SetActive(true);

            UILabel label = item.GetComponentInChildren<UILabel>();
            label.text = string.Empty + mRoomInfo.injectionValues[i];

            Transform select = item.transform.FindChild("select");
            // Only the item at mRoomInfo.index shows its select marker; with the defaults, that is
            // the 1000 item at index 0.
            if (i == mRoomInfo.index)
            {
                select.gameObject.SetActive(true);
            }
            else
            {
                select.gameObject.SetActive(false);
            }
            UIEventListener.Get(item).onClick = OnBtnGoldItemClick;
        }
        // When the child count differs from injectionCount, layout is left to a coroutine instead
        // of repositioning now.
        if (count != mRoomInfo.injectionCount)
        {
            StartCoroutine(coUpdateUIGrid());
        }
    }

    IEnumerator coUpdateUIGrid()
    {
        // Waiting for the end of the frame lets the children added this frame exist before the
        // grid is enabled and repositioned.
        yield return new WaitForEndOfFrame();
        uiGrid.enabled = true;
        uiGrid.Reposition();
    }

    /// <summary>
    /// 更新玩家1，2的显示信息
    /// </summary>
    public void UpdateRoomPlayerInfo()
    {
        ESChallengeRoomPlayerInfo player1 = mRoomInfo.mPlayer1;
        // Player 1 always fills the a widgets and player 2 the b widgets; the house icon marks
        // whichever has isRoomHost 1.
        if (player1.isRoomHost == 1)
        {
            aHouseIcon.SetActive(true);
        }
        else
        {
            aHouseIcon.SetActive(false);
        }

        // Icon ids of 0 or less hide the head sprite instead of loading a portrait.
        if (player1.icon > 0)
        {
            aHeadIcon.gameObject.SetActive(true);
            UITools.SetHeadPortrait(aHeadIcon, player1.icon);
        }
        else
        {
            aHeadIcon.gameObject.SetActive(false);
        }
        // The atlas is chosen from the sprite name, so spriteName is set first.
        aLevelIcon.spriteName = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(player1.level).icon;
        aLevelIcon.atlas = UITools.UpdateAtlas(aLevelIcon.spriteName);
        aNameTxt.text = player1.name;
        aVipIcon.spriteName = UITools.GetVipIcon(player1.viplevel);
        Country cData = Combat.VirtualData.Inst.country.GetDataByID(player1.country);
        // A country id with no data leaves the flag as it was.
        if (cData != null)
        {
            aCountry.atlas = UITools.UpdateAtlas(cData.flge);
            aCountry.spriteName = cData.flge;
            aCountry.gameObject.SetActive(true);
        }

        aInjectionTxt.text = string.Empty + player1.injection;

        Item itemData = XmlsManager.Inst.item.getDataById(player1.propId);
        if (itemData != null)
        {
            aPropTxt.text = itemData.name + " X" + player1.propNum;
        }
        // propNum 0 replaces the item text with a localized no-prop label, even when the item was
        // found.
        if (player1.propNum == 0)
        {
            aPropTxt.text = LanguageManager.GetText("WINESCHALLENGE_LABEL_DONOT");
        }


        ESChallengeRoomPlayerInfo player2 = mRoomInfo.mPlayer2;
        if (player2.isRoomHost == 1)
        {
            bHouseIcon.SetActive(true);
        }
        else
        {
            bHouseIcon.SetActive(false);
        }
        if (player2.icon > 0)
        {
            bHeadIcon.gameObject.SetActive(true);
            UITools.SetHeadPortrait(bHeadIcon, player2.icon);
        }
        else
        {
            bHeadIcon.gameObject.SetActive(false);
        }

        bLevelIcon.spriteName = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(player2.level).icon;
        bLevelIcon.atlas = UITools.UpdateAtlas(bLevelIcon.spriteName);
        bNameTxt.text = player2.name;
        bVipIcon.spriteName = UITools.GetVipIcon(player2.viplevel);
        Country cData2 = Combat.VirtualData.Inst.country.GetDataByID(player2.country);
        if (cData2 != null)
        {
            bCountry.atlas = UITools.UpdateAtlas(cData2.flge);
            bCountry.spriteName = cData2.flge;
            bCountry.gameObject.SetActive(true);
        }

        bInjectionTxt.text = string.Empty + player2.injection;

        Item itemData2 = XmlsManager.Inst.item.getDataById(player2.propId);
        if (itemData2 != null)
        {
            bPropTxt.text = itemData2.name + " X" + player2.propNum;
        }
        if (player2.propNum == 0)
        {
            bPropTxt.text = LanguageManager.GetText("WINESCHALLENGE_LABEL_DONOT");
        }
    }

    #region Button Lisenter

    void OnBtnGoldItemClick(GameObject gameObj)
    {
        // Depends on UpdateUIGrid naming each item after its index; the highlight and the gold
        // label change only on the next UpdateRoomInfos.
        int index = int.Parse(gameObj.name);
        mRoomInfo.index = index;
    }

    void OnBtnInviteClick(GameObject gameObj)
    {
        InviteInputWindow.SetActive(true);
    }

    void OnBtnReadyClick(GameObject gameObj)
    {
        // The ready button redraws the whole room from mRoomInfo, picking up any codes the toggles
        // and gold items stored.
        UpdateRoomInfos();
    }
    void OntglTypeCreateClick(GameObject gameObj)
    {
        // Each rule toggle handler only stores its code, and UpdateRoomInfos reads it back later.
        mRoomInfo.injectionType = 0;
    }
    void OntglTypeAverageClick(GameObject gameObj)
    {
        mRoomInfo.injectionType = 1;
    }

    void OntglTypeChallengeClick(GameObject gameObj)
    {
        mRoomInfo.injectionType = 2;
    }
    void OnpropTypeCreateClick(GameObject gameObj)
    {
        mRoomInfo.propType = 0;
    }
    void OnpropTypeChallengeClick(GameObject gameObj)
    {
        mRoomInfo.propType = 1;
    }
    #endregion
}
