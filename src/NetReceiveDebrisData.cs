/*
 * Reads a debris id and count, keeping both in fields of the receiver. It looks up the matching
 * fragment item in XmlsManager's fragment data, sets its num to the received count and adds it to
 * ItemsDataManager.
 */
using CS.Net;


public class NetReceiveDebrisData
{
    int vDebrisId;
    int vDebrisNum;
    public NetReceiveDebrisData(NetPacket packet)
    {
        NetBitStream mReceiveNetBitStream = new NetBitStream();
        mReceiveNetBitStream.BeginRead(packet);
        int size = mReceiveNetBitStream.ReadInt();
        vDebrisId = mReceiveNetBitStream.ReadInt();
        vDebrisNum = mReceiveNetBitStream.ReadInt();

        DataItemForDebeis vDebeisData = XmlsManager.Inst._FragmentData.getDataByXmlIdToDataFragmenItem(vDebrisId);
        UnityEngine.Debug.Log("vDebeisData = " + vDebeisData.imageURL.ToString());
        UnityEngine.Debug.Log("vDebeisData7242ID = " + vDebeisData.id);
        UnityEngine.Debug.Log("vDebeisDataID = " + vDebrisId);
        vDebeisData.num = vDebrisNum;
        GameProData.Inst().ItemsDataManager.AddDebrisItemData(vDebeisData);
    }
}
