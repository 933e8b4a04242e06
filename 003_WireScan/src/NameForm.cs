using System;
using System.Globalization;
using System.Windows.Forms;
using Talrenix.Utilities;

namespace WireScan
{
    /// <summary>
    /// Renames a device window. The caller reads TheName whatever the result, so it stays the
    /// name given to the constructor unless OK is pressed.
    /// </summary>
    public partial class NameForm : Form, ITranslatable
    {
        private string _name;

        public NameForm(string name)
        {
            InitializeComponent();

            _name = name;
            _txtName.Text = name;

            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        public string TheName
        {
            get { return _name; }
        }

        private void OnOK(object sender, EventArgs e)
        {
            _name = _txtName.Text;
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            Text = resources.GetString("command_Name", culture);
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
