/*
 * Reads a user ID and a result code, logs the code at error level, and matches it against the
 * nested enum. Success shows nothing. Each of the four error values looks up its own language key
 * and shows it as a default tip. Any code outside 0 to 4 matches no case and is ignored.
 */
using UnityEngine;
using CS.Net;
public class NetReceiveOpenPacket {
	public NetReceiveOpenPacket(NetPacket package)
	{
        NetBitStream readBset = new NetBitStream();
        readBset.BeginRead(package);
        int vuserId = readBset.ReadInt();
        int vErroe = readBset.ReadInt();
        Debug.LogError("vErroe------------" + vErroe);
        // The text stays empty for success and unknown codes, and no tip is shown in those cases.
        string vLanguageText = string.Empty;
        switch (vErroe)
        {
            case (int)EReceivePakageType.Success:
                break;
            case (int)EReceivePakageType.OpenUserIdErro:
                vLanguageText = LanguageManager.GetText("GetShareID_ERROR_1");
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new string[] { vLanguageText }, null);
                break;
            case (int)EReceivePakageType.RedPakageNumEnough:
                vLanguageText = LanguageManager.GetText("ERROR_RED_PARKET_NUM_MAX");
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new string[] { vLanguageText }, null);
                break;
            case (int)EReceivePakageType.RedPakageSaveNumEnough:
                vLanguageText = LanguageManager.GetText("ERROR_SAVE_RED_PARKET_NUM_MAX");
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new string[] { vLanguageText }, null);
                break;
            case (int)EReceivePakageType.RedPakageNoExist:
                vLanguageText = LanguageManager.GetText("ERROR_RED_PARKET_NONE");
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new string[] { vLanguageText }, null);
                break;
        }
	}

    /// <summary>
    /// The cases compare against the members' implicit values, Success 0 up to RedPakageNoExist 4.
    /// Inserting or reordering members changes which packet codes map to which message.
    /// </summary>
    enum EReceivePakageType
    {
        Success,                        //红包领取成功
        OpenUserIdErro,                 //领取红包用户错误
        RedPakageNumEnough,             //领取红包已经过期
        RedPakageSaveNumEnough,         //新保存红包已领完
        RedPakageNoExist,               //可领取红包不存在
    }
}
