/*
 * Loads the server list from a parsed response table into regions, each holding parsed Remote
 * entries, and keeps the last-used server plus the current selection. Parse must run before
 * Regions, Count or only hold data. Each Remote is built from one server table and can later be
 * written back out as a signed JSON request through ToJson. The current selection starts as a copy
 * of the "last" entry and is separate from whatever Remote objects the regions hold.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AppRemote
{
    // 最后登录服
    public Remote lastRemote = new Remote();
    // 当前服务器
    public Remote curRemote = new Remote();
    // 大区列表
    private List<Region> _regions = new List<Region>();

    /// <summary> 服务器列表  </summary>
    public List<Region> Regions { get { return _regions; } }
    /// <summary> 总数  </summary>
    public int Count
    {
        get
        {
            // Sums the servers over every region, so regions of 3 and 2 servers give 5.
            int _count = 0;
            for (int i = 0, count = Regions.Count; i < count; ++i)
                _count += Regions[i].group.Count;
            return _count;
        }
    }
    /// <summary> 服务器信息数量等于1条 </summary>
    public Remote only
    {
        // Returns the first server of the first region whose group is non-empty and whose first
        // entry is not null. Later entries are never examined, and the result is null when no
        // region qualifies.
        get { for (int i = 0, count = Regions.Count; i < count; i++) if (Regions[i].group.Count > 0 && Regions[i].group[0] != null) return Regions[i].group[0];                return null; }
    }
    #region Public

    /// <summary>
    /// A null table returns before anything is cleared. Otherwise the region list is rebuilt from
    /// scratch, while lastRemote and curRemote keep their old values unless a usable "last" entry
    /// is present.
    /// </summary>
    public void Parse(Hashtable remotes)
    {
        if (remotes == null) { return; }

        _regions.Clear();
        if (remotes.ContainsKey("last"))
        {
            Hashtable last = remotes["last"] as Hashtable;
            // An entry whose "url" is missing or empty is ignored entirely, so neither remote
            // changes.
            if (last != null && !string.IsNullOrEmpty(Convert.ToString(last["url"])))
            {
                lastRemote.Parse(last);
                curRemote.Parse(last);// 默认最后一次登录服务器
            }
        }

        if (remotes.ContainsKey("server"))
        {
            // Each element becomes one Region, even if its table lacks the keys Region.Parse
            // needs; such regions end up with an empty group.
            ArrayList servers = remotes["server"] as ArrayList;
            for (int i = 0, count = servers.Count; i < count; ++i)
                _regions.Add(new Region(servers[i] as Hashtable));
        }

    }
    #endregion

    /// <summary>  每个区服列表信息 </summary>
    public class Region
    {
        /// <summary>  地区名称 </summary>
        public string name;
        /// <summary>  服务器列表信息 </summary>
        public List<Remote> group = new List<Remote>();

        public Region(Hashtable remote)
        {
            Parse(remote);
        }
        /// <summary>
        /// Returns false on a null table or when "region" or "serlist" is missing. The name is set
        /// before the "serlist" check, so a region with no list keeps its name and an empty group.
        /// </summary>
        public bool Parse(Hashtable remote)
        {
            if (remote == null) { return false; }

            if (!remote.ContainsKey("region")) { return false; }
            name = remote["region"].ToString();

            if (!remote.ContainsKey("serlist")) { return false; }
            ArrayList serlist = remote["serlist"] as ArrayList;
            for (int i = 0, count = serlist.Count; i < count; i++)
                group.Add(new AppRemote.Remote(serlist[i] as Hashtable));
            return true;
        }
        /// <summary>
        /// 按延迟排序
        /// </summary>
        public void Sort()
        {
            group.Sort(SortRemote);
        }
        /// <summary> 按延迟比较 </summary>
        private int SortRemote(Remote a, Remote b)
        {
            // Orders by ascending ping, so pings 80, 20, 150 sort to 20, 80, 150.
            if (a.ping > b.ping) { return 1; }
            if (a.ping == b.ping) {
                return 0; }
            return -1;
        }
    }
    /// <summary> 状态值 </summary>
    public enum State
    {
        /// <summary>
        /// The server sends these as integers: 0 is HOT, 1 is SMOOTH, 2 is MANT.
        /// </summary>
        HOT = 0,
        SMOOTH,
        MANT,
    }
    /// <summary> 服务器列表信息类 </summary>
    public class Remote
    {
        public Remote(){}

        public Remote(Hashtable remote)
        {
            Parse(remote);
        }
        //服务器url
        private string _url;
        //ip 解析
        private string _ip;
        /// <summary> 标识  </summary>
        public int id;
        public string region;
        //服务器名称
        public string name;
        //服务器端口号
        public int port;
        //服务器url
        public string url { get { return _url; } protected set { _url = value; } }
        //服务器IP
        public string IP { get { return string.IsNullOrEmpty(_ip) ? PhonePlatformEvent.PlatformHttpDnsGame(_url) : _ip; } }
        //服务器国家图片
        public string image;
        //服务器状态（火爆、流畅、维护）
        public State state;
        /// <summary> 服务器爆满提示文本 </summary>
        public string tips;
        /// <summary> 服务器优先级 </summary>
        public int priority;
        /// <summary> 连接延迟 </summary>
        public int ping;
        /// <summary> 游戏对象 </summary>
        public GameObject item;

        /// <summary> 区服数据填充 </summary>
        public void Parse(Hashtable remote)
        {
            // Only keys that are present overwrite fields, so parsing a partial table onto an
            // existing Remote keeps its other values. int.Parse throws FormatException when "id",
            // "port", "state" or "priority" is not numeric text.
            if (remote.ContainsKey("id"))       { id = int.Parse(remote["id"].ToString()); }
            if (remote.ContainsKey("name"))     { name = remote["name"].ToString();    }
            if (remote.ContainsKey("region"))   { region = remote["region"].ToString();}
            if (remote.ContainsKey("url"))      { _url = remote["url"].ToString();     }
            if (remote.ContainsKey("port"))     { port = int.Parse(remote["port"].ToString()); }
            if (remote.ContainsKey("image"))    { image = remote["image"].ToString();  }
            // The number is cast without a range check, so a value such as 5 becomes an unnamed
            // State that GetServerState shows with the busy icon.
            if (remote.ContainsKey("state"))    { state = (State)int.Parse(remote["state"].ToString()); }
            if (remote.ContainsKey("tips"))     { tips = remote["tips"].ToString();     }
            if (remote.ContainsKey("priority")) { priority = int.Parse(remote["priority"].ToString()); }

        }
        /// <summary> ip解析  </summary>
        public void SetIP()
        {
            // Stores the resolved address, so the IP property returns it from then on instead of
            // resolving again on every read.
            _ip = PhonePlatformEvent.PlatformHttpDnsGame(_url);
        }
        /// <summary> 区服json生成 并签名 </summary>
        public string ToJson()
        {
            // Priority and ping are not written; the table carries identity fields, the server
            // fields and a time-based appkey.
            Hashtable remote = new Hashtable();
            // Channel "c" and uid "u" give "c_1_u".
            string uid = string.Format("{0}_1_{1}", PhonePlatformEvent.channel, PhonePlatformEvent.uid);
            remote.Add("uid", uid);
            remote.Add("platform", PhonePlatformEvent.platformtag);
            remote.Add("device", SystemInfo.deviceUniqueIdentifier);
            remote.Add("url", this.url);
            remote.Add("region", this.region);
            remote.Add("port", this.port);
            remote.Add("id", this.id);
            remote.Add("name", this.name);
            remote.Add("state", (int)this.state);
            remote.Add("image", this.image);
            remote.Add("tips", this.tips);
            int time = __DateTime.GetIntTimeStamp1970Seconds();
            // The appkey is the MD5 of the timestamp, then the composed uid, then a fixed suffix.
            // With time 100 and uid "c_1_u", the hashed text starts "100c_1_u".
            string appkeytxt = string.Format("{0}{1}APP_SALT_PLACEHOLDER", time, uid);
            remote.Add("time", time);
            remote.Add("appkey", Crypt.MD5Encrypt(appkeytxt));

            return MiniJsonExtensions.toJson(remote);
        }
        public override string ToString()
        {
            return string.Format("[id={0}, name={1},url={2}, port={3}, state={4}, image={5},ping={6},priority={7}]",
                id, name, url, port, state, image, ping, priority);
        }

        /// <summary>
        /// Copies the parsed server fields onto the target; the target's priority, ping and item
        /// are left as they were.
        /// </summary>
        public void CopyTo(Remote remote)
        {
            remote.id = this.id;
            remote.name = this.name;
            remote.region = this.region;
            remote.url = this.url;
            remote.port = this.port;
            remote.image = this.image;
            remote.state = this.state;

            remote.tips = this.tips;
        }
    }
}
