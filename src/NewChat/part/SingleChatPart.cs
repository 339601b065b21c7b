/*
 * Keeps a callback that takes an int and subscribes OnTypeChange to the friend tab's onChange
 * event list.
 */
using UnityEngine;
using System;


namespace NewChat.part
{
    [Serializable]
    public class SingleChatPart
    {
        public UIToggle tabFriend;
        public UIToggle tabStranger;

        Callback<int> _callBack;

        public void Init(Callback<int> callBack)
        {
            _callBack = callBack;
            EventDelegate.Add(tabFriend.onChange, OnTypeChange);
            EventDelegate.Add(tabFriend.onChange, OnTypeChange);
        }


        void OnTypeChange()
        {
            

        }
    }
}
