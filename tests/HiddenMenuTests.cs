/*
 * Checks that the static LpaOptions.NoIdPoll switch stops a connected model from sending frames
 * that start with ":ID", and that clearing it lets them resume. The frames are counted through the
 * connection's RawDataSent event.
 */
using System.Threading;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>What the hidden status-strip menu switches.</summary>
    public class HiddenMenuTests
    {
        [Fact]
        public void IdConnectionPollingOffAsksTheDeviceNoId()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(206))
            {
                int ids = 0;
                LpaOptions.NoIdPoll = true;
                try
                {
                    model.Connection.RawDataSent += (s, e) =>
                    {
                        if (CommOps.GetString(e.Bytes, e.Offset, e.Count).StartsWith(":ID"))
                            Interlocked.Increment(ref ids);
                    };
                    // The poll comes every two seconds.
                    Thread.Sleep(2500);
                    Assert.Equal(0, ids);

                    LpaOptions.NoIdPoll = false;
                    // Waits at most 3 s (30 × 100 ms) and stops as soon as one ":ID" frame has
                    // been counted.
                    for (int i = 0; i < 30 && ids == 0; i++)
                        Thread.Sleep(100);
                    Assert.True(ids > 0);
                }
                finally
                {
                    // NoIdPoll is static, so it is cleared even when an assertion throws, and
                    // later tests then run with polling on.
                    LpaOptions.NoIdPoll = false;
                }
            }
        }
    }
}
