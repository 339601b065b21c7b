/*
 * Drives a single red dot for activity-related types that have their own rules, outside the
 * controller tree. Init stores an id and a type, subscribes to broadcast events and draws once;
 * OnDestroy releases the same subscriptions. Incoming events are filtered by the stored type. They
 * either redraw at once through UpdateUI or call TriggerRefresh, which waits half a second of
 * frames before redrawing and merges further triggers in that window. Cal decides the dot,
 * returning 0 or 1 and recursing from grouped types down to per-activity checks.
 */
using Broadcast;
using System.Collections.Generic;
using UnityEngine;

 
    public class NotifityPointEspecial : MonoBehaviour
    {
        public GameObject Point;

        public enum RefreshType
        {
            Idle = 0,
            ReadyRefresh,
        }

        /// <summary>
        /// Listener keys are the decimal text of these numbers, so OnDestroy has to release with
        /// the same ToString keys that Init registered.
        /// </summary>
        private const ushort MsgTaskData = 17502;
        private const ushort MsgDailySign = 7462;
        private const ushort MsgDaily05Sign = 7274;
        private const ushort MsgContinuousRecharge = 7516;

        private int _id;
        private NotifityPointType _type;
        /// <summary>
        /// Guards Init so listeners are added only once; it also makes Cal return 0 before
        /// initialisation.
        /// </summary>
        private bool _init = false;
        /// <summary>
        /// Seconds accumulated since a pending refresh began; RefreshLogic compares it against
        /// _readyRefreshTime.
        /// </summary>
        private float _refreshTiming = 0;
        private RefreshType _refreshType = RefreshType.Idle;
        private float _readyRefreshTime = 0.5f;

        /// <summary>
        /// Returns false and changes nothing when already initialised. Activating the GameObject
        /// here lets Unity call Update, which the delayed refresh depends on.
        /// </summary>
        public bool Init(int id, NotifityPointType type)
        {
            if (_init) return false;

            _id = id;
            _type = type;
            _init = true;

            gameObject.SetActive(true);


            BroadcastMsg.Instance.AddListener<int>(HUD_ACTIVITY.HUD_UPDATE_ACTIVITY_REWARD_GOODS.ToString(), OnActivityReward);
            BroadcastMsg.Instance.AddListener<int>(HUD_ACTIVITY.HUD_UPDATE_ACTIVITY_REWARD_PIC_OR_CONTEXT.ToString(), OnActivityReward);
            BroadcastMsg.Instance.AddListener<int>(HUD_ACTIVITY.ACTIVITY_SAVE_PLAYER_PREF.ToString(), SavePlayerPrefs);


            BroadcastMsg.Instance.AddListener<MsgBase>(MsgTaskData.ToString(), OnTaskDataChange);
            BroadcastMsg.Instance.AddListener<MsgBase>(MsgDailySign.ToString(), OnDailySignChange);
            BroadcastMsg.Instance.AddListener<MsgBase>(MsgDaily05Sign.ToString(), OnDaily05SignChange);
            BroadcastMsg.Instance.AddListener<MsgBase>(MsgContinuousRecharge.ToString(), OnContinuousChange);

            // Luck is registered with the parameterless OnLuckRanage overload, the listener form
            // without a payload.
            BroadcastMsg.Instance.AddListener(NotifityPointType.Luck.ToString(), OnLuckRanage);






            // The first draw happens right away; later changes arrive through the listeners.
            UpdateUI();

            return true;
        }

        // Update is called once per frame
        void Update()
        {
            // Advances the pending-refresh timer each frame; nothing happens while idle.
            RefreshLogic();
        }

        void OnDestroy()
        {
            BroadcastMsg.Instance.ReleaseListener<int>(HUD_ACTIVITY.HUD_UPDATE_ACTIVITY_REWARD_GOODS.ToString(), OnActivityReward);
            BroadcastMsg.Instance.ReleaseListener<int>(HUD_ACTIVITY.HUD_UPDATE_ACTIVITY_REWARD_PIC_OR_CONTEXT.ToString(), OnActivityReward);
            BroadcastMsg.Instance.ReleaseListener<int>(HUD_ACTIVITY.ACTIVITY_SAVE_PLAYER_PREF.ToString(), SavePlayerPrefs);

            BroadcastMsg.Instance.ReleaseListener<MsgBase>(MsgTaskData.ToString(), OnTaskDataChange);
            BroadcastMsg.Instance.ReleaseListener<MsgBase>(MsgDailySign.ToString(), OnDailySignChange);
            BroadcastMsg.Instance.ReleaseListener<MsgBase>(MsgDaily05Sign.ToString(), OnDaily05SignChange);
            BroadcastMsg.Instance.ReleaseListener<MsgBase>(MsgContinuousRecharge.ToString(), OnContinuousChange);
            BroadcastMsg.Instance.ReleaseListener(NotifityPointType.Luck.ToString(), OnLuckRanage);
        }

        /// <summary>
        /// Each of these handlers starts a delayed refresh only when the message belongs to this
        /// point's type; points of other types ignore it.
        /// </summary>
        void OnTaskDataChange(MsgBase msg)
        {
            if (_type == NotifityPointType.WonderfulActivity)
            {
                TriggerRefresh();
            }
        }
        void OnDailySignChange(MsgBase msg)
        {
            if (_type == NotifityPointType.WonderfulActivity)
            {
                TriggerRefresh();
            }
        }
        void OnDaily05SignChange(MsgBase msg)
        {
            if (_type == NotifityPointType.Daily05Sigh)
            {
                TriggerRefresh();
            }
        }
        void OnLuckRanage()
        {
            if (_type == NotifityPointType.Luck)
            {
                TriggerRefresh();
            }
        }
        void OnLuckRanage(MsgBase msg)
        {
            if (_type == NotifityPointType.Luck)
            {
                TriggerRefresh();
            }
        }
        void OnContinuousChange(MsgBase msg)
        {
            if (_type == NotifityPointType.ContinuousRecharge)
            {
                TriggerRefresh();
            }
        }




        void OnActivityReward(MsgBase msg)
        {
            if (_type == NotifityPointType.ActivityReward)
            {
                UpdateUI();
            }
            else if (_type == NotifityPointType.WonderfulActivity)
            {
                UpdateUI();
            }
        }

        /// <summary>
        /// An id equal to _id redraws. Points of the four listed types also redraw for every id, so
        /// a matching point of those types runs UpdateUI twice.
        /// </summary>
        void OnActivityReward(int id)
        {
            if (id == _id)
            {
                UpdateUI();
            }
            if (_type == NotifityPointType.ActivityReward)
            {
                UpdateUI();
            }
            else if (_type == NotifityPointType.WonderfulActivity)
            {
                UpdateUI();
            }
            else if (_type == NotifityPointType.Daily05Sigh)
            {
                UpdateUI();
            }
            else if (_type == NotifityPointType.ContinuousRecharge)
            {
                UpdateUI();
            }
        }

        void UpdateUI()
        {
            // Any nonzero result from Cal shows Point.
            if (Cal(_id, _type) == 0)
            {
                Point.gameObject.SetActive(false);
            }
            else
            {
                Point.gameObject.SetActive(true);
            }
        }

        int Cal(int id, NotifityPointType type)
        {
            if (!_init) return 0;

            //活动红点
            if (type == NotifityPointType.ActivityRewardGoods)
            {
                // Shows the dot when any non-null progress entry of activity id has state
                // Task_CanGet; an empty list gives 0.
                List<MsgActivityRewardProgress> progressDatas = ProxyActivity.Instance.FindProgressesByActivity(id);

                foreach (var item in progressDatas)
                {
                    if (item != null)
                    {
                        if (item.State == AchievementType.Task_CanGet)
                        {
                            return 1;
                        }
                    }
                }

                return 0;
            }
            else if (type == NotifityPointType.WonderfulActivity)
            {
                // Lights when the manager's DailySigh count is nonzero or when the ActivityReward
                // group needs attention. When neither holds, control falls through to the final
                // return 0.
                if(NotifityPointManager.Instance.CalculateMinLevelRed(NotifityPointType.DailySigh)!=0)
                {
                    return 1;
                }
                if (Cal(id, NotifityPointType.ActivityReward) != 0)
                {
                    return 1;
                }
            }
            else if (type == NotifityPointType.ActivityReward)
            {
                // Without the show list no activity can be checked, so the group is 0.
                if (ProxyActivity.Instance.MsgActivityShow == null)
                {
                    return 0;
                }

                foreach (var item in ProxyActivity.Instance.MsgActivityShow.ShowDatas)
                {

                    // Each shown activity is checked with its own ActivityId, not _id, through the
                    // type matching its reward kind. The first nonzero answer returns 1, and later
                    // activities are not examined.
                    if (item.ActivityRewardType == ActivityRewardType.pic)
                    {
                        if (Cal(item.ActivityId, NotifityPointType.ActivityRewardPic) != 0)
                        {
                            return 1;
                        }
                    }
                    else if (item.ActivityRewardType == ActivityRewardType.content)
                    {
                        if (Cal(item.ActivityId, NotifityPointType.ActivityRewardContext) != 0)
                        {
                            return 1;
                        }
                    }
                    else if (item.ActivityRewardType == ActivityRewardType.reward)
                    {
                        if (Cal(item.ActivityId, NotifityPointType.ActivityRewardGoods) != 0)
                        {
                            return 1;
                        }
                    }
                }
            }
            else if (type == NotifityPointType.ActivityRewardPic || type == NotifityPointType.ActivityRewardContext)
            {
                // The flag lives in PlayerPrefs under type, last server id, player id and activity
                // id. For example, ActivityRewardPic with server 3, player 42 and activity 7 reads
                // "ActivityRewardPic_3_42_7". Absent keys default to 1, so an activity never saved
                // shows the dot until SavePlayerPrefs writes 0.
                return PlayerPrefs.GetInt(type.ToString() + "_" + PlayerPrefs.GetInt("LastServerId").ToString() + "_" + GameProData.Inst().player.me.playerID.ToString() + "_" + id.ToString(), 1);
            }
            else if (type == NotifityPointType.Daily05Sigh)
            {
                // These types defer to the manager's count and turn any nonzero value into 1.
                if(NotifityPointManager.Instance.CalculateMinLevelRed(NotifityPointType.Daily05Sigh)!=0)
                {
                   return 1;
                }
            }
            else if (type == NotifityPointType.ContinuousRecharge)
            {
                if(NotifityPointManager.Instance.CalculateMinLevelRed(NotifityPointType.ContinuousRecharge)!=0)
                {
                   return 1;
                }
            }
            else if(type == NotifityPointType.Luck)
            {
                if(NotifityPointManager.Instance.CalculateMinLevelRed(NotifityPointType.Luck)!=0)
                {
                    return 1;
                }
                return 0;
            }

            return 0;
        }

        /// <summary>
        /// Writes 0 under the same key Cal reads, but only for the pic or context point whose id
        /// matches. This method does not redraw that point; the stored 0 shows on its next
        /// UpdateUI. WonderfulActivity points redraw for every id, because their result includes
        /// these flags through ActivityReward.
        /// </summary>
        public void SavePlayerPrefs(int id)
        {
            if (id == _id)
            {
                //ActivityRewardContext和ActivityRewardPic只会进来一个
                if (_type == NotifityPointType.ActivityRewardPic || _type == NotifityPointType.ActivityRewardContext)
                {
                    PlayerPrefs.SetInt(_type.ToString() + "_" + PlayerPrefs.GetInt("LastServerId").ToString() + "_" + GameProData.Inst().player.me.playerID.ToString() + "_" + id.ToString(), 0);
                }
            }
            if (_type == NotifityPointType.WonderfulActivity)
            {
                UpdateUI();
            }
        }


        void ResetRefreshLogic()
        {
            _refreshType = RefreshType.Idle;
            _refreshTiming = 0;
        }

        void RefreshLogic()
        {
            if (_refreshType == RefreshType.ReadyRefresh)
            {
                // Example: triggers at 0.0 s and 0.2 s produce one UpdateUI on the first frame
                // where the summed deltaTime reaches 0.5 s, after which the state returns to Idle.
                _refreshTiming += Time.deltaTime;
                if (_refreshTiming >= _readyRefreshTime)
                {
                    UpdateUI();
                    ResetRefreshLogic();
                }
            }
        }

        void TriggerRefresh()
        {
            
            // A trigger while a refresh is pending is ignored, so a burst of messages does not
            // restart the wait. The reset before arming starts the count at zero.
            if (_refreshType == RefreshType.Idle)
            {
                ResetRefreshLogic();
                _refreshType = RefreshType.ReadyRefresh;
            }
        }

    }
