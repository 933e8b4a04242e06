using System.Globalization;
using System.Windows.Forms;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace WireScan.Users
{
    /// <summary>
    /// Lists the user accounts and shows the privileges of the selected one. Program builds one
    /// instance at start and shows it again each time; adding, editing and deleting are queued in
    /// the database until Save commits them.
    /// </summary>
    public partial class UserManagerForm : Form, ITranslatable
    {
        private readonly UserManagerController _c;

        /// <summary>
        /// Read by the controller through ReflectionCache.SetFields; the controller has no other
        /// way to receive the database.
        /// </summary>
        private LpaUserDatabase _db;

        /// <summary>
        /// Read by the controller through ReflectionCache.SetFields: it shows the selected user's
        /// privileges in the read-only panel.
        /// </summary>
        private UserController _displayUserController;

        public UserManagerForm(LpaUserDatabase db)
        {
            InitializeComponent();

            _privileges.ShowUpg45292_H(Program._enableUpg45292_H);

            // Both fields must be set before the controller copies them from this form.
            _db = db;
            _displayUserController = _privileges.Controller;

            _c = new UserManagerController(this, GenerateUserEditor);

            Translate(Program.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Fills the list, selects the signed-in user and shows the dialog. Save keeps the queued
        /// changes; Cancel, Escape and closing the window drop them.
        /// </summary>
        public DialogResult ShowDialog(LpaUser signedInUser)
        {
            _c.ShowDialog(signedInUser);
            return ShowDialog();
        }

        private UserManagerController.IUserEditor GenerateUserEditor(LpaUser user, bool isAdding)
        {
            UserEditorForm form = new UserEditorForm(user, isAdding);
            form.StartPosition = FormStartPosition.CenterParent;
            return form;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The Cancel button has already rolled back through the controller; a second rollback
            // finds nothing queued. Closing the window without either button lands here too.
            if (DialogResult != DialogResult.OK)
            {
                _db.Rollback();
            }
            base.OnFormClosed(e);
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            Text = resources.GetString("UM_Title", culture);
            _c.Translate(resources, culture);
            _privileges.Translate(resources, culture);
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
