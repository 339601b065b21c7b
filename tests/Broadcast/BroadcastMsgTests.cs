/*
 * Checks the message bus and the notification badge. One test sums into got what OnValue receives
 * under a single key; the other builds a badge controller over two child controllers, binds a
 * NotifityPoint view to its type and level, runs one engine frame, reads what the view shows and
 * then undoes the shared state it set.
 */
using System.Collections.Generic;
using Broadcast;
using UnityEngine;
using Xunit;

namespace Tests.Broadcast
{
    public class BroadcastMsgTests
    {
        /// <summary>
        /// Starts at 0 in each test, since xUnit makes a new instance of the class for every test.
        /// </summary>
        int got;

        void OnValue(int v)
        {
            got += v;
        }

        [Fact]
        public void ListenerGetsWhatIsBroadcastUnderItsKeyUntilRemoved()
        {
            var bus = new BroadcastMsg();
            bus.AddListener<int>("key", OnValue);
            bus.Broadcast("other", 5);
            // Only this broadcast reaches OnValue; the 5 sent under "other" is not added, so got
            // is 3.
            bus.Broadcast("key", 3);
            Assert.Equal(3, got);
            bus.ReleaseListener<int>("key", OnValue);
            bus.Broadcast("key", 4);
            Assert.Equal(3, got);
        }

        // A badge over two parts that each have one thing waiting (friend requests) shows the red dot, not the other
        // point that a part's 2 stands for.
        [Fact]
        public void ABadgeOverTwoWaitingPartsShowsTheRedDot()
        {
            GameProData.Inst().mFriendManager.isShowFriendRedPoint = true;
            NotifityPointController badge = new NotifityPointController(8, NotifityPointType.Friend, new List<NotifityPointController>
            {
                new NotifityPointController(9, NotifityPointType.FriendReq), new NotifityPointController(9, NotifityPointType.FriendReq)
            });
            NotifityPoint point = new GameObject("Badge").AddComponent<NotifityPoint>();
            point.NotifityPointType = NotifityPointType.Friend;
            point.Level = 8;
            point.RedPoint = new GameObject("Red");
            point.otherPoint = new GameObject("Other");
            try
            {
                EngineHost.RunFrames(1);
                Assert.Equal(1, badge.RedCount);
                Assert.True(point.RedPoint.activeSelf);
                Assert.False(point.otherPoint.activeSelf);
            }
            finally
            {
                // The badge controllers stay in the manager's shared list after the test, so those
                // at level 8 or above are removed to keep them out of other tests.
                NotifityPointManager.Instance.AllNotifityPointCtrls.RemoveAll(delegate(NotifityPointController c) { return c.Level >= 8; });
                GameProData.ReplaceGameProData(null);
                EngineHost.Reset();
            }
        }
    }
}
