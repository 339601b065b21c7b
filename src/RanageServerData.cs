/*
 * Decodes one server message from a bit stream into draw counters, four first-draw flags, gold and
 * diamond draw costs and a list of pool records, then queues itself with MsgSender. Fields are
 * read in wire order, which differs from their declaration order.
 */
using CS.Net;
using System.Collections.Generic;

public class RanageServerData : MsgBase {
    /// <summary>
    /// The four flags default to 1, but a completed constructor overwrites all of them from the
    /// stream.
    /// </summary>
    public byte bIsFirstTenGold = 1;
    public byte bIsFirstTenDiamond = 1;
    public byte bIsFirstSingleGold = 1;
    public byte bIsFirstSingleDiamond = 1;
    public int goldCount;
    public int goldSumCount;
    public int costByOneFireGold;
    public int costByTenFireGold;
    public int diamondCount;
    public int diamondSumCount;
    public int costByOneFireDiamond;
    public int costByTenFireDiamond;
    public ushort length;
    public List<msgRanageServerData> datalist;

    /// <summary>
    /// Reads strictly in stream order: four counts, four flags, four costs, the record count, then
    /// one more ushort. Reordering any read shifts every later value.
    /// </summary>
    public RanageServerData(NetBitStream bs, ushort msgid)
        : base(msgid) {
        this.goldCount = bs.ReadInt();
        this.diamondCount = bs.ReadInt();
        this.goldSumCount = bs.ReadInt();
        this.diamondSumCount = bs.ReadInt();
        this.bIsFirstTenGold = bs.ReadByte();
        this.bIsFirstTenDiamond = bs.ReadByte();
        this.bIsFirstSingleGold = bs.ReadByte();
        this.bIsFirstSingleDiamond = bs.ReadByte();
        this.costByOneFireGold = bs.ReadInt();
        this.costByOneFireDiamond = bs.ReadInt();
        this.costByTenFireGold = bs.ReadInt();
        this.costByTenFireDiamond = bs.ReadInt();
        this.length = bs.ReadUShort();
        // This second ushort is read and discarded so that the first record starts at the right
        // offset.
        bs.ReadUShort();
        // When length is zero, datalist stays null rather than empty, so readers have to check for
        // null.
        if (this.length > 0) {
            this.datalist = new List<msgRanageServerData>();
            for (int i = 0; i < length; ++i) {
                msgRanageServerData data = new msgRanageServerData();
                data.Parse(bs);
                this.datalist.Add(data);
            }
        }
        // Queuing happens only after every record is parsed, so the queued message is complete.
        MsgSender.Instance.AddMsg(this);
    }
}
