/*
 * Holds one scan's width, start, full-profile and measurement responses with its analysis mode and
 * pass flag; Dispose only drops the four references and suppresses finalization.
 */
using System;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Imaging
{
    public class ScanData : IDisposable
    {
        public WidthDataResponse WidthData = null;
        public WidthDataResponse StartData = null;
        public FullProfileResponse FullProfile = null;
        public MeasurementsSettings Measurements = null;
        public AnalysisMode AnalysisMode;
        public Boolean Pass;

        public void Dispose()
        {
            WidthData = null;
            StartData = null;
            FullProfile = null;
            Measurements = null;
            GC.SuppressFinalize(this);
        }
    }
}
