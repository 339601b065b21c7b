/*
 * Keeps the server list, past-login records and directory domains, each as a list keyed by id,
 * where adding an existing id replaces that entry in place. Selection defaults lazily: reading
 * SelectServer with nothing selected calls RefreshRecord. RefreshRecord picks the first recorded
 * server still in the list, else the first recommended server, else the first server. It also
 * sorts records newest first, which IsBeforLogined and later GetDefault calls rely on. Lookups are
 * linear and return null when nothing matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AppStart
{
    public class AppServer
    {
        public class Record
        {
            public int id;
            /// <summary>
            /// Used only for ordering in SortRecord; larger values sort first.
            /// </summary>
            public int lastTime;

            public Record(int id, int time)
            {
                this.id = id;
                this.lastTime = time;
            }

            public override string ToString()
            {
                return string.Format("AppServer Record id={0}, lastTime={1}", this.id, this.lastTime);
            }
        }

        /// <summary>
        /// Directory SERVERLIST Domain
        /// </summary>
        public class Domain
        {
            public int id;
            public string http;
        }

        /// <summary>
        /// -1 means nothing is selected yet.
        /// </summary>
        private int _selectId = -1;

        /// <summary>
        /// all server list
        /// </summary>
        private List<ServerData> lst = new List<ServerData>();
        /// <summary>
        /// the latest login server
        /// </summary>
        private List<Record> record = new List<Record>();

        private List<Domain> domain = new List<Domain>();

        public int selectId
        {
            get { return _selectId; }
        }

        public ServerData SelectServer
        {
            get
            {
                // With an empty server list the id stays -1, and the lookup below returns null.
                if (selectId == -1)
                {
                    RefreshRecord();
                }
                return GetServerDataById(selectId);
            }
        }

        public void AddServer(ServerData serverData)
        {
            int count = lst.Count;
            bool change = false;
            for (int i = 0; i < count; i++)
            {
                if (lst[i].id == serverData.id)
                {
                    change = true;
                    // Replacing keeps the entry's position, so server order follows the order ids
                    // were first added.
                    lst[i] = serverData;
                    break;
                }
            }
            if (!change)
            {
                lst.Add(serverData);
            }
        }

        public List<ServerData> GetServerList()
        {
            // Returns the internal list itself, so callers' changes affect this store.
            return lst;
        }

        public ServerData GetServerDataById(int id)
        {
            for (int i = 0, count = lst.Count; i < count; i++)
            {
                if (lst[i].id == id)
                {
                    return lst[i];
                }
            }
            return null;
        }

        public ServerData GetRecommend()
        {
            for (int i = 0, count = lst.Count; i < count; i++)
            {
                if (lst[i].isRecommend == 1)
                {
                    return lst[i];
                }
            }
            // With no server whose isRecommend is 1, the first server is used; an empty list gives
            // null.
            return lst.Count > 0 ? lst[0] : null;
        }

        public void Select(int id)
        {
            this._selectId = id;
        }

        public ServerData GetDefault()
        {
            if (record.Count > 0)
            {
                // Records are checked in their current order, which is newest first only after
                // RefreshRecord has sorted them. Ids no longer in the server list are skipped.
                for (int i = 0, count = record.Count; i < count; i++)
                {
                    ServerData data = GetServerDataById(record[i].id);
                    if (data != null)
                    {
                        return data;
                    }
                }
            }
            return GetRecommend();
        }

        public List<string> GetRegionNames()
        {
            // The local lst shadows the field, so the field is reached through this.lst. Each name
            // is added once, in order of first appearance.
            List<string> lst = new List<string>();
            for (int i = 0, count = this.lst.Count; i < count; i++)
            {
                if (!lst.Contains(this.lst[i].GameUpServerName))
                {
                    lst.Add(this.lst[i].GameUpServerName);
                }
            }

            return lst;
        }

        public List<ServerData> GetRegionServerByName(string name)
        {
            List<ServerData> lst = new List<ServerData>();
            for (int i = 0, count = this.lst.Count; i < count; i++)
            {
                // Exact, case-sensitive match on the region name; an unknown name gives an empty
                // list.
                if (this.lst[i].GameUpServerName.Equals(name))
                {
                    lst.Add(this.lst[i]);
                }
            }

            return lst;
        }

        public void AddRecord(Record r)
        {
            int count = record.Count;
            bool change = false;
            for (int i = 0; i < count; i++)
            {
                if (record[i].id == r.id)
                {
                    change = true;
                    record[i] = r;
                    break;
                }
            }
            if (!change)
            {
                record.Add(r);
            }
        }

        public void RefreshRecord()
        {
            // An existing selection is kept, and then only the sort runs.
            if (selectId == -1)
            {
                ServerData data = GetDefault();
                if (data != null)
                {
                    this._selectId = data.id;
                }
            }
            // On the first call the default is chosen before this sort, from the records' order at
            // that time.
            record.Sort(SortRecord);
        }

        public int IsBeforLogined()
        {
            if (record.Count > 0)
            {
                // Gives the first record's id, which is the most recent login once sorted, or -1
                // with no records.
                return record[0].id;
            }
            return -1;
        }

        /// <summary>
        /// Sorts by lastTime, descending: a record with lastTime 200 comes before one with 100.
        /// Equal times compare as 0, and List.Sort is not stable, so their relative order may
        /// change.
        /// </summary>
        public int SortRecord(Record a, Record b)
        {
            if (a.lastTime > b.lastTime)
                return -1;
            else if (a.lastTime == b.lastTime)
                return 0;
            else
                return 1;
        }

        public void AddDomain(Domain serverData)
        {
            // Same replace-or-append rule as AddServer, keyed on the domain id.
            int count = domain.Count;
            bool change = false;
            for (int i = 0; i < count; i++)
            {
                if (domain[i].id == serverData.id)
                {
                    change = true;
                    domain[i] = serverData;
                    break;
                }
            }
            if (!change)
            {
                domain.Add(serverData);
            }
        }
        public Domain GetDomainById(int id)
        {
            for (int i = 0, count = domain.Count; i < count; i++)
            {
                if (domain[i].id == id)
                {
                    return domain[i];
                }
            }
            return null;
        }
    }
}
