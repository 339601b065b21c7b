/*
 * Reads the unlock state of weapon groups. After the message id, MsgPlayerPackageUnlock reads ten
 * ints: the user id, five unlock flags for groups three to seven, and four times for groups four
 * to seven. It marks the first two weapon slots open and copies each flag into weaponOpenArray and
 * into a boolean on the player. It then stores the times and registers with MsgSender.
 */
using UnityEngine;
using CS.Net;
//玩家背包解锁界面消息
public class NetReceivePlayerPackageUnlock {

	public NetReceivePlayerPackageUnlock (NetPacket packet)
	{
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(packet);
        ushort msgType = 0;
        bs.TOID(out msgType);

        MsgPlayerPackageUnlock message=new MsgPlayerPackageUnlock(bs,msgType);
	}
}
public class MsgPlayerPackageUnlock:MsgBase
{
	/// <summary>
	/// The trailing numbers give each field's read position in the ten-int payload.
	/// </summary>
	private int userId;//0
	private int Unlock3;//1
	private int Unlock4;//2
	private int Unlock5;//3
	private int Unlock6;//4
	private int Unlock7;//5
	private int lock4Time;//6
	private int lock5Time;//7
	private int lock6Time;//8
	private int lock7Time;//9
	public MsgPlayerPackageUnlock(NetBitStream bs,ushort msgid):base(msgid)
	{
		userId=bs.ReadInt();
		Unlock3 =bs.ReadInt();
		Unlock4 =bs.ReadInt();
		Unlock5 =bs.ReadInt();
		Unlock6 =bs.ReadInt();
		Unlock7 =bs.ReadInt();
		lock4Time=bs.ReadInt();
		lock5Time=bs.ReadInt();
		lock6Time=bs.ReadInt();
		lock7Time=bs.ReadInt();

		// Slots 0 and 1 are set open on every packet; only slots 2 to 6 depend on the flags.
		GameProData.Inst().equipList.weaponOpenArray[0] = 1;
		GameProData.Inst().equipList.weaponOpenArray[1] = 1;
		//第三组枪械解锁状态
		GameProData.Inst().player.me.UnlockGunGroupThree = Unlock3==1?true:false;

		// The array takes the raw flag, while the boolean above is true only for exactly 1; for
		// example, a flag of 2 stores 2 here but false there.
		GameProData.Inst().equipList.weaponOpenArray[2] = Unlock3;
		GameProData.Inst().player.me.UnlockGunGroupFour = Unlock4==1?true:false;
		GameProData.Inst().player.me.UnlockGunGroupFive = Unlock5==1?true:false;
		GameProData.Inst().player.me.UnlockGunGroupSix = Unlock6==1?true:false;
		GameProData.Inst().player.me.UnlockGunGroupSeven = Unlock7==1?true:false;

		// Times exist only for groups four to seven; the payload has none for group three.
		GameProData.Inst().player.me.GunGroupFourTime = lock4Time;
		GameProData.Inst().player.me.GunGroupFiveTime = lock5Time;
		GameProData.Inst().player.me.GunGroupSixTime = lock6Time;
		GameProData.Inst().player.me.GunGroupSevenTime = lock7Time;


		GameProData.Inst().equipList.weaponOpenArray[3] = Unlock4;
		GameProData.Inst().equipList.weaponOpenArray[4] = Unlock5;
		GameProData.Inst().equipList.weaponOpenArray[5] = Unlock6;
		GameProData.Inst().equipList.weaponOpenArray[6] = Unlock7;

		MsgSender.Instance.AddMsg(this);
	}
}
