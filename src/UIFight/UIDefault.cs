/*
 * Stores per-element HUD positions and scales keyed by element name, loaded from a JSON layout
 * file and saved back after the user customizes the HUD. Load reads the per-uid file in persistent
 * storage, first copying the bundled "uidefault" resource there if it is missing. It then turns
 * each entry from its edge-relative stored form into local coordinates with CalculateLocalPos, and
 * SaveCustomUI applies the inverse conversion and rewrites the file. Both conversions depend on
 * SCREEN, the design resolution read from the file.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Fighting;

namespace UIFight
{
    public class UIDefault
    {
        /// <summary>
        /// Maps element names to local positions in current screen coordinates. It is filled by
        /// ParseUIElemParam and SetLocalPosition.
        /// </summary>
        static private Dictionary<string, Vector3> _dicPosition = new Dictionary<string, Vector3>();
        /// <summary>
        /// Maps element names to scales with the UIAdaption factor divided out, which GetLocalScale
        /// multiplies back in.
        /// </summary>
        static private Dictionary<string, Vector3> _dicScale = new Dictionary<string, Vector3>();

        static public Vector2 SCREEN;
        /// <summary>
        /// Makes Load run only once, and ResetLoad clears it to force a reread.
        /// </summary>
        static bool init = false;

        /// <summary>
        /// Returns the given fallback when the name has no stored position.
        /// </summary>
        public static Vector3 GetLocalPosition(string name, Vector3 local)
        {
            if (false == _dicPosition.ContainsKey(name))
                return local;
            return _dicPosition[name];
        }

        public static void SetLocalPosition(string name ,Vector3 local)
        {
            if (false == _dicPosition.ContainsKey(name))
                _dicPosition.Add(name, local);
            else
                _dicPosition[name] = local;
        }

        public static Vector3 GetLocalScale(string name, Vector3 local)
        {
            if (false == _dicScale.ContainsKey(name))
                return local;
            return _dicScale[name] * UIAdaption.UIAdaption.Scale;
        }

        /// <summary>
        /// Returns the stored scale without the UIAdaption factor, which is the form SaveCustomUI
        /// writes to disk.
        /// </summary>
        public static Vector3 GetSaveLocalScale(string name, Vector3 local)
        {
            if (false == _dicScale.ContainsKey(name))
                return local;
            return _dicScale[name];
        }
        
        public static void SetLocalScale(string name, Vector3 local)
        {
            // Dividing by the current factor makes the stored value independent of resolution. For
            // example, a scale of 1.2 at factor 1.5 is stored as 0.8.
            local /= UIAdaption.UIAdaption.Scale;
            if (false == _dicScale.ContainsKey(name))
                _dicScale.Add(name, local);
            else
                _dicScale[name] = local;
        }

        #region config
        private static string getLocalPath()
        {
            // Resolves to Application.dataPath plus "/Enemy/Resources/uidefault.txt", the bundled
            // defaults file that GetDefaultPos and FetchUIDefault read.
            return string.Format("{0}/{1}" + @"uidefault.txt", Application.dataPath + "/Enemy/Resources", string.Empty);
        }

        private static string getPersistentPath(string uid)
        {
            // The uid is prefixed to the file name, so each uid gets its own layout file in
            // persistent storage.
            return string.Format("{0}/{1}" + @"uidefault.txt", Application.persistentDataPath, uid);
        }

        public static void CopyToLoacl(string uid)
        {
            // Seeds the persistent file from the bundled "uidefault" text resource, and
            // File.CreateText replaces any existing file.
            TextAsset asset = Resources.Load("uidefault", typeof(TextAsset)) as TextAsset;

            using (StreamWriter sr = File.CreateText(getPersistentPath(uid)))
            {
                if (sr != null)
                {
                    sr.Write(asset.text);
                    sr.Close();
                }
            }
            asset = null;
        }
        #endregion        

        public static void CheckLoaclExist(string uid)
        {
            string fullpath = getPersistentPath(uid);
            fullpath = fullpath.Replace('/', Path.DirectorySeparatorChar);
            if (false == File.Exists(fullpath))
            {
                CopyToLoacl(uid);
            }
        }

        public static void Load(string uid = "")
        {
            // Once a load has run, later calls return immediately even with a different uid, so
            // ResetLoad is the way to switch.
            if (init)
                return;

            // The flag is set before reading, so an exception while parsing still blocks later
            // Load calls until ResetLoad.
            init = true;
            CheckLoaclExist(uid);
            string fullpath = getPersistentPath(uid);

            fullpath = fullpath.Replace('/', Path.DirectorySeparatorChar);
            string json = null;
            using (StreamReader sr = File.OpenText(fullpath))
            {
                if (sr != null)
                {
                    json = sr.ReadToEnd();
                    sr.Close();
                }
            }

            // Expects "screen" to be a two-item array with the design width and height, and
            // "param" to be an array of element entries.
            Hashtable table = MiniJsonExtensions.hashtableFromJson(json);
            ArrayList screenParam = table["screen"] as ArrayList;
            SCREEN.x = int.Parse(screenParam[0].ToString());
            SCREEN.y = int.Parse(screenParam[1].ToString());


            ArrayList elesParam = table["param"] as ArrayList;
            int count = elesParam.Count;
            for (int i = 0; i < count; i++)
            {
                ParseUIElemParam(elesParam[i]);
            }
            // Drops the shared scratch field that ParseUIElemParam filled.
            param = null;
        }

        public static void ResetLoad(string uid)
        {
            init = false;
            Load(uid);
        }


        /// <summary>
        /// Scratch entry shared by ParseUIElemParam and GetDefaultPos.
        /// </summary>
        static ArrayList param = null;


        //每次保存完要重新加载
        public static void SaveCustomUI(string uid, List<string> objs)
        {
            Debug.Log("SaveCustomUI >> " + uid +" ; " + objs.ToLog());

            string fullpath = getPersistentPath(uid);
            fullpath = fullpath.Replace('/', Path.DirectorySeparatorChar);

            Hashtable table = new Hashtable();
            ArrayList screen = new ArrayList();
            screen.Add(SCREEN.x.ToString());
            screen.Add(SCREEN.y.ToString());
            table["screen"] = screen;

            ArrayList objects = new ArrayList();
            for (int i = 0; i < objs.Count; i++)
            {
                objects.Add(objs[i]);
            }
            table["obj"] = objects;

            // Ratio of the current screen aspect to the design aspect. For example, a 2048x1536
            // screen against a 1136x640 design gives about 0.75.
            float aspect = 1f*Screen.width*SCREEN.y/(Screen.height*SCREEN.x);

            ArrayList paramList = new ArrayList();
            for (int i = 0; i < objs.Count; i++)
            {
                ArrayList param = new ArrayList();
                Vector3 position = Vector3.zero;
                // Elements without a stored position fall back to zero and are therefore saved as
                // left-anchored.
                position = GetLocalPosition(objs[i], position);

                Anchor anchor = Anchor.Left;
                // Reverses CalculateLocalPos. x becomes the distance from the nearer half-width
                // edge with the squared factor divided out, and y's offset from ±320 is divided by
                // the factor.
                if (position.x > 0)
                {
                    anchor = Anchor.Right;
                    position.x = SCREEN.x * aspect * 0.5f - position.x;
                }
                else
                {
                    position.x = SCREEN.x * aspect * 0.5f + position.x;
                }
                position.x /= UIAdaption.UIAdaption.Scale * UIAdaption.UIAdaption.Scale;

                if (position.y > 0)
                {
                    position.y = (position.y - 320) / UIAdaption.UIAdaption.Scale + 320;
                }
                else
                {
                    position.y = (320 + position.y) / UIAdaption.UIAdaption.Scale - 320;
                }
                // Each entry is the anchor digit plus the name, then x, y, z and scale x, y, z,
                // all as strings.
                param.Add((int)anchor + objs[i].ToString());
                param.Add( position.x.ToString());
                param.Add( position.y.ToString());
                param.Add( position.z.ToString());

                Vector3 _scale = Vector3.one;
                _scale = GetSaveLocalScale(objs[i], _scale);
                param.Add(_scale.x.ToString());
                param.Add(_scale.y.ToString());
                param.Add(_scale.z.ToString());

                paramList.Add(param);
            }

            table["param"] = paramList;

            Debug.Log(fullpath);
            using (StreamWriter sw = File.CreateText(fullpath))
            {
                if (sw != null)
                {
                    sw.BaseStream.SetLength(0L);
                    sw.Write(MiniJsonExtensions.toJson(table));
                    sw.Close();
                }
            }

            // The in-memory dictionaries are not rebuilt here, and Load only rereads the file
            // after ResetLoad.
            EventNotify.Broadcastmsg((ushort)NotifyID.UPDATE_CUSTOMUI);
        }

        /// <summary>
        /// 获取默认坐标系
        /// </summary>
        public static Dictionary<string, Vector3> GetDefaultPos()
        {
            // Reads the bundled defaults file, not the per-uid copy. A name that appears twice in
            // it makes Dictionary.Add throw.
            Dictionary<string, Vector3> dt = new Dictionary<string, Vector3>();
            string fullpath = getLocalPath();

            fullpath = fullpath.Replace('/', Path.DirectorySeparatorChar);
            string json = null;
            using (StreamReader sr = File.OpenText(fullpath))
            {
                if (sr != null)
                {
                    json = sr.ReadToEnd();
                    sr.Close();
                }
            }

            Hashtable table = MiniJsonExtensions.hashtableFromJson(json);

            ArrayList paramList = table["param"] as ArrayList;
            int count = paramList.Count;
            for (int i = 0; i < count; i++)
            {
                param = (ArrayList)paramList[i];
                // The first character is read as a one-digit Anchor value, and the rest of the
                // string is the element name.
                Anchor anchor = (Anchor)(int.Parse(param[0].ToString().Substring(0, 1)));
                Vector3 position = new Vector3(float.Parse(param[1].ToString()), float.Parse(param[2].ToString()), float.Parse(param[3].ToString()));
                position = CalculateLocalPos(anchor, position);
                dt.Add(param[0].ToString().Substring(1), position);
            }
            return dt;
        }

        public static void ParseUIElemParam(object obj)
        {
            param = (ArrayList)obj;
            Anchor anchor = (Anchor)(int.Parse(param[0].ToString().Substring(0, 1)));

            Vector3 position = new Vector3(float.Parse(param[1].ToString()), float.Parse(param[2].ToString()), float.Parse(param[3].ToString()));
            position = CalculateLocalPos(anchor, position);
            _dicPosition[param[0].ToString().Substring(1)] = position;

            Vector3 scale = Vector3.one;
            // Entries with only four items, as FetchUIDefault writes them, get a scale of one.
            if (param.Count > 4)
                scale = new Vector3(float.Parse(param[4].ToString()), float.Parse(param[5].ToString()), float.Parse(param[6].ToString()));
            _dicScale[param[0].ToString().Substring(1)] = scale;
        }

        /// <summary>
        /// Stored y is measured from the ±320 edges and scaled by the factor, so factor 0.5 maps
        /// 300 to 310 and -300 to -310. x is multiplied by the factor squared and measured from the
        /// left or right half-width edge. For example, a Right anchor with x 100, factor 1 and
        /// half-width 568 gives 468.
        /// </summary>
        public static Vector3 CalculateLocalPos(Anchor anchor, Vector3 local)
        {
            float aspect = (1f*Screen.width*SCREEN.y/(Screen.height*SCREEN.x));
            if (local.y > 0)
            {
                local.y = 320 - (320 - local.y) * UIAdaption.UIAdaption.Scale;
            }
            else
            {
                local.y = (320 + local.y) * UIAdaption.UIAdaption.Scale - 320;
            }
            local.x *= UIAdaption.UIAdaption.Scale * UIAdaption.UIAdaption.Scale;

            if (anchor == Anchor.Right)
            {
                local.x = SCREEN.x * aspect * 0.5f - local.x;
            }
            else
            {
                local.x = SCREEN.x * aspect * -0.5f + local.x;
            }
            return new Vector3(local.x, local.y, local.z);
        }

        /// <summary>
        /// 获取默认值
        /// </summary>
		public static void FetchUIDefault()
		{
            // Reads the bundled file's "obj" names and takes each found object's current local
            // position. It then writes these back into the same file as edge-relative integers,
            // without scale.
            string fullpath = getLocalPath();
            fullpath = fullpath.Replace('/', Path.DirectorySeparatorChar);
            string json = null;
            using (StreamReader sr = File.OpenText(fullpath))
            {
            	if (sr != null)
                {
            	    json = sr.ReadToEnd();
            	    sr.Close();
                }
            }

            Hashtable table = MiniJsonExtensions.hashtableFromJson(json);
            ArrayList screenParam = table["screen"] as ArrayList;
            SCREEN.x = int.Parse(screenParam[0].ToString());
            SCREEN.y = int.Parse(screenParam[1].ToString());

            ArrayList objs = table["obj"] as ArrayList;
            Dictionary<string, Vector3> dic = new Dictionary<string, Vector3>();
            int count = objs.Count;
            for (int i = 0; i < count; i++)
            {
            	// Names with no live GameObject are skipped.
            	GameObject obj = GameObject.Find(objs[i].ToString());
            	if (obj != null && false == dic.ContainsKey(objs[i].ToString()))
                {
            	    Vector3 pos = obj.transform.localPosition;

                    Anchor anchor = Anchor.Left;
                    if (pos.x > 0)
                    {
                        anchor = Anchor.Right;
                        // Unlike SaveCustomUI, this edge distance ignores both the aspect ratio
                        // and the UIAdaption factor.
                        pos.x = SCREEN.x * 0.5f - pos.x;
                    }
                    else
                    {
                        pos.x = SCREEN.x * 0.5f + pos.x;
                    }
                    if (false == dic.ContainsKey((int)anchor + objs[i].ToString()))
                    {
                        dic.Add((int)anchor + objs[i].ToString(), pos);
                    }
                    else
                    {
                        Debug.Log((int)anchor + objs[i].ToString());
                        dic[(int)anchor + objs[i].ToString()] = pos;
                    }
                }
            }
            objs = new ArrayList();
            foreach (var item in dic)
            {
                ArrayList param = new ArrayList();
                param.Add(item.Key);
                // Coordinates are truncated to int and no scale is written, so ParseUIElemParam
                // later gives these entries a scale of one.
                param.Add((int)item.Value.x);
                param.Add((int)item.Value.y);
                param.Add((int)item.Value.z);
                objs.Add(param);
            }
            table["param"] = objs;

            Debug.Log(fullpath);
            using (StreamWriter sw = File.CreateText(fullpath))
            {
                if (sw != null)
                {
                    sw.BaseStream.SetLength(0L);
                    sw.Write(MiniJsonExtensions.toJson(table));
                    sw.Close();
                }
            }
        }
    }
}
