using Broadcast;
using Xunit;

namespace Tests.Broadcast
{
    public class BroadcastMsgTests
    {
        [Fact]
        public void ListenerGetsWhatIsBroadcastUnderItsKeyUntilRemoved()
        {
            var bus = new BroadcastMsg();
            int got = 0;
            Callback<int> listener = v => got += v;
            bus.AddListener("key", listener);
            bus.Broadcast("other", 5);
            bus.Broadcast("key", 3);
            Assert.Equal(3, got);
            bus.ReleaseListener("key", listener);
            bus.Broadcast("key", 4);
            Assert.Equal(3, got);
        }
    }
}
