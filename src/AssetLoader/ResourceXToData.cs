/*
 * Parses an XML table of resource rows into a dictionary keyed by id and answers lookups from it.
 * LoadAndGetXml walks the ROW children of the root ROWDATA element, and dataToMyClass turns each
 * row into a resource, dropping ids already stored. The string constructor runs that load once.
 * Repeated loads add to the same dictionary until Clear empties it. resource.ToAssetItem converts
 * a stored row for the asset layer.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using System.Security.Cryptography;
using Interface;
using AssetLoader;


namespace AssetLoader
{
    public class ResourceXToData : IClear
    {
        /// <summary>
        /// Keyed by resource id; the first row with a given id wins, and later rows with that id
        /// are logged and dropped.
        /// </summary>
        private Dictionary<int, resource> _list;

        public ResourceXToData()
        {
            _list = new Dictionary<int, resource>();
        }

        public ResourceXToData(string xml)
        {
            _list = new Dictionary<int, resource>();
            this.LoadAndGetXml(xml);
        }

        public Dictionary<int, resource> lst
        {
            get { return _list; }
        }

        public bool Container(int name)
        {
            return _list.ContainsKey(name);
        }
        public resource GetDataByName(int name)
        {
            if (_list.ContainsKey(name))
            {
                return _list[name];
            }

            return null;
        }

        public void LoadAndGetXml(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities that the input
            // refers to.
            xmlDoc.XmlResolver = null;

            xmlDoc.LoadXml(xml);
            // The root must be named ROWDATA; only its direct children named ROW are converted,
            // and any other child nodes are skipped.
            XmlNode nodes = xmlDoc.SelectSingleNode("ROWDATA");

            foreach (XmlNode node in nodes)
            {
                XmlNode n = node;
                if (n.Name == "ROW")
                {
                    this.dataToMyClass(n);
                }
            }
        }
        public void Clear()
        {
            if (_list != null)
            {
                _list.Clear();
            }
        }

        private void dataToMyClass(XmlNode node)
        {
            resource assets = new resource();
            // 转换数据
            if (node.SelectSingleNode("id") != null)
            {
                // A row without an id tag keeps id 0, so of several such rows only the first is
                // stored; non-numeric text makes int.Parse throw and stops the load.
                assets.id = int.Parse((node.SelectSingleNode("id").InnerText));
            }
            if (node.SelectSingleNode("type") != null)
            {
                assets.type = int.Parse((node.SelectSingleNode("type").InnerText));
            }
            if (node.SelectSingleNode("unload") != null)
            {
                assets.unload = int.Parse((node.SelectSingleNode("unload").InnerText));
            }
            if (node.SelectSingleNode("name") != null)
            {
                assets.name = node.SelectSingleNode("name").InnerText;
            }

            if (_list.ContainsKey(assets.id))
            {
                Debug.LogError("add resrouces error,id->" + assets.id);
                // 添加的assets已经存在了
                return;
            }

            _list.Add(assets.id, assets);
        }
    }


    /// <summary>
    /// path is never filled by the loader and is not carried into the AssetItem.
    /// </summary>
    public class resource
    {
        public string name;
        public int id;
        public int type;
        public int unload;
        public string path;
        public resource()
        {
        }
        public AssetItem ToAssetItem()
        {
            // Only an unload value of exactly 1 maps to true; type is cast straight to AssetType
            // with no range check.
            return new AssetItem()
            {
                id = this.id,
                name = this.name,
                type = (AssetType)this.type,
                unload = this.unload == 1,
            };
        }
    }
}
