/*
 * Lets a user list be edited through a list view and Add, Edit, Delete, Save and Cancel buttons,
 * with every change kept in an LpaUserDatabase until Save commits it or Cancel rolls it back. The
 * constructor wires the buttons, and ShowDialog fills the list and selects the signed-in user. Add
 * and Edit open an editor built by the injected GenerateUserFormHandler, and its User is queued
 * into the database only when the editor's ShowDialog returns true. The selected row's username is
 * used to look the user up again in the database, and that user is passed to a UserController for
 * display.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using System.Globalization;

namespace Talrenix.Lpa.Controller
{
    /// <summary>
    /// Controls the first tab page in the Users page.
    /// </summary>
    public class UserManagerController : ITranslatable, IDisposable
    {
        /// <summary>
        /// An editor that OnAdd and OnEdit create, show modally and then dispose. User is read only
        /// after ShowDialog returns true.
        /// </summary>
        public interface IUserEditor : IDisposable
        {
            LpaUser User { get; }
            Boolean ShowDialog();
        }

        /// <summary>
        /// OnAdd calls this with a null user and isAdding true; OnEdit passes the selected user and
        /// false.
        /// </summary>
        public delegate IUserEditor GenerateUserFormHandler(LpaUser user, Boolean isAdding);

        private ListView _lvUsers;
        private Button _btnCancel;
        private Button _btnSave;
        private Button _btnAdd;
        private Button _btnEdit;
        private Button _btnDelete;

        private LpaUserDatabase _db;
        private UserController _displayUserController;

        /// <summary>
        /// Set by ShowDialog. OnEdit compares it with Equals and refuses to open an editor for this
        /// user.
        /// </summary>
        private LpaUser _signedInUser;

        private readonly GenerateUserFormHandler _formGenerator;

        public UserManagerController(Control parent, GenerateUserFormHandler handler)
        {
            // Must run before the handler wiring below, since the control fields are dereferenced
            // right after it.
            ReflectionCache.SetFields(this, parent);

            _formGenerator = handler;

            _btnAdd.Click += OnAdd;
            // After a rollback the list is rebuilt from the database, so rows added or removed
            // since the last Save disappear or come back.
            _btnCancel.Click += delegate { _db.Rollback(); ReloadUsers(); };
            _btnDelete.Click += OnDelete;
            _btnEdit.Click += OnEdit;
            _btnSave.Click += OnSave;
            _lvUsers.SelectedIndexChanged += OnListViewIndexChanged;

            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        /// <summary>
        /// Looks the user up by the selected row's text, which is the username. Returns null when
        /// nothing is selected, so callers must check before use.
        /// </summary>
        public LpaUser SelectedUser
        {
            get
            {
                if (this._lvUsers.SelectedIndices.Count > 0)
                {
                    Int32 i = this._lvUsers.SelectedIndices[0];
                    if (i > -1)
                    {
                        return _db.GetUser(this._lvUsers.Items[i].Text);
                    }
                }
                return null;
            }
        }

        public void Dispose()
        {
            _db.Dispose();
            GC.SuppressFinalize(this);
        }

        private void OnSave(Object sender, EventArgs e)
        {
            _db.Commit();
        }

        private void OnEdit(Object sender, EventArgs e)
        {
            LpaUser u = this.SelectedUser;
            if (u != null)
            {
                // The signed-in user can't be edited here; a warning is shown and nothing is
                // opened.
                if (u.Equals(_signedInUser))
                {
                    MessageBox.Show(LpaOps.RM.GetString("UM_MsgCannotEditSelf"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                EventHandler func = delegate(Object source, EventArgs args)
                {
                    if (_db.QueueUpdate((source as IUserEditor).User))
                    {
                        // Only after a successful update is the detail view refreshed with the
                        // updated record.
                        OnListViewIndexChanged(null, null);
                    }
                };

                IUserEditor editor = this._formGenerator(this.SelectedUser, false);
                if (editor.ShowDialog())
                {
                    func(editor, null);
                }
                // The editor is disposed whether it was confirmed or cancelled.
                editor.Dispose();
            }
            else
            {
                MessageBox.Show(LpaOps.RM.GetString("UM_MsgNoUserSelected"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void OnDelete(Object sender, EventArgs e)
        {
            if (this._lvUsers.SelectedIndices.Count > 0)
            {
                if (MessageBox.Show(LpaOps.RM.GetString("UM_MsgSureDeleteUser"), "WireScan.NET", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    Int32 i = this._lvUsers.SelectedIndices[0];
                    String s = this._lvUsers.Items[i].Text;

                    // A refused removal leaves the row in place and shows a warning.
                    if (_db.QueueRemove(_db.GetUser(s)))
                    {
                        this._lvUsers.Items.RemoveAt(i);
                        if (this._lvUsers.Items.Count > 0)
                        {
                            // Selects the row before the deleted one. For example, deleting row 3
                            // selects row 2, and deleting row 0 selects the new row 0.
                            this._lvUsers.Items[Math.Max(i - 1, 0)].Selected = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show(LpaOps.RM.GetString("UM_MsgCannotDeleteUser"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void OnAdd(Object sender, EventArgs e)
        {
            EventHandler func = delegate(Object source, EventArgs args)
            {
                IUserEditor u = (source as IUserEditor);
                // A false result is reported as an existing user, and no row is added.
                if (_db.QueueAdd(u.User))
                {
                    ListViewItem lvi = new ListViewItem(u.User.Username);
                    lvi.ImageIndex = 0;
                    _lvUsers.Items.Add(lvi);
                    // Selecting the new row raises SelectedIndexChanged, which shows the new user
                    // in the detail view.
                    lvi.Selected = true;
                }
                else
                {
                    MessageBox.Show(LpaOps.RM.GetString("UM_MsgUserExists"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            };

            IUserEditor editor = this._formGenerator(null, true);
            if (editor.ShowDialog())
            {
                func(editor, null);
            }
            editor.Dispose();
        }

        private void OnListViewIndexChanged(Object sender, EventArgs e)
        {
            LpaUser u = this.SelectedUser;
            // When the selection is cleared the detail view keeps the last user instead of being
            // blanked.
            if (u != null)
            {
                _displayUserController.User = u;
            }
        }

        private void ReloadUsers()
        {
            this._lvUsers.Items.Clear();
            foreach (LpaUser u in _db.Users)
            {
                ListViewItem lvi = new ListViewItem(u.Username);
                lvi.ImageIndex = 0;
                this._lvUsers.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Doesn't open a window: it reloads the rows, selects the row whose text equals
        /// signedInUser's Username and pushes that user to the detail view. signedInUser must be
        /// non-null whenever the list has rows.
        /// </summary>
        public void ShowDialog(LpaUser signedInUser)
        {
            ReloadUsers();

            this._signedInUser = signedInUser;

            foreach (ListViewItem item in this._lvUsers.Items)
            {
                if (item.Text.Equals(signedInUser.Username))
                {
                    this._lvUsers.Select();
                    item.Focused = true;
                    item.Selected = true;
                    break;
                }
            }

            this.OnListViewIndexChanged(null, null);
        }

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            this._btnAdd.Text = resources.GetString("UM_Add", culture);
            this._btnCancel.Text = resources.GetString("UM_Cancel");
            this._btnDelete.Text = resources.GetString("UM_Delete");
            this._btnEdit.Text = resources.GetString("UM_Edit");
            this._btnSave.Text = resources.GetString("UM_Save");
        }
    }
}
