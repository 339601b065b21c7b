/*
 * Keeps the task list in step with the server. NetReceiveTaskData combines the task's progress
 * fields with its Mission definition, stores the result in the task manager and queues a
 * MsgReceiveTaskData. NetReceiveTaskDeleted removes a task and queues a MsgReceiveTaskDelete. Each
 * message class sets its type code directly and adds itself to MsgSender in its constructor, so
 * constructing one is enough to send it.
 */
using CS.Net;

public class NetReceiveTaskData
{
    public NetReceiveTaskData(NetPacket pack)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead(pack);

        int _playerId = _NetBitStream.ReadInt();

        int _taskId = _NetBitStream.ReadInt();

        int _curnumber = _NetBitStream.ReadInt();

        int _curnumber_2 = _NetBitStream.ReadInt();

        int _startTime = _NetBitStream.ReadInt();

        int _endTime = _NetBitStream.ReadInt();

        int _state = _NetBitStream.ReadInt();

        DataTask _dataTask = null;

        Mission _mission = XmlsManager.Inst.mission.getDataById(_taskId);

        // A task id with no Mission definition is dropped: _dataTask stays null, so nothing is
        // stored and no message or prompt follows.
        if (_mission != null)
        {
            _dataTask = new DataTask();

            _dataTask.id = _taskId;
            _dataTask.mission = _mission;
            _dataTask.curnumber = _curnumber;
            _dataTask.curnumber_2 = _curnumber_2;
            _dataTask.StartTime = _startTime;
            _dataTask.EndTime = _endTime;
            _dataTask.stat = _state;

            _dataTask.desc = _mission.des;
            _dataTask.name = _mission.title;
            _dataTask.picurl = _mission.picturename;
            _dataTask.url = _mission.url;
            // conceal 1 sets ShowAfterFinish. The show field works the other way round: show 0
            // gives Show true and show 1 gives false.
            _dataTask.ShowAfterFinish = _mission.conceal == 1 ? true : false;
            _dataTask.Show = _mission.show == 0 ? true : false;
            _dataTask.totlenumber_0 = _mission.data1;
            _dataTask.totlenumber = _mission.data2;
            _dataTask.totlenumber_2 = _mission.data3;

            _dataTask.behavior = _mission.behavior;
            _dataTask.TaskRewardStruct = _mission.TaskRewardStruct;
            _dataTask.type = _mission.type;

            GameProData.Inst().taskManager.AddOrRefreshData(_dataTask);
        }

        if (_dataTask != null)
        {
            MsgReceiveTaskData _msgTask = new MsgReceiveTaskData(_dataTask);

            // Only a type 1 task in the claimable state queues an achievement prompt. The prompt
            // is shown for one second and carries the task id.
            if (_dataTask.type == 1 && _dataTask.stat == AchievementType.Task_CanGet)
            {
                PromptElem elem = new PromptElem();
                elem.type = PromptSystemManager.PromptType.Achieve;
                elem.ShowTime = 1f;
                elem.param = new object[] { _dataTask.id };
                DataPromptSystemManager.Inst.AddAchievePromptData(elem);
            }


        }
    }
}

/// <summary>
/// Carries the stored DataTask to listeners under type 7502.
/// </summary>
public class MsgReceiveTaskData : MsgBase
{
    public DataTask DataTask;

    public MsgReceiveTaskData(DataTask vData)
    {
        DataTask = vData;
        msgType = 7502;
        MsgSender.Instance.AddMsg(this);
    }
}

public class MsgTaskRedPoint : MsgBase
{
    public MsgTaskRedPoint()
    {
        msgType = 17502;
        MsgSender.Instance.AddMsg(this);
    }
}

public class NetReceiveTaskDeleted
{
    public NetReceiveTaskDeleted(NetPacket pack)
    {
        NetBitStream _NetBitStream = new NetBitStream();
        _NetBitStream.BeginRead(pack);

        int _playerId = _NetBitStream.ReadInt();
        int _taskId = _NetBitStream.ReadInt();


        // The task is removed from the manager before the delete message is queued, so listeners
        // find it already gone.
        GameProData.Inst().taskManager.RemoveData(_taskId);

        MsgReceiveTaskDelete _msgTask = new MsgReceiveTaskDelete(_taskId);
    }
}

public class MsgReceiveTaskDelete : MsgBase
{
    public int TaskId;
    public MsgReceiveTaskDelete(int taskId)
    {

        msgType = 7504;
        TaskId = taskId;
        MsgSender.Instance.AddMsg(this);
    }
}
