/*
 * Decodes the reply to a request for the player's basic profile, copies it onto the local player
 * record in GameProData, posts notification 20 and then starts the UDP channel. Every read
 * advances the stream, so the fields must be read in exactly the server's order. Some fields are
 * read and not stored, but they still have to be consumed to reach the fields that follow.
 */
using CS.Net;
using UnityEngine;


/// <summary>
///		客户端申请角色基本信息返回
/// </summary>
public class NetReceiveRoleBasicData
{
	// The UDP channel's address.
	public static string UdpIP = "203.0.113.10";
	/// <summary>
	/// The UDP channel uses this port together with UdpIP when it is started at the end of the
	/// constructor.
	/// </summary>
	public static int UdpPort = 20000;

	public NetReceiveRoleBasicData (NetPacket pack)
	{
        Debug.Log("\t玩家基本信息的返回");

		NetBitStream _NetBitStream = new NetBitStream ();
		_NetBitStream.BeginRead (pack);

		//玩家Id
		int userID = _NetBitStream.ReadInt ();

        //所属国家Id
        int countryId = _NetBitStream.ReadInt();

        //头像
		int icon = _NetBitStream.ReadInt ();

        //是否修改过名称
        int ischange=_NetBitStream.ReadInt ();

		//玩家名
		string userName =_NetBitStream.ReadFixLengthString (32);

        //玩家性别
        int sex = _NetBitStream.ReadInt ();

		//玩家游戏拥有的金币
		int HaveGoldValue = _NetBitStream.ReadInt ();

		//玩家拥有元宝
		int HaveIngotValue = _NetBitStream.ReadInt ();

        //荣誉值
        int honor = _NetBitStream.ReadInt();

        //英雄等级
        int heroLv = _NetBitStream.ReadInt();

        //英雄经验
        int heroExp = _NetBitStream.ReadInt();
        // Not stored, but reading it moves the stream past this slot so that the praise count
        // lines up.
        int unusedValue = _NetBitStream.ReadInt();
        //被赞
        int bePraiseCount = _NetBitStream.ReadInt();
        //被踢成黑名单
        int beKickToBlack = _NetBitStream.ReadInt();
        //枪械默认值
        int canHasGunMaxCount = _NetBitStream.ReadInt();
        //道具默认值
        int canHasPropsMaxCount = _NetBitStream.ReadInt();
        //碎片默认值
        int canHasDebrisMaxCount = _NetBitStream.ReadInt();


		GameProData.Inst ().player.me.playerID = userID;
		GameProData.Inst ().player.me.playerName = userName;
		GameProData.Inst ().player.me.sex = sex;
        GameProData.Inst().player.me.gameGold = HaveGoldValue;
		GameProData.Inst ().player.me.gameIngot = HaveIngotValue;
        GameProData.Inst().player.me.honor = honor;
        //等级
        GameProData.Inst().player.me.level = heroLv;
        GameProData.Inst().player.me.exp = heroExp;
        GameProData.Inst().player.me.bePraiseCount = bePraiseCount;
        GameProData.Inst().player.me.beKickToBlack = beKickToBlack;
        GameProData.Inst().player.me.canHasGunMaxCount = canHasGunMaxCount;
        GameProData.Inst().player.me.canHasPropsMaxCount = canHasPropsMaxCount;
        GameProData.Inst().player.me.canHasDebrisMaxCount = canHasDebrisMaxCount;

        // Runs after the raw name has been stored and replaces it with the form returned by
        // GetNormalName.
        GameProData.Inst().player.me.playerName = GameStaticData.GetNormalName(GameProData.Inst().player.me.playerName);

        ReceiveNotify.AddMessage(20);

		// Runs last, after the whole profile has been written.
		UDP.Inst.Start(UdpIP,UdpPort);
	}
}
