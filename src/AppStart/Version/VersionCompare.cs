/*
 * Decides which remote resource entries must be downloaded by checking them against a local record
 * kept in PlayerPrefs under "record". That record is a JSON object that maps each id string to
 * "id;version;size;name". CompareByVersion loads the record, sets each entry's loaded flag and
 * passes entries that need work to onNeed. It then returns the record so the caller can update it
 * with ModifyDump for each finished entry and persist it with Save.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using UI;
using UnityEngine;

namespace AppStart.Version
{
    public class VersionCompare
    {
        static char SPLIT = ';';
        string KEY_LOCAL
        {
            get
            {
                return "record";
            }
        }
        /// <summary>
        /// 强制加入下载队列
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        static public bool IsForceAddDownLoadQueue(Version v)
        {
            return v.id == 900001;
        }
        /// <summary>
        /// 使用语言资源
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        static public bool IsLanguageAssets(Version v)
        {
            return v.id == 900001;
        }
        /// <summary>
        /// 通过对比版本是否下载
        /// </summary>
        /// <param name="lst"></param>
        /// <param name="onNeed"></param>
        static public Hashtable CompareByVersion(List<Version> lst, NeedUpdate onNeed)
        {
            Hashtable dump = VersionCompare.LocalRecordJson();
            bool flag     = false;
            // A null or empty list skips the loop, and the parsed record is still returned.
            if (lst != null && lst.Count > 0)
            {
                int i = lst.Count;
                for (int j = 0; j < i; j++)
                {
                    flag = false;
                    Version v = lst[j];
                    if (v != null)
                    {
                        string key = v.id.ToString();
                        if (dump != null && dump.Contains(v.id.ToString()))
                        {
                            // An already recorded entry with id 900001 is still handed to onNeed,
                            // but with loaded set to true rather than false.
                            if (VersionCompare.IsForceAddDownLoadQueue(v))
                            {
                                v.loaded = true;
                                flag     = true;
                            }
                            else
                            {
                                string value = dump[key].ToString();
                                // Field 1 of the stored value is the version. For example, stored
                                // "100002;3;512;a" against a remote version of 4 gives 3 < 4, so
                                // loaded becomes false and onNeed fires. A stored version equal to
                                // or above the remote one marks the entry loaded with no callback.
                                int version = int.Parse(value.Split(VersionCompare.SPLIT)[1]);
                                if (version < v.version)
                                {
                                    v.loaded = false;
                                    flag     = true;
                                }
                                else
                                {
                                    v.loaded = true;
                                }
                            }
                        }
                        else
                        {
                            // An id with no local record (or a null record table) always counts as
                            // needing download.
                            flag = true;
                            v.loaded = false;
                        }
                        if (flag && onNeed!=null)
                        {
                            onNeed(v);
                        }
                    }
                }
            }
            return dump;
        }
        /// <summary>
        /// 修改缓存记录
        /// </summary>
        /// <param name="dump"></param>
        /// <param name="v"></param>
        static public void ModifyDump(Hashtable dump, Version v)
        {
            if (dump != null)
            {
                // Four fields are stored here, while Version.toRecord writes three. Comparison
                // reads only index 1, which is the version in both layouts.
                string version = string.Format("{0};{1};{2};{3}", new object[]
				{
					 v.id,v.version,v.size,v.name
				});
                string key = v.id.ToString();
                // Either inserts a new key or overwrites the existing one, so calling this twice
                // for the same id leaves a single entry.
                if (!dump.Contains(key))
                {
                    dump.Add(key, version);
                }
                else
                {
                    dump[key] = version;
                }
            }
        }
        /// <summary>
        /// 保存缓存到本地
        /// </summary>
        /// <param name="dump"></param>
        static public void Save(Hashtable dump)
        {
            // A null table is persisted as an empty JSON object, so the next load still parses.
            string dumpString = dump == null ? "{}" : dump.toJson();
            Debug.Log("Save: " + dumpString);
            PlayerPrefs.SetString("record", dumpString);
        }
        /// <summary>
        /// 获取本地缓存数据
        /// </summary>
        /// <returns></returns>
        static Hashtable LocalRecordJson()
        {
            // GetString already returns "{}" when the key is absent, and this check also covers a
            // null result.
            string record = VersionCompare.LocalRecord();
            if (record == null)
            { 
                record = "{}";
            }
            Debug.Log("LocalRecordJson -> " + record);
            return MiniJsonExtensions.hashtableFromJson(record);
        }

        static string LocalRecord()
        {
            return PlayerPrefs.GetString("record", "{}");
        }

    }

}
