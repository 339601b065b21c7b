/*
 * Horn input popup. OpenSelf shows the horn count and picks the free send button when horns
 * remain, or the diamond send button showing the cost. Exit and both send buttons share
 * OnClickButton, which dispatches on the clicked object's name. Sending filters the text with
 * ShieldDirtyStr and checks diamonds on the paid path, then clears and hides the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using NewChat.part;
using System;

namespace NewChat.part
{
    [Serializable]
    public class ChatHornInputManager : MonoBehaviour
    {

        public GameObject ExitButton;
        public GameObject SendButton;
        public GameObject SendDiamondButton;
        //聊天输入框
        public UIInput messageInput;
        // 喇叭数量
        public UILabel hornNumLabel;
        public UILabel numLabel;

		static Dictionary<string, int> po;
        void Start()
        {
            UIEventListener.Get(this.ExitButton).onClick = this.OnClickButton;
            UIEventListener.Get(this.SendButton).onClick = this.OnClickButton;
            UIEventListener.Get(this.SendDiamondButton).onClick = this.OnClickButton;
        }

        //开启组件自身界面
        public void OpenSelf(int HornNum)
        {
            // The count is shown with an x prefix, for example x3.
            this.hornNumLabel.text = "x" + HornNum.ToString();
            if (HornNum > 0)
            {
                this.SendButton.SetActive(true);
                this.SendDiamondButton.SetActive(false);
            }
            else
            {
                this.SendButton.SetActive(false);
                this.SendDiamondButton.SetActive(true);
                this.numLabel.text = AllChatStatic.HornChatCostDiamond.ToString();
            }
            this.gameObject.SetActive(true);
        }

        //关闭组件自身界面
        public void CloseSelf()
        {
            this.gameObject.SetActive(false);
        }

        private void ClearInputValue()
        {
            this.messageInput.value = string.Empty;
        }

        //处理发送喇叭请求的以及发送内容的敏感词过滤           
        private void OnClickButton(GameObject go)
        {
            // The case strings must match the GameObject names of the three buttons wired in
            // Start, or the click does nothing.
            switch (go.name)
            {
                case "ExitButton":
                    ClearInputValue();
                    CloseSelf();
                    break;
                case "SendButton":
                    SendToServerHornChat(1);
                    break;
                case "SendDiamondButton":
                    SendToServerHornChat(2);
                    break;

            }
        }


        //发送消费或喇叭的聊天请求到服务器
        private void SendToServerHornChat(int type)
        {
            // Empty text sends nothing and leaves the popup open.
            if (messageInput.value == string.Empty)
            {
                return;
            }
            if (type == 1)
            {
                new NetSendHornChat(NameManager.Instance.ShieldDirtyStr(messageInput.value,"*"));
            }
            else
            {
                // On the diamond path, with fewer gameIngot than HornChatCostDiamond, the
                // insufficient-diamond prompt shows and the typed text is kept.
                if (GameProData.Inst().player.me.gameIngot < AllChatStatic.HornChatCostDiamond)
                {
                    GameProData.Inst().ShowDiamondInsufficient(string.Empty);
                    return;
                }
                new NetSendHornChatDiamond(NameManager.Instance.ShieldDirtyStr(messageInput.value,"*"));
            }
            this.ClearInputValue();
            this.CloseSelf();
        }

        // 编辑变化的回调 增加限字判断
        public void OnInputChange()
        {
            // Runs on each edit: CheckOnEnter is applied first, then the text passes through
            // checkStrLengthLimit with limit 120, and len is discarded.
            messageInput.value = GameStaticData.CheckOnEnter(messageInput.value);
            int len;
            messageInput.value = GameStaticData.checkStrLengthLimit(messageInput.value, 120,out len);
        }


    }
}
