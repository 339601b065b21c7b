/*
 * Parses a list of servers from the stream, starts a UDP ping to each entry's domain name and
 * port, and passes the list to NetSendUdpProtocol sorted from lowest to highest ping. Each ping
 * callback writes its result into the matching Datalist entry under _asynclock. The round ends
 * when no entry still holds the 30000 default, or when a one-shot timer fires after 6000 ms. Both
 * paths go through TimeOut, where _isfinish lets the sort and send happen at most once.
 */
using UnityEngine;
using System.Collections.Generic;
using CS.Net;
using System.Threading;


public class MsgUdpProtocol : MsgBase
{

    public int playerId;

    public ushort serverLength;

    public List<MsgUdpProtocolData> Datalist = new List<MsgUdpProtocolData>();

    private object _asynclock = new object();
    /// <summary>
    /// Set by the first TimeOut call, so any later call from the timer or a late ping does nothing.
    /// </summary>
    private bool _isfinish;

    private Timer _time2;
    TimerSystem.Timer _timer = new TimerSystem.Timer();
    public MsgUdpProtocol(NetBitStream bs, ushort msgid) : base(msgid)
    {

        playerId = bs.ReadInt();
        serverLength = bs.ReadUShort();


        Datalist.Clear();
        Debug.Log("MsgUdpProtocol >>" + playerId + " ; " + serverLength);
        for (int i = 0; i < serverLength; ++i)
        {
            MsgUdpProtocolData data = new MsgUdpProtocolData();
            data.Parse(bs);
            Datalist.Add(data);
        }
        // Pings start only after the first loop has parsed every record, so a callback that scans
        // Datalist sees the complete list.
        for (int i = 0; i < serverLength; i++)
        {
            MsgUdpProtocolData val = Datalist[i];
            new NetUDPPing(val.Id, val.domainName,val.Port, NetUdppingCallback);

        }

        // Due after 6000 ms with period 0, so it fires once. With serverLength 0 no ping is
        // started, and this timer alone ends the round by sending an empty list.
        _time2 = new Timer(TimeOut, null, 6000, 0);

    }
    public void NetUdppingCallback(NetUDPPing ping)
    {
        lock (_asynclock)
        {
            bool finish = false;
            // Stores the result on the entry whose Id equals ping.id, and sets finish to true only
            // when no entry is left at the 30000 default.
            MsgUdpProtocolData data = getDataByteID(ping.id, ping.ping, ref finish);
            ping.Close();
            if (finish)
            {
                TimeOut();
            }
        }
    }

    /// <summary>
    /// Runs on a thread-pool thread, and its call to TimeOut is made under _asynclock.
    /// </summary>
    private void TimeOut(object obj)
    {
        lock (_asynclock)
        {
            TimeOut();
        }

    }

    private void TimeOut()
    {
        if (!_isfinish)
        {
            // The flag is raised before sorting and sending, so whichever of the timer and the
            // last ping arrives second returns at once.
            _isfinish = true;
            Datalist.Sort(Sort);
            Debug.Log("TimeOut  _isfinish >> " + Datalist.ToLog());
            new NetSendUdpProtocol(Datalist);
            if (_time2 != null)
            {
                _time2.Dispose();
            }
        }
    }



    private MsgUdpProtocolData getDataByteID(int id, int ping, ref bool finish)
    {
        MsgUdpProtocolData vData = null;
        int count = Datalist.Count;
        bool _finish = true;
        for (int i = 0; i < count; i++)
        {
            if (Datalist[i].Id == id)
            {
                vData = Datalist[i];
                vData.ping = ping;
            }


            // Once one entry still shows 30000, _finish stays false for the rest of the scan:
            // pings 25, 30000, 40 give false, and pings 25, 12, 40 give true.
            if (_finish)
                _finish = Datalist[i].ping == 30000 ? false : true;
        }
        finish = _finish;

        return new MsgUdpProtocolData();
    }

    /// <summary>
    /// Orders by ascending ping, so pings 40, 30000, 12 sort to 12, 40, 30000 and servers that
    /// never replied end up last.
    /// </summary>
    private int Sort(MsgUdpProtocolData a, MsgUdpProtocolData b)
    {
        if (a.ping > b.ping)
        {
            return 1;
        }
        else if (a.ping == b.ping)
        {
            return 0;
        }
        else if (a.ping < b.ping)
        {
            return -1;
        }
        return 0;
    }
}



public class MsgUdpProtocolData
{

    public int Id;
    public int Ip;
    public int Port;

    public ushort domainLengh;
    public string domainName;

    /// <summary>
    /// 30000 marks an entry that has no ping result yet; the finish check and the sort both rely on
    /// it.
    /// </summary>
    public int ping = 30000;



    public MsgUdpProtocolData()
    {

    }
    public void Parse(NetBitStream bs)
    {

        Id = bs.ReadInt();
        Ip = bs.ReadInt();
        Port = bs.ReadInt();

        domainLengh = bs.ReadUShort();
        domainName = bs.ReadFixLengthString(domainLengh);

        Debug.Log(ToString());
    }

    public override string ToString()
    {
        return string.Format("[MsgUdpProtocolData Id={0},Port={1} , ping={2},domainName={3},domainLengh={4}]", Id, Port, ping, domainName, domainLengh);
    }
}
