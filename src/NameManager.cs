/*
 * Loads name parts and banned words once from the XmlsManager configuration tables into three
 * lists. It then serves random picks and banned-word checks from those lists. Instance creates the
 * single object lazily on first access, and the constructor fills the lists, so every method sees
 * the data loaded at that moment. IsDirty answers yes or no for a candidate name, while
 * ShieldDirtyStr returns a copy of text with each banned word masked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text.RegularExpressions;
using System.Text;



    public class NameManager
    {
        /// <summary>
        /// Created on the first read of Instance; later reads return the same object, so the lists
        /// are loaded once per run.
        /// </summary>
        private static NameManager _instance;

        XmlDocument _nameXml;
        XmlDocument _dirtyXml;

        string _nameConfigPath = "data/NameConfig";                                 
        string _dirtyConfigPath = "data/DirtyConfig";


        #region 名字
        /// <summary>
        /// Filled only by Init, which skips blank config entries, so none of the three lists holds
        /// null or empty strings.
        /// </summary>
        List<string> _xingList = new List<string>();
        List<string> _mingList = new List<string>();
        List<string> _dirtyList = new List<string>();

        #endregion

        public NameManager()
        {
            Init();
        }

        public static NameManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NameManager();
                }

                return _instance;
            }
        }

        void Init()
        {
            // Each config row feeds both lists independently: a row with only ming adds to
            // _mingList alone, so the two lists can differ in length.
            NameConfigScript[] Xml_Names = XmlsManager.Xml.NameConfig;
         
			int num = Xml_Names.Length;
			for (int i = 0; i < num; i++) {
				NameConfigScript item = Xml_Names[i];
				if (!string.IsNullOrEmpty (item.ming)) {
					_mingList.Add (item.ming);
				}
				if (!string.IsNullOrEmpty (item.xing)) {
					_xingList.Add (item.xing);
				}

			}
            

            DirtyConfigScript[] Xml_Dirty = XmlsManager.Xml.DirtyConfig; 
            num = Xml_Dirty.Length;
            for (int i = 0; i < num; i++)
            {
                DirtyConfigScript item = Xml_Dirty[i];
                if (!string.IsNullOrEmpty(item.prohibit))
                {
                    _dirtyList.Add(item.prohibit);
                }
            }
        }

        public string GetRandomXing()
        {
            // Random.Range with int arguments excludes the upper bound, so index is in 0..Count-1.
            // With an empty list it returns 0, the check below fails and an empty string comes
            // back.
            int index = UnityEngine.Random.Range(0, _xingList.Count);
            if (index < _xingList.Count)
            {
                return _xingList[index];
            }
            else
            {
                return string.Empty;
            }
        }

        public string GetRandomMing()
        {
            // Same rule as GetRandomXing: an empty _mingList yields string.Empty instead of an
            // exception.
            int index = UnityEngine.Random.Range(0, _mingList.Count);
            if (index < _mingList.Count)
            {
                return _mingList[index];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reduces the name to its characters in the U+4E00–U+9FFF range, joined in order, then
        /// reports true as soon as any banned word occurs in that reduced text. For example, "a中1文"
        /// becomes "中文" before the search, so Latin letters, digits or spaces placed between
        /// characters do not break a match.
        /// </summary>
        public bool IsDirty(string name)
        {

            {
                string pattern = "[\\u4E00-\\u9FFF]+";//匹配简体中文
                MatchCollection matches = Regex.Matches(name, pattern, RegexOptions.IgnoreCase);
                StringBuilder result = new StringBuilder();
                foreach (Match match in matches)
                {
                    result.Append(match.Value);

                }

                name = result.ToString();
            }


            // Both sides are lowercased and compared with IndexOf. An empty reduced name contains
            // no non-empty word, so it returns false.
            foreach (var each in _dirtyList)
            {
                if (name.ToLower().IndexOf(each.ToLower()) >-1)
                {
                    return true;
                }
            }
            return false;
        }


        //检测非法字符串
        public string ShieldDirtyStr(string srcStr, string replaceChar)
        {
            string retStr = srcStr;
            foreach (var each in _dirtyList)
            {
                // Each banned word goes through UITools.GetArabicCompile first, and that result,
                // not the raw entry, is what gets searched for and masked.
                string dirtyStr = UITools.GetArabicCompile(each);
                // Words are applied in list order to text that earlier words may already have
                // masked.
                if (retStr.IndexOf(dirtyStr, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    string tmpStr = string.Empty;
                    // Only each banned word is masked, ignoring case. For example, "abcXYZ"
                    // matching "xyz" with "*" returns "abc***". No match returns the input unchanged.
                    for (int i = 0; i < dirtyStr.Length; i++)
                    {
                        // The mask repeats replaceChar once per character of the word, so a
                        // multi-character replaceChar lengthens the output: "##" over a
                        // three-letter word gives six characters.
                        tmpStr += replaceChar;
                    }
                    // Regex.Escape makes the word match literally, so characters such as '.' or
                    // '(' in a banned word are not read as pattern syntax.
                    retStr = Regex.Replace(retStr, Regex.Escape(dirtyStr), tmpStr, RegexOptions.IgnoreCase);
                }

            }


            return retStr;
        }
        

    }
