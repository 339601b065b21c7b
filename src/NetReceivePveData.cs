/*
 * Stores the result of a finished PVE stage and opens the next one. The stage's score, stars and
 * completion count go into pvePlotManager together with the map taken from the pvedate table. When
 * the table gives a next id, that stage is added with only its id and map.
 */
using UnityEngine;
using CS.Net;

/**
 * 单关卡数据，完成时接收数据
 * */
public class NetReceivePveData {

    public NetReceivePveData(NetPacket package)
    {
        NetBitStream bs = new NetBitStream();

        bs.BeginRead(package);

        int userId = bs.ReadInt();
        int scriptId = bs.ReadInt();
        int score = bs.ReadInt();
        int star = bs.ReadInt();
        int overNum = bs.ReadInt();
        DataSmallChapter data = new DataSmallChapter();
        data.id = scriptId;
        data.star = star;
        data.score = score;
        data.overNum = overNum;
        // The stage must exist in pvedate, since its map field is read directly from the lookup
        // result.
        data.mapStr = XmlsManager.Inst.pvedate.getDataById(scriptId).map;

        GameProData.Inst().pvePlotManager.AddOrRefreshData(data);

        int tempId = XmlsManager.Inst.pvedate.GetNextId(data.id);
        // GetNextId returning 0 means there is no next stage, so nothing more is added.
        if (tempId != 0)
        {
            Pvedate pveData = XmlsManager.Inst.pvedate.getDataById(tempId);
      

            DataSmallChapter newSmallPlotdata = new DataSmallChapter();
            newSmallPlotdata.id = pveData.id;
            newSmallPlotdata.mapStr = pveData.map;

            GameProData.Inst().pvePlotManager.AddOrRefreshData(newSmallPlotdata);
        }
    }
}
