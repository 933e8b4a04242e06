/*
 * Edits a user's permission flags through a fixed set of checkboxes, each data-bound by property
 * name to one LpaUser instance that the controller keeps for its whole lifetime. Assigning User
 * copies the name, password and security string into that same instance, then re-reads every
 * binding so the checkboxes show the instance's current property values. When editing is not
 * allowed, every CheckBox field is disabled.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using System.Globalization;

namespace Talrenix.Lpa.Controller
{
    public class UserController : ITranslatable
    {
        private CheckBox _chkLearn, _chkLearnSettings, _chkTolerances, _chkCcdSettings, _chkInterfaceSettings,
            _chkMachineCapacity, _chkClearCountersTrends, _chkAddRemoveDevice, _chkChangeConnection,
            _chkProfileLoad, _chkProfileCreate, _chkLogCreate, _chkLogAppend, _chkColorEditor, _chkPopups, _chkLogCfg,
            _chkEnableLPA, _chkConfigEmail;
        /// <summary>
        /// All bindings point at this instance, so it is never replaced, and the User setter
        /// updates it in place.
        /// </summary>
        private LpaUser _user = LpaUser.GeneratorDefaultUser();
        /// <summary>
        /// Every binding made by GetBinding is kept here so the User setter can call ReadValue on
        /// each one.
        /// </summary>
        private List<Binding> _binding = new List<Binding>();

        public UserController(Control parent, bool canEdit)
        {
            // This call must come first, because the checkbox fields are not assigned anywhere
            // else in this class and are used straight after it.
            ReflectionCache.SetFields(this, parent);
            if (!canEdit)
            {
                // The fields are found by reflection, so a CheckBox field added later is disabled
                // too without changing this loop.
                FieldInfo[] fields = ReflectionCache.GetPrivateInstanceFields(GetType());
                foreach (FieldInfo fi in fields)
                {
                    if (fi.FieldType == typeof(CheckBox))
                    {
                        CheckBox cb = fi.GetValue(this) as CheckBox;
                        cb.Enabled = false;
                    }
                }
            }
            // Property names are plain strings, so renaming an LpaUser property breaks its binding
            // without a compile error. Some names differ from their controls: for example,
            // _chkProfileCreate binds ProfileSave and _chkPopups binds HidePopups.
            _chkCcdSettings.DataBindings.Add(GetBinding("CcdSettings"));
            _chkAddRemoveDevice.DataBindings.Add(GetBinding("AddRemoveDevice"));
            _chkChangeConnection.DataBindings.Add(GetBinding("ChangeConnection"));
            _chkClearCountersTrends.DataBindings.Add(GetBinding("ClearCountersAndTrends"));
            _chkColorEditor.DataBindings.Add(GetBinding("EditColors"));
            _chkInterfaceSettings.DataBindings.Add(GetBinding("InterfaceSettings"));
            _chkLearn.DataBindings.Add(GetBinding("Learn"));
            _chkLearnSettings.DataBindings.Add(GetBinding("LearnSettings"));
            _chkLogAppend.DataBindings.Add(GetBinding("LogAppend"));
            _chkLogCreate.DataBindings.Add(GetBinding("LogCreate"));
            _chkMachineCapacity.DataBindings.Add(GetBinding("MachineCapacity"));
            _chkProfileCreate.DataBindings.Add(GetBinding("ProfileSave"));
            _chkProfileLoad.DataBindings.Add(GetBinding("ProfileLoad"));
            _chkTolerances.DataBindings.Add(GetBinding("Tolerances"));
            _chkPopups.DataBindings.Add(GetBinding("HidePopups"));
            _chkLogCfg.DataBindings.Add(GetBinding("LogConfig"));
            _chkEnableLPA.DataBindings.Add(GetBinding("EnableLPA"));
            _chkConfigEmail.DataBindings.Add(GetBinding("ConfigEmail"));
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        private Binding GetBinding(string property)
        {
            // This binds the checkbox's Checked to the named property of _user. With the default
            // update mode, a change in the box reaches _user when the control validates.
            Binding b = new Binding("Checked", this._user, property);
            _binding.Add(b);
            return b;
        }

        public LpaUser User
        {
            get { return _user; }
            set
            {
                // A null value is ignored, and the previous user stays. After the three copies,
                // ReadValue pushes each bound property of _user back into its checkbox.
                if (value != null)
                {
                    _user.Username = value.Username;
                    _user.Password = value.Password;
                    _user.SecurityString = value.SecurityString;
                    foreach (Binding b in _binding)
                    {
                        b.ReadValue();
                    }
                }
            }
        }

        #region Implementation of ITranslatable

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            _chkCcdSettings.Text = resources.GetString("users_CCD", culture);
            _chkAddRemoveDevice.Text = resources.GetString("users_AddRemoveDevice");
            _chkChangeConnection.Text = resources.GetString("users_Connection");
            _chkClearCountersTrends.Text = resources.GetString("users_Counters");
            _chkColorEditor.Text = resources.GetString("users_ColorEditor");
            _chkInterfaceSettings.Text = resources.GetString("users_Interface");
            _chkLearn.Text = resources.GetString("users_Learn");
            _chkLearnSettings.Text = resources.GetString("users_LearnSettings");
            _chkLogAppend.Text = resources.GetString("users_LogAppend");
            _chkLogCreate.Text = resources.GetString("users_LogCreate");
            _chkMachineCapacity.Text = resources.GetString("users_MachineCapacity");
            _chkProfileCreate.Text = resources.GetString("users_ProfileCreate");
            _chkProfileLoad.Text = resources.GetString("users_ProfileLoad");
            _chkTolerances.Text = resources.GetString("users_Tolerances");
            _chkPopups.Text = resources.GetString("users_Popups");
            _chkLogCfg.Text = resources.GetString("users_LogConfig");
            _chkEnableLPA.Text = resources.GetString("users_EnableLPA");
            _chkConfigEmail.Text = resources.GetString("users_ConfigEmail");
        }

        #endregion
    }
}
