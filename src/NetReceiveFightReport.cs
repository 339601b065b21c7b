/*
 * Handles the reply to a match report: it reads the header int, a result code, the reported player
 * id, two more ids and six trailing ints, then reacts to the result.
 */
using UnityEngine;



using CS.Net;

public class NetReceiveFightReport
{
    public NetReceiveFightReport(NetPacket package)
    {
        NetBitStream inputStream = new NetBitStream();
        inputStream.BeginRead(package);

        int protocalID = inputStream.ReadInt();


        int result = inputStream.ReadInt();
        int reportID = inputStream.ReadInt();
        int id2 = inputStream.ReadInt();
        int id3 = inputStream.ReadInt();
        // The six trailing ints are read and discarded.
        for (int i = 0; i < 6; i++)
        {
            int id4 = inputStream.ReadInt();
        }

        switch (result)
        {
            // Success marks the report in GameStaticData, shows a tip and records the id in
            // DataJubaoManager. Code 1 only shows the failure tip; other codes do nothing.
            case 0:
                Debug.Log("举报成功");
                GameStaticData.ISReport = true;
                GameStaticData.ReportPlayerID = reportID;
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.FIGHT_REPORT_SUCCESSFUL) });
                DataJubaoManager.Inst.AddJubaoData(reportID);
                break;
            case 1:
                Debug.Log("举报失败");
                TipExpand.AddTipMsg(this, TipType.DEFAULT, new object[] { LanguageManager.GetText(LanguageKey.FIGHT_REPORT_FAILURE) });
                break;
        }
    }

}
