/*
 * Show stores isShow in the inherited _go field and sets _moving.
 */
using System;

namespace CSUI
{
    [Serializable]
    public class UIRankAnimatePart:UIAnimatePart
    {
        public void Show(bool isShow)
        {
            _go=isShow;
            _moving=true;
        }
    }
}
