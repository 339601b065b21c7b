/*
 * Static helpers around the local player's equipment: VIP data for the current VIP level, skin ids
 * from the equipped Body entry, the selected weapon package from GameProData, and voice-file
 * suffixes chosen from skin and team. SetAudioSuffixBySkin sets the two suffixes, and
 * GetAudioNameBySkin and GetAudioNameByTeam read them. Until SetAudioSuffixBySkin runs, both
 * suffixes are zero, which matches no case in GetSuffix, so they add nothing to audio names.
 */
using System;
using System.Collections.Generic;


namespace Combat.Data
{
    public class PlayerWponPackge
    {
        public PlayerWponPackge()
        {
        }

        /// <summary>
        /// Values 1 to 3 are voice suffixes, 1000 and 1001 are team suffixes, and none maps to an
        /// empty string in GetSuffix.
        /// </summary>
        public enum AudioSuffix
        {
            man = 1,
            wm = 2,
            wm2 = 3,

            /// <summary>
            /// 红方
            /// </summary>
            a = 1000,

            /// <summary>
            /// 蓝方
            /// </summary>
            b = 1001,

            none = int.MaxValue,
        }

        /// <summary>
        /// Returns null while VIP is not activated. vipP below makes no such check.
        /// </summary>
        public static Vip vip
        {
            get
            {
                if (!ProxyVip.Instance.Activation)
                    return null;

                return XmlsManager.Inst.vip.getDataByLevel(ProxyVip.Instance.CurVipLevel);
            }
        }

        public static Vipprivilege vipP
        {
            get { return XmlsManager.Inst.vipP.GetDataByLevel(ProxyVip.Instance.CurVipLevel); }
        }

        static AudioSuffix _suffix;
        static AudioSuffix _suffixTeam;

        /// <summary>
        /// Takes the server id in the Form3 position of the Body entry and resolves it through
        /// EquipTool to vXmlId. With no Body entry, or a value of 0 or less, it returns 5010101.
        /// The Body list must be long enough to index Form3.
        /// </summary>
        public static int skinHuman
        {
            get
            {
                if (GameProData.Inst().equipList.weaponCache.weaponsDic.ContainsKey((int)Combat.Enum.WponSoft.Body) 
                    && GameProData.Inst().equipList.weaponCache.weaponsDic[(int)Combat.Enum.WponSoft.Body][(int)EquipformType.Form3] > 0)
                {
                    CSEquipData csd = EquipTool.GetCSEquipDataByServerID(GameProData.Inst().equipList.weaponCache.weaponsDic[(int)Combat.Enum.WponSoft.Body][(int)EquipformType.Form3]);
                    return csd.vXmlId;
                }
                else
                {
                    return 5010101;
                }
            }
        }

        /// <summary>
        /// Works like skinHuman but reads the Form4 position, and falls back to 5020101.
        /// </summary>
        public static int skinBio
        {
            get
            {
                if (GameProData.Inst().equipList.weaponCache.weaponsDic.ContainsKey((int)Combat.Enum.WponSoft.Body)
                    && GameProData.Inst().equipList.weaponCache.weaponsDic[(int)Combat.Enum.WponSoft.Body][(int)EquipformType.Form4] > 0)
                {
                    CSEquipData csd = EquipTool.GetCSEquipDataByServerID(GameProData.Inst().equipList.weaponCache.weaponsDic[(int)Combat.Enum.WponSoft.Body][(int)EquipformType.Form4]);
                    return csd.vXmlId;
                }
                else
                {
                    return 5020101;
                }
            }
        }

        /// <summary>
        /// Registers a new, empty cache for the local player. If one is already registered,
        /// PlayerWponManager keeps the old one and this cache is not stored.
        /// </summary>
        public static void InitializeWeapon()
        {
            var cache = new PlayerWponCache();
            PlayerWponManager.Inst.Add(PhotonNetwork.player, cache);
        }

        public static void InitializeWeapon(int[] virtualData) 
        {
            
        }

        public static void InitializeWeapon(List<int> virtualData)
        {
            
        }

