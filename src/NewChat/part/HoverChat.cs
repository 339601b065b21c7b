/*
 * Shows a small hover chat strip with the two most recent messages of one chat channel, plus an
 * unread marker. Config sets the channel, sets whether the panel starts open and wires the clicks.
 * InitData then loads the last two stored messages from the chat manager into oldMsg and newMsg.
 * While the component is enabled, four broadcast listeners feed incoming messages into
 * OnChatCallback. That method filters them by channel and passes them to RefreshChat, which shifts
 * newMsg into oldMsg and redraws both labels through GetMsg.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NewChat.part
{
    public class HoverChat : MonoBehaviour
    {
        public ChatType ChatType;
        /// <summary>
        /// Open state of the panel. Open is shown as an X scale of 1 and closed as an X scale of 0.
        /// </summary>
        public bool isShow = false;
        public GameObject ChatBtn;
        public GameObject ChatPanel;
        public UILabel[] Messages;
        public GameObject RedObj;
        /// <summary>
        /// Shown in Messages[0]; newMsg is shown in Messages[1].
        /// </summary>
        private ChatData oldMsg;
        private ChatData newMsg;

        public void Config(ChatType type, bool isShow)
        {
            ChatType = type;
            this.isShow = isShow;
            if (isShow)
            {
                // Collapsing the X scale to 0 hides the panel while its GameObject stays active.
                ChatPanel.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                ChatPanel.transform.localScale = new Vector3(0f, 1f, 1f);
            }

            // Plain assignment rather than +=, so calling Config again replaces the handlers
            // instead of stacking them.
            UIEventListener.Get(ChatBtn).onClick = OnChatClick;
            UIEventListener.Get(ChatPanel).onClick = OnShowChatClick;
            InitData();
        }

        /// <summary>
        /// Clears the unread marker, then reloads the two most recent messages of this channel. If
        /// the channel has no entry, both labels keep their current text.
        /// </summary>
        void InitData()
        {
            RedObj.SetActive(false);
            if (GameProData.Inst().chatManager.ChatList.ContainsKey(ChatType))
            {
                // The list is copied before reading, so the indexing below works on a snapshot of
                // the manager's list.
                var lst = new List<ChatData>();
                lst.AddRange(GameProData.Inst().chatManager.ChatList[ChatType]);

                if (lst.Count > 0)
                {
                    newMsg = lst[lst.Count - 1];
                }
                // With exactly one stored message, oldMsg keeps whatever it held before.
                if (lst.Count > 1)
                {
                    oldMsg = lst[lst.Count - 2];
                }
                // A null argument makes RefreshChat redraw from the stored fields without shifting
                // them.
                RefreshChat(null);
            }
        }

        void OnEnable()
        {
            // Reloading here means that messages which arrived while the component was disabled
            // show up when it is enabled again.
            InitData();
            Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(7708.ToString(), OnReceiveChat);
            Broadcast.BroadcastMsg.Instance.AddListener<ChatData>(ReceiveMsg.RECEIVE_CHAT_INFO_UPDATE.ToString(), OnChatCallback);

            Broadcast.BroadcastMsg.Instance.AddListener<ChatData>(MSG_HUD.SYSTEM_NOTICE.ToString(), OnChatCallback);
            Broadcast.BroadcastMsg.Instance.AddListener<MsgBase>(7016.ToString(), OnReceiveSystemChat);
        }

        void OnDisable()
        {
            // Releases the same four listeners that OnEnable registered, so repeated enable and
            // disable cycles do not stack handlers.
            Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(7708.ToString(), OnReceiveChat);
            Broadcast.BroadcastMsg.Instance.ReleaseListener<ChatData>(ReceiveMsg.RECEIVE_CHAT_INFO_UPDATE.ToString(), OnChatCallback);

            Broadcast.BroadcastMsg.Instance.ReleaseListener<ChatData>(MSG_HUD.SYSTEM_NOTICE.ToString(), OnChatCallback);
            Broadcast.BroadcastMsg.Instance.ReleaseListener<MsgBase>(7016.ToString(), OnReceiveSystemChat);
        }

        private void OnReceiveSystemChat(MsgBase msg)
        {
            // Turns a reward announcement into a message of type 6. RefreshChat and GetMsg give
            // type 6 the system label and a fixed colour.
            MsgBattleResultRewardAnnouncement data = msg as MsgBattleResultRewardAnnouncement;
            ChatData _chat = new ChatData();
            _chat.ID = -1;
            _chat.type = 6;
            _chat.playerID = -1;
            // ID and playerID are both -1. OnChatCallback compares playerID with the local
            // player's ID, so these announcements normally light the unread marker.
            _chat.name = data.playerName;

            Uibase _uibase = new Uibase();
            // Fills the item data by ref. Its name is the third format argument, after the player
            // name and the box name.
            EquipTool.GetUIBaseByID(data.useItemId, ref _uibase);
            Uibase _taguibase = new Uibase();
            EquipTool.GetUIBaseByID(data.boxId, ref _taguibase);

            _chat.message = string.Format(LanguageManager.GetText(LanguageKey.WINNEWCHAT_TIP_ANNOUNCEMENT), _chat.name, _taguibase.name, _uibase.name);
            OnChatCallback(_chat);
        }

        private void OnReceiveChat(MsgBase msg)
        {
            MsgChatData data = msg as MsgChatData;
            OnChatCallback(data.Chat);
        }


        private void OnChatCallback(ChatData Chat)
        {
            // Any message from another player lights the unread marker, even when the channel
            // filter below then keeps it out of the strip.
            if (Chat.playerID != GameProData.Inst().player.me.playerID)
            {
                RedObj.SetActive(true);
            }
            // A Chat_Single strip shows only type 4 messages, and every other channel shows
            // everything except type 4.
            if (ChatType == NewChat.part.ChatType.Chat_Single)
            {
                if (Chat.type == 4)
                {
                    RefreshChat(Chat);
                }
            }
            else if (Chat.type != 4)
            {
                RefreshChat(Chat);
            }
        }

        void RefreshChat(ChatData Chat)
        {
            if (Chat != null)
            {
                // The window slides by one message: the previous newest message moves to the top
                // label.
                oldMsg = newMsg;
                newMsg = Chat;

                // Types 10 and 11 return before the labels are redrawn when the player's matching
                // recruit flag is 0.
                if (GameProData.Inst().player.me.PvpRecruit == 0 && Chat.type == 10)
                {
                    return;
                }
                if (GameProData.Inst().player.me.QualifyingRecruit == 0 && Chat.type == 11)
                {
                    return;
                }

            }


            if (oldMsg != null)
            {
                if (oldMsg.type == 6)
                {
                    // The sender name is wrapped in a colour tag that ends with [-]. For a message
                    // "hi" from "Tom" with vipLv 0, the result is "[00ffde][Tom][-]：[ffffff]hi".
                    Messages[0].text = string.Format("[00ffde][{0}][-]：{1}", LanguageManager.GetText(LanguageKey.WINNEWCHAT_SYSTEM),GetMsg(oldMsg));
                }
                else
                {
                    Messages[0].text = string.Format("[00ffde][{0}][-]：{1}", oldMsg.name, GetMsg(oldMsg));
                }

                
            }
            if (newMsg != null)
            {
                if (newMsg.type == 6)
                {
                    Messages[1].text = string.Format("[00ffde][{0}][-]：{1}", LanguageManager.GetText(LanguageKey.WINNEWCHAT_SYSTEM),GetMsg(newMsg));
                }
                else
                {
                    Messages[1].text = string.Format("[00ffde][{0}][-]：{1}", newMsg.name, GetMsg(newMsg));
                }

                
            }
        }

        /// <summary>
        /// Prefixes the message text with an NGUI colour tag. Type 6 uses a fixed colour, other
        /// messages from a player with vipLv above 0 use the VIP colour from UITools, and the rest
        /// use white.
        /// </summary>
        string GetMsg(ChatData chat)
        {
            string color = "[ffffff]";

            string msg = chat.message;

            if (chat.type == 6)
            {
                color = "[9be26b]";
            }
            else
            {
                if (chat.vipLv > 0)
                {
                    color = UITools.GetVipRGB(chat.vipLv);
                }
            }

            // Messages with content_type 1 show a localized voice placeholder instead of their raw
            // message field.
            if (chat.content_type == 1)
            {
                msg = LanguageManager.GetText(LanguageKey.WINNEWCHAT_VOICE);
            }

            return string.Format("{0}{1}", color, msg);
        }

        void OnChatClick(GameObject go)
        {
            isShow = !isShow;
            if (isShow)
            {
                ChatPanel.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                ChatPanel.transform.localScale = new Vector3(0f, 1f, 1f);
            }
        }

        /// <summary>
        /// Opening the full chat window counts as reading the messages, so the unread marker is
        /// cleared first.
        /// </summary>
        void OnShowChatClick(GameObject go)
        {
            RedObj.SetActive(false);
            GameRunningData.Instance.OpenChatWin(ChatType,0);
        }


    }
}
