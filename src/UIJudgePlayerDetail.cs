/*
 * Shows a popup with the career stats of a player picked on the judge scoreboard, placed beside
 * the left or right column. Human players' data comes from a server reply that is caught by a
 * broadcast listener and cached by player ID. Bots get data made up from the local player's own
 * stats, cached by owner ID. Both live in one dictionary, and each lookup is shown as lines of
 * localized text.
 */
using UnityEngine;
using Fighting;
using System.Text;
using System.Collections.Generic;

public class UIJudgePlayerDetail : MonoBehaviour {
    public Transform tfPosLeft;
    public Transform tfPosRight;
    public UILabel txtName;
    public UILabel txtDesc;
    private UIVisibleCtl visibleCtl;
    /// <summary>
    /// Human entries are keyed by playerID and bot entries by ownerID, in the same dictionary.
    /// </summary>
    private Dictionary<int, DataOtherPlayer> dicPlayerDatas = new Dictionary<int, DataOtherPlayer>();

    void Awake()
    {
        visibleCtl = GetComponent<UIVisibleCtl>();
    }

	void Start () {
        // The listener is keyed by the reply message ID as a string, and OnDestroy releases it by
        // the same key.
        Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(((ushort)(ClientToServerMsgName.NetSendGetOtherPlayerDataForJudgeId)).ToString(), OnReceiveGetPlayerData);
	}

    private void OnReceiveGetPlayerData(MsgBase arg1)
    {
        MsgOtherPlayerInfo msg = arg1 as MsgOtherPlayerInfo;
        DataOtherPlayer player = msg.playerData;

        // A repeated reply is shown but does not replace the cached entry.
        if (!dicPlayerDatas.ContainsKey(player.id))
        {
            dicPlayerDatas.Add(player.id, player);
        }
        ShowPlayerDetails(player);
    }

    public void OnDestroy()
    {
        Broadcast.BroadcastMsg.Instance.ReleaseListener(((ushort)(ClientToServerMsgName.NetSendGetOtherPlayerDataForJudgeId)).ToString());
        dicPlayerDatas.Clear();
        dicPlayerDatas = null;
    }

    internal void Show(FightPlayerData player, UIJudgeItem.ELeftRight leftOrRight)
    {
        visibleCtl.Show();
        // Any other side value leaves the popup where it already is.
        if (leftOrRight == UIJudgeItem.ELeftRight.Left)
        {
            this.transform.position = tfPosLeft.position;
        }
        else if (leftOrRight == UIJudgeItem.ELeftRight.Right)
        {
            this.transform.position = tfPosRight.position;
        }
        if (!player.IsBot)
        {
            if (dicPlayerDatas.ContainsKey(player.playerID))
            {
                ShowPlayerDetails(dicPlayerDatas[player.playerID]);
            }
            else
            {
                // For an uncached human, this only builds a request object and shows nothing yet.
                NetSendGetOtherPlayerDataForRankList netRequest = new NetSendGetOtherPlayerDataForRankList(player.playerID);
            }
        }
        else
        {
            DataOtherPlayer dataNeedGen = null;
            if (dicPlayerDatas.ContainsKey(player.ownerID))
            {
                dataNeedGen = dicPlayerDatas[player.ownerID];
            }
            else
            {
                dataNeedGen = GenARandomDataForBot();
                dicPlayerDatas.Add(player.ownerID, dataNeedGen);
            }
            ShowPlayerDetails(dataNeedGen);
        }
    }

    /// <summary>
    /// A bot's stats copy the local player's level, kills, headshots, deaths and fight count, and
    /// have no escapes and no team. No name is set.
    /// </summary>
    private DataOtherPlayer GenARandomDataForBot()
    {
        DataOtherPlayer data = new DataOtherPlayer();
        data.vLevel = GameProData.Inst().player.me.level;
        data.teamId = 0;
        data.PVPData.kill = GameProData.Inst().player.me.kill;
        data.PVPData.rifleman = GameProData.Inst().player.me.rifleman;
        data.PVPData.death = GameProData.Inst().player.me.dead;
        data.PVPData.maxCount = GameProData.Inst().player.me.fightCount;
        data.PVPData.escapeCount = 0;
        return data;
    }

    private void ShowPlayerDetails(DataOtherPlayer player)
    {
        StringBuilder sb = new StringBuilder();
        // A level of 0 or less is looked up as level 1.
        Levelup lvData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(player.vLevel > 0 ? player.vLevel : 1);
        if (lvData != null)
        {
            sb.AppendLine(string.Format(LanguageManager.GetText("PLAYERDETAILRANK"), lvData.name));
        }
        GuildData teamdata = ProxyGuild.Instance.FindTeamData(player.teamId);
        // The team line is added only for a non-zero guild ID with a name.
        if (teamdata.GuildId != 0 && teamdata.Name != null)
        {
            sb.AppendLine(string.Format(LanguageManager.GetText("PLAYERDETAILTEAM"), teamdata.Name));
        }
        //生涯总击杀数
        sb.AppendLine(string.Format(LanguageManager.GetText("PLAYERDETAILKILLCOUNT"), player.PVPData.kill));
        //爆头
        sb.AppendLine(string.Format(LanguageManager.GetText("PLAYERDETAILHEADSHOTCOUNT"), player.PVPData.rifleman));
        //kd 场均击杀
        sb.AppendLine(string.Format(LanguageManager.GetText("PLAYERDETAILKD"), player.GetKD().ToString("0.0")));
        //战场总数
        sb.AppendLine(string.Format(LanguageManager.GetText("PLAYERDETAILFIGHTCOUNT"), player.PVPData.maxCount));
        //逃跑率
        sb.AppendLine(string.Format(LanguageManager.GetText("PLAYERDETAILEXITRATE"), player.GetExitRate().ToString("0.0")));
        txtName.text = player.vPlayerName;
        txtDesc.text = sb.ToString();
    }

    internal void Hide()
    {
        visibleCtl.Hide();
    }
}
