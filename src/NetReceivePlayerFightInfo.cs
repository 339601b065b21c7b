/*
 * Decodes the history combat record reply. The wrapper reads the message id, then
 * MsgPlayerfightInfo reads a ushort count and that many PlayerShowData records and queues itself
 * on MsgSender. Only after that does the wrapper post notify code 33333 for the interface.
 */
using UnityEngine;
using System.Collections.Generic;
using CS.Net;

public class NetReceivePlayerfightInfo 
{

    public NetReceivePlayerfightInfo(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginRead(package);

        ushort msgId = 0;
        bs.TOID(out msgId);

        new MsgPlayerfightInfo(bs, msgId);
	   //发送消息，修改界面
        ReceiveNotify.AddMessage(33333);

    }
}

/// <summary>
/// 消息数据类
/// </summary>
public class MsgPlayerfightInfo : MsgBase
{
    public int ModeCount;//数据数量
    public List<PlayerShowData> playerList;//历史战绩数据

    //构造函浪
    public MsgPlayerfightInfo(NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        ModeCount = bs.ReadUShort();
        playerList = new List<PlayerShowData>();
        for (int i = 0; i < ModeCount; i++)
        {
            PlayerShowData data1 = new PlayerShowData();

            data1.Parse(bs);

            // A skipped record has already been parsed, so the stream stays aligned for the next
            // one; as a result ModeCount can be larger than playerList.Count.
            if (data1.ModeId == 601 || data1.ModeId == 602)//占据点传说为601， 占据点精英为602
                continue;
            playerList.Add(data1);
        }
       
        MsgSender.Instance.AddMsg(this);
    }
	
}

//历史战绩玩家信息类
public class PlayerShowData
{

    public int ModeId;//ID

    public int KillCount;//SNIPER击杀数

    public int HeadCount;//SNIPER爆头数

    public int KnifeCount;//SNIPER小刀击杀数

    public int ThrowCount;//SNIPER投掷击杀数

    public int DieCount;//SNIPER死亡数

    public int WinCount;//SNIPER胜场数

    public int TotalCount;//SNIPER总场次数( 胜场+军衔 )

    public int Score;//SCORE积分



    public PlayerShowData()
    {
        ModeId = 0;
        KillCount = 0;
        HeadCount = 0;
        KnifeCount = 0;
        ThrowCount = 0;
        DieCount = 0;
        WinCount = 0;
        TotalCount = 0;
        Score = 0;

    }
    /// <summary>
    /// Reads nine ints in field declaration order; changing this order shifts every later record in
    /// the list.
    /// </summary>
    public void Parse(NetBitStream bs)
    {
        ModeId = bs.ReadInt();
        KillCount = bs.ReadInt();
        HeadCount = bs.ReadInt();
        KnifeCount = bs.ReadInt();
        ThrowCount = bs.ReadInt();
        DieCount = bs.ReadInt();
        WinCount = bs.ReadInt();
        TotalCount = bs.ReadInt();
        Score = bs.ReadInt();
    }

}
