/*
 * Shows fight chat and system notices in a fixed ring of label rows, and each row expires ten
 * seconds after it is written. AddChatText filters incoming chat by team and queues it. OnUpdate
 * ticks every row's timer and moves at most one queued message per frame into a row through
 * AddText. AddText writes rows round-robin by index. A row calls back into CalculatePosition both
 * when it is written and when it expires, so the visible rows are restacked on each change. Text
 * carrying a tactic marker also plays a matching voice clip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

namespace UIFight.Part
{

    public class PartTextItem : MonoBehaviour
    {
        /// <summary>
        /// Seconds left before the row expires; -100 marks a row that has already expired and
        /// reported it, so Refresh skips it.
        /// </summary>
        [NonSerialized]
        public float time = 0;
        private Callback refreshCallbak;
        public UILabel leftName;
        public UISprite vipIcon;

        public void Init(Callback refreshCallbak)
        {
            this.refreshCallbak = refreshCallbak;
        }

        public void Refresh()
        {
            if (time == -100)
            {
                return;
            }
            // Counts down by frame time and, on first dropping below zero, switches to the -100
            // marker so the callback fires once per message.
            time -= Time.deltaTime;
            if (time < 0)
            {
                time = -100;

                CallBack();
            }
        }

        public void SetElement(string content, int vipLv = 0)
        {
            // Restarts the ten-second lifetime before the callback below runs, so
            // CalculatePosition already sees this row as live.
            time = 10;
            if (null != vipIcon)
                vipIcon.gameObject.SetActive(vipLv == 0 ? false : true);

            string str = string.Empty;
            // A nonzero VIP level also requires vipIcon, which is used below without a null check.
            if (vipLv != 0)
            {
                vipIcon.spriteName = UITools.GetVipIcon(vipLv);

                str = "    ";

                // Four leading spaces leave room for the icon at the start of the text. With a
                // right pivot there is no padding, and the icon is instead moved leftName.width
                // units left of the row origin.
                str = vipIcon.pivot == UIWidget.Pivot.Right ? string.Empty : str;

                leftName.text = str + content;

                if (vipIcon.pivot == UIWidget.Pivot.Right)
                {
                    vipIcon.transform.localPosition = new Vector3(-leftName.width, 0f, 0f);
                }
                else
                {
                    vipIcon.transform.localPosition = Vector3.zero;
                }
            }
            else
            {
                leftName.text = content;
            }

            CallBack();
        }

        void CallBack()
        {
            if (null != refreshCallbak)
            {
                refreshCallbak();
            }
        }
    }

    /// <summary>
    /// Holds one queued chat message until OnUpdate displays it; only content and vipLv are used
    /// when it is shown.
    /// </summary>
    public class ChatElem
    {
        public string content;
        public AllChatType type;
        public int vipLv;

        public ChatElem()
        {
        }

        public ChatElem(string content, AllChatType type, int vipLv)
        {
            this.content = content;
            this.type = type;
            this.vipLv = vipLv;
        }
    }

    [System.Serializable]
    public class PartTextManager : PartBase
    {
        const int BOUND_HIGHT = 150;

        const int COUNT = 5;
        
        private bool init = false;
        
        /// <summary>
        /// Chat accepted by AddChatText waits here and is drained one message per OnUpdate.
        /// </summary>
        public Queue<ChatElem> chat = new Queue<ChatElem>();
        
        [SerializeField]
        public PartTextItem[] items;
        
        /// <summary>
        /// Count of messages written so far; index % COUNT is the row that the next message
        /// overwrites.
        /// </summary>
        [NonSerialized]
        public int index = 0;
        public Transform root;

        /// <summary>
        /// items must be assigned before this runs. Every row gets Refresh as its callback, then
        /// Clear hides them all before the message handlers are subscribed.
        /// </summary>
        public void Init()
        {
            int Lenth = items.Length;
            for (int i = 0; i < Lenth; i++)
            {
                items[i].Init(Refresh);
            }
            Clear();
            init = true;

            EventNotify.Add<string, bool>((ushort)MessageID.AddText, AddText);
            EventNotify.Add<string>((ushort)(MessageID.ShowSYSInfo), ShowSYSInfo);
        }

        void ShowSYSInfo(string content)
        {
            // Wraps the text in NGUI colour tags so it is drawn yellow.
            AddText("[ffcc00]" + content + "[-]");
        }
        
        public void Clear()
        {
            // Marking every row with -100 makes Refresh skip it and CalculatePosition park it off
            // screen.
            this.index = 0;
            int Lenth = items.Length;
            for (int i = 0; i < Lenth; i++)
            {
                items[i].time = -100;
            }
            Refresh();
        }

        // addchat  [0] chartstring [1] team=4 or 5  [2] vip
        public void AddChatText(object[] data)
        {
            // These are unboxing casts, so data needs at least four entries, and entries 1 to 3
            // must be boxed ints or the cast throws.
            string content = (string)data[0];
            AllChatType type = (AllChatType)((int)data[1]);
            int vipLv = (int)data[2];
            var playSeftDataList = GameProData.Inst().playerDataList;
            int seatId = 0;
            seatId = (int)data[3];

            // Chat to everyone is accepted, and so is team chat matching the local player's team;
            // chat for the other team is dropped.
            if (type == AllChatType.FightChat_All
                || (PhotonTool.round.selfTeam == FightTeam.TeamA && type == AllChatType.FightChat_TeamA
                    || PhotonTool.round.selfTeam == FightTeam.TeamB && type == AllChatType.FightChat_TeamB))
            {
                // Death messages lose their tag, and are dropped entirely while the combat viewer
                // is paused.
                if (content.Contains("<DEATH>DEATH</DEATH>"))
                {
                    content = content.Replace("<DEATH>DEATH</DEATH>", string.Empty);
                    if (Combat.Controller.CombatViewerManager.Instance.pause)
                    {
                        return;
                    }
                }
                chat.Enqueue(new ChatElem(content, type, vipLv));
            }
        }

        public void PlaySoundChatTactic(string content)
        {
            //是否开起语音提示
            var onVoicePref = PlayerPrefs.GetInt(SystemSetStaticData.VoicePrefs, 1);
            // Both preference lookups default to 1, so prompts play until a setting stores 0 in
            // either.
            if (onVoicePref == 0)
                return;
            //使用战术按钮那里开启关闭语音
            var onSoundPref = PlayerPrefs.GetInt(SystemSetStaticData.TacticsSoundPrefs, 1);
            if (onSoundPref == 0)
                return;

            // content is a tactic tag followed by one digit, e.g. "<TACTIC>COMM_PERFECT</TACTIC>2"
            // splits into the tag and 2. A non-digit last character makes int.Parse throw.
            var voiceType = content.Substring(0, content.Length - 1);
            var wponValue = int.Parse(content.Substring(content.Length - 1, 1));
            // The clip suffix defaults to "_man". Outside Vietnamese, digit 2 selects "_wm"; in
            // Vietnamese, PlayerWponPackge.GetSuffix decides from the digit. With the example
            // above in another language, the clip is "tactic_comm_perfect_wm".
            var wponType = "_man";
            if (LanguageManager.CurrentLanguage == Language.viVn)
            {
                wponType = Combat.Data.PlayerWponPackge.GetSuffix(wponValue);
            }
            else
            {
                if (wponValue == 2)
                {
                    wponType = "_wm";
                }
            }
            // Unlisted tags play nothing, and the PVE tags load fixed clip names that ignore the
            // suffix.
            switch (voiceType)
            {
                case "<TACTIC>ATT_FORWARD</TACTIC>":
                    AudioClip attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_att_forward" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>ATT_COVERME</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_att_coverme" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>ATT_MOBPLACE_ALL</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_att_mobplace_all" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>ATT_MOBPLACE_A</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_att_mobplace_a" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>ATT_MOBPLACE_B</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_att_mobplace_b" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>DEFEND_FINDTARGET</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_defend_findtarget" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>DEFEND_STANDFAST</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_defend_standfast" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>DEFEND_SUPPORT</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_defend_support" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>DEFEND_FINDBOMB</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_defend_findbomb" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>COMM_PERFECT</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_comm_perfect" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>COMM_STANDFAST</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_comm_standfast" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>COMM_RECEIVE</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_comm_receive" + wponType) as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>PVE_ATT_ONE</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_pveatt_one") as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>PVE_ATT_TWO</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_pveatt_two") as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>PVE_ATT_THREE</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_pveatt_three") as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>PVE_DEF_ONE</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_pvedef_one") as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>PVE_DEF_TWO</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_pvedef_two") as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>PVE_DEF_THREE</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_pvedef_three") as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>PVE_COM_ONE</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_comm_one") as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>PVE_COM_TWO</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_comm_two") as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
                case "<TACTIC>PVE_COM_THREE</TACTIC>":
                    attForwardClip = AssetCache.Inst.LoadAsset(AssetType.AUDIO, "tactic_comm_three") as AudioClip;
                    NGUITools.PlaySound(attForwardClip);
                    break;
            }
        }
        public void AddText(string content,int vipLv = 0)
        {
            // A tactic marker splits the text at " #TACTIC# ". The part after it selects the voice
            // clip, and only the part before it is shown. For example, "Go #TACTIC#
            // <TACTIC>ATT_FORWARD</TACTIC>1" shows "Go" and plays "tactic_att_forward_man".
            Regex r = new Regex(" #TACTIC# <TACTIC>(.*?)</TACTIC>", (RegexOptions.IgnoreCase | RegexOptions.Multiline));
            if (r.IsMatch(content))
            {
                var strList = content.Split(new string[] { " #TACTIC# " }, StringSplitOptions.None);
                PlaySoundChatTactic(strList[1]);
                content = strList[0];
            }
            // Lines rotate through items 0 to COUNT - 1, each overwriting the oldest of them, so items
            // must hold at least COUNT entries.
            items[index % COUNT].SetElement(content, vipLv);
            // The outline style is set after SetElement, so it applies to every row whatever its
            // content.
            items[index % COUNT].leftName.effectStyle = UILabel.Effect.Outline;
            items[index % COUNT].leftName.effectColor = Color.gray;

            // Incremented only after SetElement, so the CalculatePosition call made from
            // SetElement still sees the index of the row just written.
            index++;
        }
        public void AddText(string content, bool isJoin)
        {
            // Join and leave notices use separate localized templates with the name inserted, then
            // share the yellow system styling.
            if (isJoin)
            {
                content = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI8), content);
            }
            else
            {
                content = string.Format(LanguageManager.GetText(LanguageKey.FIGHT_TIP_FIGHT_UI9), content);
            }
            // A single-string call binds to the (string, int) overload with vipLv 0, not back to
            // this one.
            AddText("[ffcc00]" + content + "[-]");
        }

        public void OnUpdate()
        {
            // Nothing runs before Init, because until then the rows have no callback.
            if (!init)
            {
                return;
            }

            int len = this.items.Length;
            for (int i = 0; i < len; i++)
            {
                items[i].Refresh();
            }
            // At most one queued message is shown per frame, so a burst of chat is spread over
            // consecutive frames.
            if (chat.Count > 0)
            {
                ChatElem _chat = chat.Dequeue();
                AddText(_chat.content, _chat.vipLv);
            }
        }
        
        void Refresh()
        {
            CalculatePosition();
        }

        /// <summary>
        /// 计算位置
        /// </summary>
        void CalculatePosition()
        {
            // Live rows stack downward from y = -23 in steps of 30 at x = 12; expired rows are
            // parked 10000 units to the right.
            int BASE_Y = -23;
            const int deltaX = 12;
            const int deltaY = 30;

            int len = this.items.Length;
            // top starts one past index % COUNT. When called from SetElement, where index is the
            // row just written, the walk goes from the oldest row to the newest. For index 4, top
            // = 4 - 5 + 1 = 0, giving rows 0, 1, 2, 3, 4. For index 6, top = -3, which the loop
            // maps to 2, giving 2, 3, 4, 0, 1.
            int top = index % COUNT - COUNT + 1;

            for (int i = 0; i < COUNT; i++)
            {
                if (top < 0)
                {
                    top = top % COUNT + COUNT;
                }
                // The modulo wraps top back to 0 after top++ reaches COUNT.
                top %= COUNT;

                if (this.items[top].time > 0)
                {
                    items[top].transform.localPosition = Vector3.up * BASE_Y + Vector3.right * deltaX;
                    BASE_Y -= deltaY;
                }
                else
                {
                    items[top].transform.localPosition = Vector3.right * 10000;
                }
                top++;
            }
        }
    }

}
