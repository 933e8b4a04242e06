/*
 * Lets the user view colours for scan image and trend graph properties by picking a field name in
 * a combo box and showing that field's colour on a panel. The lists come from reflection over the
 * public instance fields of ScanImageColors and TrendGraphColors, and the selected name is used to
 * read the value back, so each such field must hold a Color. Edits go to the objects returned by
 * Clone() on LpaSettings' current colours, and OnDefaults can replace them with newly constructed
 * ones. Derived classes create the actual controls through the two abstract initialization
 * methods.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Talrenix.Imaging;
using Talrenix.Utilities;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Controls
{
    public abstract class BaseColorChooser : UserControl, ITranslatable
    {
        #region Private Data

        /// <summary>
        /// Reflection data shared by all instances: the field arrays fill the combo boxes, and
        /// _imageType and _trendType look fields up by the selected name.
        /// </summary>
        internal protected static readonly Type _imageType = typeof(ScanImageColors);
        internal protected static readonly Type _trendType = typeof(TrendGraphColors);
        internal protected static readonly FieldInfo[] _imageFields =
            typeof(ScanImageColors).GetFields(BindingFlags.Instance | BindingFlags.Public);
        internal protected static readonly FieldInfo[] _trendFields =
            typeof(TrendGraphColors).GetFields(BindingFlags.Instance | BindingFlags.Public);

        /// <summary>
        /// Working colour sets shown by this control; OnDefaults replaces both with new instances.
        /// </summary>
        protected TrendGraphColors _trendColors;
        protected ScanImageColors _imageColors;

        protected ComboBox _cbImageProperty;
        protected Label _lblImageProperty;
        protected Button _btnSave;
        protected Panel _pnlImageColor;
        protected Button _btnDefaults;
        protected Label _lblTrendProperty;
        protected ComboBox _cbTrendProperty;
        protected Panel _pnlTrendColor;
        protected Button _btnChoose2;
        protected Button _btnChoose1;
        protected Button _btnCancel;

        protected const String CustomString = "Color [Custom ...]";

        /// <summary>
        /// Confirmation text for OnDefaults; only Translate sets it.
        /// </summary>
        String _resetMessage;

        #endregion

        #region Public Methods

        protected BaseColorChooser()
        {
            // Both abstract methods run before the derived constructor's body, so their overrides
            // must create every control this constructor uses without relying on fields the
            // derived constructor sets.
            InitializeComponent();
            InheritedInitializeComponent();
            _trendColors = (LpaSettings.Colors.TrendColors.Clone() as TrendGraphColors);
            _imageColors = (LpaSettings.Colors.ImageColors.Clone() as ScanImageColors);

            foreach (var f in _imageFields)
            {
                _cbImageProperty.Items.Add(f.Name);
            }

            foreach (var f in _trendFields)
            {
                _cbTrendProperty.Items.Add(f.Name);
            }

            // Selecting index 0 needs at least one public field in each type. It happens before
            // the handlers are attached, so the explicit calls below paint the panels.
            _cbImageProperty.SelectedIndex = 0;
            _cbTrendProperty.SelectedIndex = 0;

            _cbImageProperty.SelectedIndexChanged += OnImagePropertyChanged;
            _cbTrendProperty.SelectedIndexChanged += OnTrendPropertyChanged;

            OnImagePropertyChanged(null, null);
            OnTrendPropertyChanged(null, null);
        }

        protected void OnDefaults(Object sender, EventArgs e)
        {
            // No is the default button; only a Yes answer resets the colours.
            var r = MessageBox.Show(_resetMessage, "WireScan.NET",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (r == DialogResult.Yes)
            {
                _imageColors = new ScanImageColors();
                _trendColors = new TrendGraphColors();

                OnImagePropertyChanged(null, null);
                OnTrendPropertyChanged(null, null);
            }
        }

        #endregion

        #region ITranslateable Members

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _lblImageProperty.Text = resources.GetString("CC_ImageProperty", culture);
            _lblTrendProperty.Text = resources.GetString("CC_TrendProperty", culture);
            _btnSave.Text = resources.GetString("CC_Save", culture);
            _btnDefaults.Text = resources.GetString("CC_Defaults", culture);
            _btnCancel.Text = resources.GetString("CC_Cancel", culture);
            _resetMessage = resources.GetString("CC_MsgDefaults", culture);
        }

        #endregion

        #region Private Helper Methods

        #region Event handlers

        private void OnImagePropertyChanged(Object sender, EventArgs e)
        {
            String field = (String)_cbImageProperty.SelectedItem;
            // The cast to Color throws if the selected field holds any other type.
            var color = (Color)_imageType.GetField(field).GetValue(_imageColors);
            _pnlImageColor.BackColor = color;
            _imageType.GetField((String)_cbImageProperty.SelectedItem).SetValue(_imageColors, color);
        }

        private void OnTrendPropertyChanged(Object sender, EventArgs e)
        {
            String field = (String)_cbTrendProperty.SelectedItem;
            var color = (Color)_trendType.GetField(field).GetValue(_trendColors);
            _pnlTrendColor.BackColor = color;
            _trendType.GetField((String)_cbTrendProperty.SelectedItem).SetValue(_trendColors, color);
        }

        #endregion

        #region Overrideable Methods

        protected abstract void InitializeComponent();
        protected abstract void InheritedInitializeComponent();

        #endregion

        #endregion
    }
}
