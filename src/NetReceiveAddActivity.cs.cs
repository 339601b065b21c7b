/// <summary>
/// Reads a user id and an activity serial from the packet, looks the serial up in the activity
/// table and, when found, copies its settings into a new DataActivity added to GameProData; an
/// unknown serial adds nothing, and no message is queued either way.
/// </summary>
public class NetReceiveAddActivity
{
    public NetReceiveAddActivity(CS.Net.NetPacket packet)
    {
        CS.Net.NetBitStream bit = new CS.Net.NetBitStream();
        bit.BeginRead(packet);
        int userid = bit.ReadInt();
        int serial = bit.ReadInt();

        DataActivity data = null;
        Activity act = XmlsManager.Inst.activity.getDataById(serial);
        if (act != null)
        {
            data = new DataActivity();
            data.id = act.serial;
            data.type = (ActivityType)act.activityid;
            data.groundId = act.groupid;
            data.icon = act.icon;
            data.periodic = act.periodic.ToString();
            data.title = act.title;
            data.titleIcon = act.titleicon;
            data.activityShow = act.button == 1 ? true : false;
            data.TitleDes = act.title;
            data.Des = act.des;
            data.parameter = act.parameter.ToString();
            GameProData.Inst().ActivityData.AddActivityData(data);
        }
    }
}
