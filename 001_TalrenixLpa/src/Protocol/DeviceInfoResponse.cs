using Talrenix.Utilities;
using System.Linq;

namespace Talrenix.Lpa.Protocol
{
    public class DeviceInfoResponse : Response
    {
        DeviceInfoSettings _info;
        /// <summary>
        /// Initializes a new instance of DeviceInfoResponse from a string
        /// </summary>
        public DeviceInfoResponse(string data) : base(data) 
        {
            // The same buffer is passed on, so the info object reads this packet's payload.
            _info = new DeviceInfoSettings(this.data);
        }
        /// <summary>
        /// Gets a copy of the device info settings
        /// </summary>
        public IDeviceInfo DeviceInfo
        {
            get
            {
                return _info;
            }
        }
    }
}
