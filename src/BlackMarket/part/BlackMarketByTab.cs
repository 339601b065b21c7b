/*
 * Tab bar for the black market window that turns UIToggle changes into a type number passed to one
 * callback. Init registers the same handler on all three toggles, and OnDestroy removes those
 * handlers and drops the callback.
 */
using UnityEngine;

namespace BlackMarket.part
{
    [System.Serializable]
    public class BlackMarketByTab
    {
        //类型1 答题 2 挂件
        public UIToggle tabQuestion;
        public UIToggle tabMarket;
        public UIToggle tabUnOpen;

        private Callback<int> _callBack;
        private string _key = GameProData.Inst().player.me.playerID + "_market";

        public void Init(Callback<int> callBack)
        {
            _callBack = callBack;
            EventDelegate.Add(tabQuestion.onChange, OnTypeChange);
            EventDelegate.Add(tabMarket.onChange, OnTypeChange);
            EventDelegate.Add(tabUnOpen.onChange, OnTypeChange);
        }

        public void OnDestroy()
        {
            _callBack = null;
            EventDelegate.Remove(tabQuestion.onChange, OnTypeChange);
            EventDelegate.Remove(tabMarket.onChange, OnTypeChange);
            EventDelegate.Remove(tabUnOpen.onChange, OnTypeChange);
        }

        void OnTypeChange()
        {
            UIToggle item = UIToggle.current;
            int start = 0;
            // UIToggle.current is the toggle raising the event; a toggle switching off fails this
            // check and is ignored.
            if (item.value)
            {
                // Matching is by GameObject name: tabQuestion gives 1 and tabMarket 2; tabUnOpen
                // or any other name keeps 0, which WinBlackMarket.TabCallBack treats as hiding
                // both panels.
                if (item.name.Equals("tabQuestion"))
                {
                    start = 1;
                }
                else if (item.name.Equals("tabMarket"))
                {
                    start = 2;
                }
                else if (item.name.Equals("tabUnOpen"))
                {
                   
                }
                if (_callBack != null)
                {
                    _callBack(start);
                }
            }
        }
    }
}
