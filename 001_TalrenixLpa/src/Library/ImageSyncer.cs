/*
 * Keeps one enabled flag per tolerance measure and mirrors each flag onto a ScanImage by adding or
 * removing decorator handlers. Two static tables map a Tolerance index to a text-drawing handler
 * and an indicator-drawing handler. Setting a flag, through a named property or the indexer, goes
 * through SetValue, which stores the flag, attaches or detaches the matching handlers and
 * invalidates the image. Text handlers are touched only when the syncer was built with
 * includeText, and the WireSplay indicator also depends on the image's UseStartData at the moment
 * of setting, so Reset reapplies the flags to pick up changes.
 */
using System;
using Talrenix.Lpa.Imaging;
using Talrenix.Imaging;
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
	public class ImageSyncer
    {
        /// <summary>
        /// Both tables are indexed by the Tolerance values, so slot order must match the indexer
        /// list below.
        /// </summary>
        private static readonly EventHandler<DecoratorEventArgs>[] _dText = InitializeTextIndicators();
        private static readonly EventHandler<DecoratorEventArgs>[] _dIndicators = InitializeIndicators();

        private static EventHandler<DecoratorEventArgs>[] InitializeTextIndicators()
        {
            // Sized 6 to cover indices 0 to 5; any slot not assigned below, here WireWidth, stays
            // null.
            var ret = new EventHandler<DecoratorEventArgs>[6];
            ret[(int)Tolerance.StripLength] = ScanImageDecorators.DrawStripLengthText;
            ret[(int)Tolerance.SealPosition] = ScanImageDecorators.DrawSealPositionText;
            ret[(int)Tolerance.SealWidth] = ScanImageDecorators.DrawSealWidthText;
            ret[(int)Tolerance.WirePosition] = ScanImageDecorators.DrawWirePositionText;
            ret[(int)Tolerance.WireSplay] = ScanImageDecorators.DrawWireSplayText;
            return ret;
        }

        /// <summary>
        /// Fills the same slots as the text table except SealWidth, so that slot and WireWidth stay
        /// null here.
        /// </summary>
        private static EventHandler<DecoratorEventArgs>[] InitializeIndicators()
        {
            var ret = new EventHandler<DecoratorEventArgs>[6];
            ret[(int)Tolerance.StripLength] = ScanImageDecorators.DrawStripLength;
            ret[(int)Tolerance.SealPosition] = ScanImageDecorators.DrawSealPosition;
            ret[(int)Tolerance.WirePosition] = ScanImageDecorators.DrawWirePosition;
            ret[(int)Tolerance.WireSplay] = ScanImageDecorators.DrawWireSplay;
            return ret;
        }


        /// <summary>
        /// One flag per indicator, including index 5 (WireWidth).
        /// </summary>
        bool[] _enabled = new bool[6];

        /// <summary>
        /// Fixed at construction; when false, SetValue never adds or removes text handlers.
        /// </summary>
        bool _includeText;
        ScanImage _image;

        public ImageSyncer(ScanImage image, bool includeText)
        {
            _image = image;
            _includeText = includeText;
        }

        /// <summary>
        /// Removing before adding keeps a handler in the invocation list at most once, however
        /// often a flag is set true; the image is invalidated on every call so it redraws with the
        /// new set.
        /// </summary>
        private void SetDecorator(EventHandler<DecoratorEventArgs> handler, bool enabled)
        {
            _image.Decorators -= handler;
            if (enabled)
            {
                _image.Decorators += handler;
            }
            else
            {
                _image.Decorators -= handler;
            }
            _image.Invalidate();
        }

        /// <summary>
        /// Resets the decorators with the properties associated with this ImageSyncer, which most importantly, is whether or not to draw the text.
        /// </summary>
        public void Reset()
        {
            // Assigning each property to itself runs SetValue again, so handlers are re-synced
            // with the stored flags and the current UseStartData; WireWidth is not included.
            SealPosition = SealPosition;
            SealWidth = SealWidth;
            StripLength = StripLength;
            WirePosition = WirePosition;
            WireSplay = WireSplay;
        }

        /// <summary>
        /// Loops only over the first five stored flags, so WireWidth is not touched.
        /// </summary>
        public void SetAll(bool value)
        {
            for (int i = 0; i < (int)Tolerance.WireWidth; i++)
            {
                this[i] = value;
            }
            Reset();
        }

        public void SetFrom(bool[] enabled)
        {
            // enabled needs at least five elements: indices 0 to 4 are copied and anything beyond
            // is ignored, while a shorter array throws IndexOutOfRangeException.
            for (int i = 0; i < (int)Tolerance.WireWidth; i++)
            {
                this[i] = enabled[i];
            }
            Reset();
        }

        /// <summary>
        /// Sets/Gets the value of the indicator for the specified index:
        /// 0 - SealPosition
        /// 1 - SealWidth
        /// 2 - WirePosition
        /// 3 - StripLength
        /// 4 - WireSplay
        /// 5 - Wire Width
        /// </summary>
        public bool this[int index]
        {
            get { return _enabled[index]; }
            set
            {
                // Indices with no case, such as negative values or 6 and up, are silently ignored
                // by the setter, while the getter throws for them.
                switch (index)
                {
                    case (int)Tolerance.StripLength:
                        StripLength = value;
                        break;
                    case (int)Tolerance.SealPosition:
                        SealPosition = value;
                        break;
                    case (int)Tolerance.SealWidth:
                        SealWidth = value;
                        break;
                    case (int)Tolerance.WirePosition:
                        WirePosition = value;
                        break;
                    case (int)Tolerance.WireSplay:
                        WireSplay = value;
                        break;
                    case (int)Tolerance.WireWidth:
                        WireWidth = value;
                        break;
                }
            }
        }

        private void SetValue(int index, bool value)
        {
            _enabled[index] = value;
            if (_includeText)
                SetDecorator(_dText[index], value);
            // The stored flag keeps the requested value, but the WireSplay indicator is forced off
            // while the image uses start data; for example, WireSplay = true with UseStartData
            // true leaves the flag true, attaches the text handler if text is on, and removes the
            // indicator.
            if (index == (int)Tolerance.WireSplay && _image.UseStartData)
                value = false;
            SetDecorator(_dIndicators[index], value);
        }

        public bool SealPosition
        {
            get { return _enabled[(int)Tolerance.SealPosition]; }
            set { SetValue((int)Tolerance.SealPosition, value); }
        }

        public bool SealWidth
        {
            get { return _enabled[(int)Tolerance.SealWidth]; }
            set { SetValue((int)Tolerance.SealWidth, value); }
        }

        public bool WirePosition
        {
            get { return _enabled[(int)Tolerance.WirePosition]; }
            set { SetValue((int)Tolerance.WirePosition, value); }
        }

        /// <summary>
        /// Only this property and indexer slot 5 change WireWidth; SetAll, SetFrom and Reset leave
        /// it alone.
        /// </summary>
        public bool WireWidth
        {
            get { return _enabled[(int)Tolerance.WireWidth]; }
            set { SetValue((int)Tolerance.WireWidth, value); }
        }

        public bool StripLength
        {
            get { return _enabled[(int)Tolerance.StripLength]; }
            set { SetValue((int)Tolerance.StripLength, value); }
        }

        public bool WireSplay
        {
            get { return _enabled[(int)Tolerance.WireSplay]; }
            set { SetValue((int)Tolerance.WireSplay, value); }
        }

    }
}
