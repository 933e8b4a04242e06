/*
 * Bundles one set of measurement results, start and width data, a full profile and a comment. It
 * can be filled from a converted package or a Block, copied shallowly with Clone, or emptied with
 * Nullify.
 */
using System;

using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    public class LpaSetMemory : ICloneable, IMemoryPackage
    {
        private WidthDataResponse _wdr;
        private WidthDataResponse _sdr;
        private MeasurementsResponse _mr;
        private FullProfileResponse _fp;
        private string _c;

        #region Public Members

        public LpaSetMemory()
        {
        }

        /// <summary>
        /// Arguments come in the order measurements, start data, width data, which differs from the
        /// field order; FullProfile and Comment stay null.
        /// </summary>
        public LpaSetMemory(MeasurementsResponse mr, WidthDataResponse sdr, WidthDataResponse wdr)
        {
            _wdr = wdr;
            _sdr = sdr;
            _mr = mr;
        }

        /// <summary>
        /// Takes only the three response parts of the block; FullProfile and Comment stay null
        /// until set.
        /// </summary>
        internal LpaSetMemory(Block b)
        {
            _wdr = b.WidthData;
            _sdr = b.StartData;
            _mr = b.Measurements;
        }

        public WidthDataResponse WidthData
        {
            get { return _wdr; }
            set { _wdr = value; }
        }

        public WidthDataResponse StartData
        {
            get { return _sdr; }
            set { _sdr = value; }
        }

        public MeasurementsResponse Measurements
        {
            get { return _mr; }
            set { _mr = value; }
        }

        public FullProfileResponse FullProfile
        {
            get { return _fp; }
            set { _fp = value; }
        }

        public string Comment
        {
            get { return _c; }
            set { _c = value; }
        }

        /// <summary>
        /// Overwrites all five values, copying nulls from the package as they are; pkg itself must
        /// not be null.
        /// </summary>
        public void SetFrom(ConvertedPackage pkg)
        {
            Measurements = pkg.Measurements;
            WidthData = pkg.WidthData;
            StartData = pkg.StartData;
            FullProfile = pkg.FullProfile;
            Comment = pkg.Comment;
        }

        public object Clone()
        {
            // The new instance shares every response object and the comment string with this one.
            return new LpaSetMemory
                       {
                           WidthData = WidthData,
                           StartData = StartData,
                           Measurements = Measurements,
                           FullProfile = FullProfile,
                           Comment = Comment
                       };
        }

        #endregion

        #region Internal Members

        internal void Nullify()
        {
            WidthData = null;
            Measurements = null;
            FullProfile = null;
            StartData = null;
            Comment = null;
        }

        #endregion
    }
}
