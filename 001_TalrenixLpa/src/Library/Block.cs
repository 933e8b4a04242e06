/*
 * Holds one set of responses: a measurements response and two width-data responses, start and
 * regular. The measurements-only constructor fills both width slots with new
 * WidthDataResponse(false) objects, so they are not left null.
 */
using System;
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Imaging;


namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// Serializable so a response set can be persisted along with the log.
    /// </summary>
    [Serializable]
    public class Block
    {

        /// <summary>
        /// Leaves all three fields null.
        /// </summary>
        public Block()
        {
        }

        public MeasurementsResponse Measurements;
        public WidthDataResponse StartData;
        public WidthDataResponse WidthData;

        public Block(WidthDataResponse sd, WidthDataResponse wd, MeasurementsResponse m)
        {
            Measurements = m;
            StartData = sd;
            WidthData = wd;
        }

        public Block(MeasurementsResponse m)
        {
            StartData = new WidthDataResponse(false);
            WidthData = new WidthDataResponse(false);
            Measurements = m;
        }

    }
}
