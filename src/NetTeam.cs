/*
 * Decodes team member, join and notice packets from the server into queued messages, and encodes
 * team and honor-shop requests for the server. Every receiver here follows one path: a NetReceive
 * wrapper opens a CS.Net.NetBitStream, reads the message id with TOID, and a message constructor
 * reads its fields in wire order and queues itself with MsgSender.Instance.AddMsg. Senders work
 * the other way round. A NetSend constructor takes a Req data holder, starts the stream with a
 * MessageID, and writes the holder's fields. It then calls EncodeHeader and passes the stream with
 * 0 to PhotonTool.clinet.Send. Member rows decoded by MsgTeamMemberData also override ShowState
 * and GetId from MsgBase.
 */
using UnityEngine;

/// <summary>
/// 军团成员信息
/// </summary>
public class MsgTeamMemberData : MsgBase
{
    public int UserId;      //成员唯一Id
    public int JobId;       //职称
    public int GongXian;    //本周个人贡献
    public int AllGongXian; //总贡献
    public int Level;       //等级
	public int VipLevel;    //VIP等级
    public int bOnline;     //在线状态
    public string NickName; //昵称
    public int icon;            //头 像Id
    public System.DateTime LastTime; //最后一次登录时间
	public int countryId;       //国籍
	public int uavLv;
	
	/// <summary>
	/// The constructor always overwrites this initial value when it reads uavid from the stream.
	/// </summary>
	public int uavid = 7010101;          //无人机信息
    
    /// <summary>
    /// Reads one member row in wire order: UserId, JobId, both contributions, icon, Level,
    /// VipLevel, bOnline, login time, nickname, countryId, uavid, uavLv. This differs from the
    /// declaration order, where icon comes after Level.
    /// </summary>
    public MsgTeamMemberData(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        JobId = bs.ReadInt();
        GongXian = bs.ReadInt();
        AllGongXian = bs.ReadInt();
        icon = bs.ReadInt();
        Level = bs.ReadInt();
		VipLevel = bs.ReadInt();
        bOnline = bs.ReadInt();

        // The login time arrives as an int and is converted by Utility.Time_tToDateTime.
        int time = bs.ReadInt();
        LastTime = new System.DateTime();
        LastTime = Utility.Time_tToDateTime(time);

        // The nickname has a fixed 32 width, the same width used for names in the guild log and
        // join requests.
        NickName = bs.ReadFixLengthString(32);
		countryId = bs.ReadInt();
		uavid = bs.ReadInt();
		uavLv = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }

    /// <summary>
    /// 是否在线显示
    /// </summary>
    /// <returns></returns>
    public override bool ShowState()
    {
        // Any nonzero bOnline counts as online. For example, 1 or 2 return true, and only 0
        // returns false.
        if (bOnline != 0)
            return true;
        return false;
    }

    /// <summary>
    /// 获得整理排序所用的Id
    /// </summary>
    /// <returns></returns>
    public override int GetId()
    {
        return UserId;
    }
}


