/*
 * Checks that a BroadcastMsg listener is called only for broadcasts under its own key, and is no
 * longer called once released with the same handler.
 */
using Broadcast;
using Xunit;

namespace Tests.Broadcast
{
    public class BroadcastMsgTests
    {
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
            bus.Broadcast("key", 3);
            Assert.Equal(3, got);
            bus.ReleaseListener<int>("key", OnValue);
            bus.Broadcast("key", 4);
            Assert.Equal(3, got);
        }
    }
}
