using System.Globalization;
using System.Windows.Forms;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace WireScan.Forms
{
    /// <summary>
    /// Lets the user pick one of the preconfigured machines in machine_defaults.db, whose input
    /// and output settings the caller then loads.
    /// </summary>
    public partial class LoadPreconfigForm : Form, ITranslatable
    {
        public LoadPreconfigForm()
        {
            InitializeComponent();

            // The combo's items follow the table's rows in order, so an item's index is its
            // row's index.
            foreach (MachineDefaultsDataSet.MachineDefaultsRow row in LpaDefaults.IOTable.Rows)
            {
                _cmbMachine.Items.Add(row.Name);
            }
            if (_cmbMachine.Items.Count > 0)
            {
                _cmbMachine.SelectedIndex = 0;
            }
            _btnOK.Enabled = _cmbMachine.Items.Count > 0;

            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// The chosen machine's row, or null when nothing is chosen.
        /// </summary>
        public MachineDefaultsDataSet.MachineDefaultsRow MachineDefaults
        {
            get
            {
                int i = _cmbMachine.SelectedIndex;
                return i < 0 ? null : LpaDefaults.IOTable[i];
            }
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            Text = resources.GetString("LPC_Title", culture);
            _btnOK.Text = resources.GetString("CP_OK");
            _btnCancel.Text = resources.GetString("dialog_Cancel");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
