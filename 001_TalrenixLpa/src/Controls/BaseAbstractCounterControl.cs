/*
 * Abstract base for counter display controls attached to an LpaSet. The constructor subscribes to
 * the set's DoneParsing and MeasurementsWritten events, and Dispose removes both. TurnEvents
 * switches only the parsing subscription on or off. BindControls binds each control's ForeColor to
 * a partner control, and the bindings are recorded in _binds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System.Globalization;

namespace Talrenix.Lpa.Controls
{
    public abstract class BaseAbstractCounterControl : UserControl, ITranslatable
    {
        protected static readonly Color FailColor = Color.Red;
        protected static readonly Color HideColor = Color.LightGray;
        protected static readonly Color NormalColor = Color.Black;

        private String _prefix = "  ";

        /// <summary>
        /// A single delegate instance is stored so that later removals detach exactly the handler
        /// that was added.
        /// </summary>
        private readonly EventHandler<ParsedEventArgs> _doneParsingDelegate;

        protected LinkedList<Binding> _binds = new LinkedList<Binding>();

        protected LpaSet _set;

        public String Prefix
        {
            get
            {
                return _prefix;
            }
            set
            {
                _prefix = value;
            }
        }

        public Boolean ShowFailMessage { get; set; }

        public abstract void FillData(MeasurementsSettings ms, ILpaCounters c, out String failMessage);
        public abstract void Translate(ResourceManager resources, CultureInfo culture);

        protected BaseAbstractCounterControl(LpaSet set)
        {
            this._doneParsingDelegate = new EventHandler<ParsedEventArgs>(OnDoneParsing);
            _set = set;
            _set.DoneParsing += _doneParsingDelegate;
            _set.MeasurementsWritten += OnMeasurementsWritten;
        }

        protected abstract void OnDoneParsing(Object sender, ParsedEventArgs e);
        protected abstract void OnMeasurementsWritten(Object sender, EventArgs e);

        public void TurnEvents(Boolean on)
        {
            // Removing first means turning events on twice still leaves a single subscription.
            _set.DoneParsing -= _doneParsingDelegate;
            if (on)
            {
                _set.DoneParsing += _doneParsingDelegate;
            }
        }

        protected override void Dispose(bool disposing)
        {
            _set.DoneParsing -= _doneParsingDelegate;
            _set.MeasurementsWritten -= OnMeasurementsWritten;
            base.Dispose(disposing);
        }

        protected void BindControls(Control[,] controls)
        {
            // Expects an n×2 array: Length is 2n, so each row binds column 0's ForeColor to column
            // 1's. For example, a 3×2 array has Length 6 and binds rows 0 to 2.
            for (Int32 i = 0; i < controls.Length / 2; i++)
            {
                controls[i, 0].DataBindings.Add(GetBinding(controls[i, 1]));
            }
        }

        private Binding GetBinding(Object o)
        {
            Binding b = new Binding("ForeColor", o, "ForeColor");
            _binds.AddLast(b);
            return b;
        }

        public abstract void ClearCountsGui();
    }
}
