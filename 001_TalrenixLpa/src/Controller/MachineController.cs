/*
 * Lets the user choose single or double inspection for the whole machine with two radio buttons.
 * RefreshData mirrors the DoubleInspection flag from the model's cached global settings. Apply
 * queues the choice and writes the global settings only when those settings report DoubleCapable;
 * otherwise it shows an error on the UI thread.
 */
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using System;
using System.Windows.Forms;

namespace Talrenix.Lpa.Controller
{
    public class MachineController : Controller
    {
        RadioButton _rdoSingles;
        RadioButton _rdoDoubles;

        public MachineController(LpaModel model, Control parent)
            : base(model, parent)
        {
            this.ResetMsgKey = "MC_MsgDefaults";
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        #region Implementation of Controller

        public override bool HasPrivileges
        {
            get { return LpaModel.State.CurrentUser.MachineCapacity; }
        }

        protected override void Translate(ResourceManager resources)
        {
            _rdoSingles.Text = resources.GetString("MC_Singles");
            _rdoDoubles.Text = resources.GetString("MC_Doubles");
        }

        public override void RefreshData()
        {
            // While the global settings are still null, the buttons keep their current state.
            if (_model.MemoryPeek.GlobalSettings != null)
            {
                var settings = _model.MemoryPeek.GlobalSettings.Settings;
                _rdoDoubles.Checked = settings.DoubleInspection;
                _rdoSingles.Checked = !settings.DoubleInspection;
            }
        }

        /// <summary>
        /// Single inspection is the default, so the next Apply queues whatever Doubles.Checked then
        /// holds.
        /// </summary>
        public override void ResetDefaults()
        {
            _rdoSingles.Checked = true;
        }

        public override void Apply(bool spawnThread, bool quietly)
        {
            // If no global settings have been read yet, Apply does nothing at all, not even the
            // message.
            if (_model.MemoryPeek.GlobalSettings != null )
            {
                if( _model.MemoryPeek.GlobalSettings.Settings.DoubleCapable)
                {
                    var error = _model.QueueWrite(_rdoDoubles.Checked);
                    if (TriggerErrorOnApply(error) == ErrorCode.None)
                    {
                        // The write happens only after queuing reported no error, and spawnThread
                        // is passed through to it.
                        _model.WriteGlobalSettings(spawnThread);
                    }
                }
                else
                {
                    // BeginInvoke posts the message box to the invoker's thread and returns at
                    // once, so Apply does not wait for the user to close it.
                    LpaOps.Invoker.BeginInvoke((EventHandler)delegate(object s, EventArgs e)
                        {
                            MessageBox.Show("The currently connected LPA does not support changing the machine capacity.", "WireScan.NET",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
  
                        });
                }
            }
        }

        #endregion
    }
}