        /// <summary>
        /// 获取当前选中套装
        /// </summary>
        /// <returns></returns>
        public static List<int> GetWponPackgeByIndex()
        {
            // Voice suffixes are refreshed here only when the language is Vietnamese.
            if (LanguageManager.CurrentLanguage == Language.viVn)
            {
                SetAudioSuffixBySkin();
            }

            // In guide mode, Select is forced to 0 unless it is already 1, and isGuide is cleared
            // so this branch is taken once. In every branch, a Select with no key in the
            // dictionary makes the indexer throw KeyNotFoundException.
            if (GameProData.Inst().equipList.weaponCache.isGuide)
            {
                if (GameProData.Inst().equipList.Select == 1)
                {
                    GameProData.Inst().equipList.Select = 1;
                    GameProData.Inst().equipList.weaponCache.isGuide = false;
                    return GetPlayerWponPackge()[GameProData.Inst().equipList.Select];
                }
                else
                {
                    GameProData.Inst().equipList.Select = 0;
                    GameProData.Inst().equipList.weaponCache.isGuide = false;
                    return GetPlayerWponPackge()[GameProData.Inst().equipList.Select];
                }
            }
            else
            {
                return GetPlayerWponPackge()[GameProData.Inst().equipList.Select];
            }
        }

        /// <summary>
        /// Unlike the overload above, a missing index returns a new empty list instead of throwing.
        /// </summary>
        public static List<int> GetWponPackgeByIndex(int index)
        {
            if (GetPlayerWponPackge().ContainsKey(index))
            {
                return GetPlayerWponPackge()[index];
            }
            return new List<int>();
        }

        /// <summary>
        /// Returns the dictionary itself, so changes made by callers alter GameProData.
        /// </summary>
        public static Dictionary<int, List<int>> GetPlayerWponPackge()
        {
            return GameProData.Inst().equipList.weaponCache.weaponsDic;
        }

        /// <summary>
        /// 人物语音后缀
        /// </summary>
        public static AudioSuffix suffix { get { return _suffix; } }

        /// <summary>
        /// 人物队伍语音后缀
        /// </summary>
        public static AudioSuffix suffixTeam { get { return _suffixTeam; } }

        public static string GetSuffix(int suffix) { return GetSuffix((AudioSuffix)suffix); }
        public static string GetAudioNameBySkin(string audio)
        {
            // With wm2, "hit" becomes "hit_wm2". With man or wm the name is returned unchanged.
            return string.Format("{0}{1}", audio, GetSuffixOnlyWm2(suffix));
        }

        public static string GetAudioNameByTeam(string audio)
        {
            // Appends the team suffix after the skin suffix. For example, wm2 with team a gives
            // "hit_wm2_a", and team none adds nothing.
            return string.Format("{0}{1}{2}", audio, GetSuffixOnlyWm2(suffix), GetSuffix(suffixTeam));
        }

        public static string GetSuffixOnlyWm2(AudioSuffix suffix)
        {
            return suffix == AudioSuffix.wm2 ? GetSuffix(suffix) : string.Empty;
        }


        /// <summary>
        /// Any value without a case, including none and zero, gives an empty string.
        /// </summary>
        public static string GetSuffix(AudioSuffix suffix)
        {
            string str = string.Empty;
            switch (suffix)
            {
                case AudioSuffix.man:
                    str = "_man";
                    break;
                case AudioSuffix.wm:
                    str = "_wm";
                    break;
                case AudioSuffix.wm2:
                    str = "_wm2";
                    break;
                case AudioSuffix.a:
                    str = "_a";
                    break;
                case AudioSuffix.b:
                    str = "_b";
                    break;
            }

            return str;
        }

        /// <summary>
        /// 皮肤切换语音
        /// </summary>
        public static void SetAudioSuffixBySkin()
        {
            _suffix = AudioSuffix.man;
            //越南语 不存在的语音
            _suffixTeam = AudioSuffix.none;

            int id = PlayerWponPackge.skinHuman;

            // Skin id 5010601 gets wm2, plus a for TeamA or b otherwise, according to
            // PhotonTool.round.selfTeam. Any other skin stays man unless its skin data has gender
            // 2, which switches it to wm.
            if (id == 5010601)
            {
                _suffix = AudioSuffix.wm2;

                if (PhotonTool.round.selfTeam == FightTeam.TeamA)
                {
                    _suffixTeam = AudioSuffix.a;
                }
                else
                {
                    _suffixTeam = AudioSuffix.b;
                }
            }
            else
            {
                // Skin data must exist for the id, because its gender is read without a null
                // check.
                Skin skinXmlData = XmlsManager.Inst.skin.GetSkinDataById(id);
                if (skinXmlData.gender == 2)
                {
                    _suffix = AudioSuffix.wm;
                }
            }
        }

        public static void VirtualInit()
        {
            List<int> ui;
        }
    }
}
