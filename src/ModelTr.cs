/*
 * Training-mode model with no behavior of its own: each override only calls the base
 * implementation, so everything is inherited.
 */
using static Common;
using Fighting;
using UnityEngine;
using Interface.Fight;


    public class ModelTr : BasicModelControl ,IBasicModel
    {

        public ModelTr()
        {
            
        }

        #region 回调
        public override void OnSelfDieComplete()
        {
            base.OnSelfDieComplete();
        }
        #endregion


        #region 游戏结束
        public override void RoundEnd()
        {
            base.RoundEnd();
        }

        #endregion
    }