public class NetReceiveTeamMemberJoin
{
    public NetReceiveTeamMemberJoin(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamMemberJoin msg = new MsgTeamMemberJoin(bs, id);
    }
}
/// <summary>
/// Join outcome, read as three ints: UserId, Result, MemberId.
/// </summary>
public class MsgTeamMemberJoin : MsgBase
{
    public int UserId;
    public int Result;
    public int MemberId;
    public MsgTeamMemberJoin(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        MemberId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetReceiveTeamMemberJoinRemove
{
    public NetReceiveTeamMemberJoinRemove(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamMemberJoinRemove msg = new MsgTeamMemberJoinRemove(bs, id);
    }
}
public class MsgTeamMemberJoinRemove : MsgBase
{
    public int UserId;
    public MsgTeamMemberJoinRemove(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // Carries a single int, the same layout as MsgTeamMemberRemove; only the message type
        // tells them apart.
        UserId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetReceiveTeamMemberJoinReq
{
    public NetReceiveTeamMemberJoinReq(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamMemberJoinReq msg = new MsgTeamMemberJoinReq(bs, id);
    }
}
/// <summary>
/// Applicant row. icon is read second, before Level, although it is declared last. CreateTime stays
/// a raw int, unlike LastTime on member rows.
/// </summary>
public class MsgTeamMemberJoinReq : MsgBase
{
    public int UserId;
    public int Level;
    public int VipLevel;
    public int CreateTime;
    public int Online;
    public string NickName;
    public int icon;
    public MsgTeamMemberJoinReq(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        icon = bs.ReadInt();
        Level = bs.ReadInt();
		VipLevel = bs.ReadInt();
        CreateTime = bs.ReadInt();
        Online = bs.ReadInt();
        NickName = bs.ReadFixLengthString(32);
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetReceiveTeamMemberRemove
{
    public NetReceiveTeamMemberRemove(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamMemberRemove msg = new MsgTeamMemberRemove(bs, id);
    }
}
/// <summary>
/// Member removal carries only UserId. Whatever handles the queued message acts on the type and
/// this one id.
/// </summary>
public class MsgTeamMemberRemove : MsgBase
{
    public int UserId;
    public MsgTeamMemberRemove(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetReceiveTeamMemberUavChange
{
    public NetReceiveTeamMemberUavChange(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamMemberUavChange msg = new MsgTeamMemberUavChange(bs, id);
    }
}
/// <summary>
/// 军团成员无人机变更。
/// </summary>
public class MsgTeamMemberUavChange : MsgBase
{
	public int userId;
	public int countryId;
	public int uavId;
	public int uavLevel;
	/// <summary>
	/// Four ints in order: userId, countryId, uavId, uavLevel. These are the same country and drone
	/// values that close a member row.
	/// </summary>
	public MsgTeamMemberUavChange(CS.Net.NetBitStream bs, ushort msgid)
		: base(msgid)
	{
		userId = bs.ReadInt();
		countryId = bs.ReadInt();
		uavId = bs.ReadInt();
		uavLevel = bs.ReadInt();
		MsgSender.Instance.AddMsg(this);
	}
}


public class NetReceiveTeamNoticeUpdate
{
    public NetReceiveTeamNoticeUpdate(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamNoticeUpdate msg = new MsgTeamNoticeUpdate(bs, id);
    }
}
public class MsgTeamNoticeUpdate : MsgBase
{
    public int UserId;
    public int TeamId;
    public string Notice;
    public MsgTeamNoticeUpdate(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        TeamId = bs.ReadInt();
        // The notice is a fixed 255-width string, the width NetSendTeamUpdateNotice writes. It
        // then goes through GameStaticData.GetNormalName.
        Notice = bs.ReadFixLengthString(255);
        Notice = GameStaticData.GetNormalName(Notice);
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetReceiveTeamRejectMemberJoin
{
    public NetReceiveTeamRejectMemberJoin(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamRejectMemberJoin msg = new MsgTeamRejectMemberJoin(bs, id);
    }
}
/// <summary>
/// Rejection outcome, read as four ints: UserId, Result, TeamId, MemberId.
/// </summary>
public class MsgTeamRejectMemberJoin : MsgBase
{
    public int UserId;
    public int Result;
    public int TeamId;
    public int MemberId;
    public MsgTeamRejectMemberJoin(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        TeamId = bs.ReadInt();
        MemberId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetReceiveTeamRemoveTeam
{
    public NetReceiveTeamRemoveTeam(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamRemoveTeam msg = new MsgTeamRemoveTeam(bs, id);
    }
}
/// <summary>
/// Team removal, read as UserId then TeamId.
/// </summary>
public class MsgTeamRemoveTeam : MsgBase
{
    public int UserId;
    public int TeamId;
    public MsgTeamRemoveTeam(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        TeamId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetReceiveTeamSwapCaptain
{
    public NetReceiveTeamSwapCaptain(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamSwapCaptain msg = new MsgTeamSwapCaptain(bs, id);
    }
}
/// <summary>
/// Captain-swap outcome, read as UserId, Result, MemberId.
/// </summary>
public class MsgTeamSwapCaptain : MsgBase
{
    public int UserId;
    public int Result;
    public int MemberId;
    public MsgTeamSwapCaptain(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        MemberId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetReceiveTeamUpdateNoticeResult
{
    public NetReceiveTeamUpdateNoticeResult(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamUpdateNoticeResult msg = new MsgTeamUpdateNoticeResult(bs, id);
    }
}
/// <summary>
/// Same notice layout as MsgTeamNoticeUpdate, with Result read between UserId and TeamId.
/// </summary>
public class MsgTeamUpdateNoticeResult : MsgBase
{
    public int UserId;
    public int Result;
    public int TeamId;
    public string Notice;
    public MsgTeamUpdateNoticeResult(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        Result = bs.ReadInt();
        TeamId = bs.ReadInt();
        Notice = bs.ReadFixLengthString(255);
        Notice = GameStaticData.GetNormalName(Notice);
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetReceiveTeamUserCountChange
{
    public NetReceiveTeamUserCountChange(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamUserCountChange msg = new MsgTeamUserCountChange(bs, id);
    }
}
/// <summary>
/// Capacity update, read as five ints ending with UserCount, ExpandCount and MaxCount. No relation
/// among them is computed or checked here.
/// </summary>
public class MsgTeamUserCountChange : MsgBase
{
    public int UserId;
    public int TeamId;
    public int UserCount;
    public int ExpandCount;
    public int MaxCount;
    public MsgTeamUserCountChange(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        UserId = bs.ReadInt();
        TeamId = bs.ReadInt();
        UserCount = bs.ReadInt();
        ExpandCount = bs.ReadInt();
        MaxCount = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetReceiveteamMemberDataOver
{
    public NetReceiveteamMemberDataOver(CS.Net.NetPacket package)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginRead(package);
        ushort id;
        bs.TOID(out id);
        MsgTeamMemberDataOver msg = new MsgTeamMemberDataOver(bs, id);
    }
}
/// <summary>
/// 军团成员数据发送结束
/// </summary>
public class MsgTeamMemberDataOver : MsgBase
{
    public int UserId;
    public MsgTeamMemberDataOver(CS.Net.NetBitStream bs, ushort msgid)
        : base(msgid)
    {
        // Reads one int. The summary above gives its role in ending a member data burst.
        UserId = bs.ReadInt();
        MsgSender.Instance.AddMsg(this);
    }
}


public class NetSendAppointMember
{
    /// <summary>
    /// Writes UserId, MemberId, JobId from the holder in that order; the server reads them by
    /// position.
    /// </summary>
    public NetSendAppointMember(ReqTeamAppointMember msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamAppointMember);
        bs.WriteInt(msg.UserId);
        bs.WriteInt(msg.MemberId);
        bs.WriteInt(msg.JobId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
/// <summary>
/// Plain holder read only by NetSendAppointMember. That sender's write order, not this field order,
/// fixes the wire layout.
/// </summary>
public class ReqTeamAppointMember
{
    public int UserId;
    public int MemberId;
    public int JobId;
}


public class NetSendCreateTeam
{
    public NetSendCreateTeam(ReqTeamCreateTeam msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamCreateTeam);
        bs.WriteInt(msg.UserId);
        bs.WriteInt(msg.IconId);
		
		// The team name is written at a fixed 32 width, the same width used to read names
		// elsewhere in these files.
		bs.WriteFixLengthString(msg.NickName,32);
		
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqTeamCreateTeam
{
    public int UserId;
    public int IconId;
    public string NickName;
}


public class NetSendDeleteTeam
{
    public NetSendDeleteTeam(ReqTeamDeleteTeam msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamDeleteTeam);
        bs.WriteInt(msg.UserId);
        bs.WriteInt(msg.TeamId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqTeamDeleteTeam
{
    public int UserId;
    public int TeamId;
}


public class NetSendHonorShopBuy
{
    /// <summary>
    /// Writes only ShopId; no user id goes with this request.
    /// </summary>
    public NetSendHonorShopBuy(ReqHonorShopBuy msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqHonorShopBuy);
        bs.WriteInt(msg.ShopId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqHonorShopBuy
{
    public int ShopId;
}


public class NetSendHonorShopRefresh
{
    public NetSendHonorShopRefresh(ReqHonorShopRefresh msg)
    {
        // ReqHonorShopRefresh has no fields, so the packet holds only what BeginWrite and
        // EncodeHeader put there.
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqHonorShopRefresh);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqHonorShopRefresh
{
}


public class NetSendTeamAgreeMemberJoin
{
    /// <summary>
    /// Approval request, written as UserId then MemberId.
    /// </summary>
    public NetSendTeamAgreeMemberJoin(ReqTeamAgreeMemberJoin msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamAgreeMemberJoin);
        bs.WriteInt(msg.UserId);
        bs.WriteInt(msg.MemberId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqTeamAgreeMemberJoin
{
    public int UserId;
    public int MemberId;
}


public class NetSendTeamDeleteMember
{
    /// <summary>
    /// Uses the same two-int layout as approve, reject and captain swap; only the MessageID
    /// differs.
    /// </summary>
    public NetSendTeamDeleteMember(ReqTeamDeleteMember msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamDeleteMember);
        bs.WriteInt(msg.UserId);
        bs.WriteInt(msg.MemberId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqTeamDeleteMember
{
    public int UserId;
    public int MemberId;
}


public class NetSendTeamExit
{
    /// <summary>
    /// Exit sends only the caller's UserId, and so does the expand request below.
    /// </summary>
    public NetSendTeamExit(ReqTeamExit msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamExit);
        bs.WriteInt(msg.UserId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqTeamExit
{
    public int UserId;
}


public class NetSendTeamExpandMember
{
    public NetSendTeamExpandMember(ReqTeamExpandMember msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamExpandMember);
        bs.WriteInt(msg.UserId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqTeamExpandMember
{
    public int UserId;
}


public class NetSendTeamJoinTeam
{
    public NetSendTeamJoinTeam(ReqTeamJoinTeam msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamJoinTeam);
        bs.WriteInt(msg.UserId);
        bs.WriteInt(msg.TeamId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqTeamJoinTeam
{
    public int UserId;
    public int TeamId;
}


public class NetSendTeamLevelUpdate
{
    /// <summary>
    /// Writes four ints in order: UserId, TeamId, TeamLevel, Exp. The caller's values go out
    /// unchanged.
    /// </summary>
    public NetSendTeamLevelUpdate(ReqTeamLevelUpdate msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamLevelUpdate);
        bs.WriteInt(msg.UserId);
        bs.WriteInt(msg.TeamId);
        bs.WriteInt(msg.TeamLevel);
        bs.WriteInt(msg.Exp);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqTeamLevelUpdate
{
    public int UserId;
    public int TeamId;
    public int TeamLevel;
    public int Exp;
}


public class NetSendTeamRejectMemberJoin
{
    /// <summary>
    /// Reject request, written as UserId then MemberId, mirroring the approval layout.
    /// </summary>
    public NetSendTeamRejectMemberJoin(ReqTeamRejectMemberJoin msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamRejectMemberJoin);
        bs.WriteInt(msg.UserId);
        bs.WriteInt(msg.MemberId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqTeamRejectMemberJoin
{
    public int UserId;
    public int MemberId;
}


public class NetSendTeamSwapCaptain
{
    /// <summary>
    /// Captain-swap request, written as UserId then the MemberId of the new captain.
    /// </summary>
    public NetSendTeamSwapCaptain(ReqTeamSwapCaptain msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamSwapCaptain);
        bs.WriteInt(msg.UserId);
        bs.WriteInt(msg.MemberId);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
public class ReqTeamSwapCaptain
{
    public int UserId;
    public int MemberId;
}


public class NetSendTeamUpdateNotice
{
    /// <summary>
    /// Writes UserId, TeamId, then the notice at a fixed 255 width. This matches the width
    /// MsgTeamNoticeUpdate and MsgTeamUpdateNoticeResult read back.
    /// </summary>
    public NetSendTeamUpdateNotice(ReqTeamUpdateNotice msg)
    {
        CS.Net.NetBitStream bs = new CS.Net.NetBitStream();
        bs.BeginWrite((ushort)MessageID.ReqTeamUpdateNotice);
        bs.WriteInt(msg.UserId);
        bs.WriteInt(msg.TeamId);
        bs.WriteFixLengthString(msg.Notice, 255);
        bs.EncodeHeader();
        PhotonTool.clinet.Send(bs, 0);
    }

}
/// <summary>
/// Holder read only by NetSendTeamUpdateNotice. Its Notice goes out at the fixed 255 width.
/// </summary>
public class ReqTeamUpdateNotice
{
    public int UserId;
    public int TeamId;
    public string Notice;
}
