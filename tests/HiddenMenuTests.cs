using System.Threading;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>What the hidden status-strip menu switches.</summary>
    public class HiddenMenuTests
    {
        [Fact]
        public void IdConnectionPollingOffAsksTheDeviceNoId()
        {
            int interval = BaseModel.PollInterval;
            BaseModel.PollInterval = 100;
            try
            {
                using (var device = new DeviceStandIn(60000))
                using (LpaModel model = device.Connect(206))
                {
                    int ids = 0;
                    LpaOptions.NoIdPoll = true;
                    Thread.Sleep(300);
                    model.Connection.RawDataSent += (s, e) =>
                    {
                        if (CommOps.GetString(e.Bytes, e.Offset, e.Count).StartsWith(":ID"))
                            Interlocked.Increment(ref ids);
                    };
                    Thread.Sleep(500);
                    Assert.Equal(0, ids);

                    LpaOptions.NoIdPoll = false;
                    Thread.Sleep(500);
                    Assert.True(ids > 0);
                }
            }
            finally
            {
                BaseModel.PollInterval = interval;
                LpaOptions.NoIdPoll = false;
            }
        }
    }
}
