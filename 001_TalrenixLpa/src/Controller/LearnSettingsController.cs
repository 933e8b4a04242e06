/*
 * Edits a multi-learn count (1 to 16) and a learn-before-fail count (1 to 100) for the model's
 * first device set. RefreshData clamps the set's cached measurement settings into those ranges,
 * writes the clamped values back into the cached settings and shows them in the two spinners. A
 * validation handler stops the fail count from going below the multi-learn count. Apply queues
 * both values on set 0, then on a thread-pool thread executes that queue and writes the same
 * values either to Wire2 over the connection or to set 1, depending on how many sets the model
 * has.
 */
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using Talrenix.Communications;

namespace Talrenix.Lpa.Controller
{
    public class LearnSettingsController : Controller
    {
        private NumericUpDown _numMultiLearn;
        private NumericUpDown _numLearnBeforeFail;
        private Label _lblMultiLearn;
        private Label _lblLearnBeforeFail;

        public LearnSettingsController(LpaModel model, Control parent)
            : base(model, parent)
        {
            // These limits also drive the clamping in RefreshData, which reads Minimum and Maximum
            // instead of repeating the numbers.
            _numMultiLearn.Minimum = 1;
            _numMultiLearn.Maximum = 16;
            _numLearnBeforeFail.Minimum = 1;
            _numLearnBeforeFail.Maximum = 100;
            // Validating fires when focus leaves the box, and cancelling it keeps focus there
            // after the value has been raised.
            _numLearnBeforeFail.Validating += new CancelEventHandler(OnLearnBeforeFailValidating);
            this.ResetMsgKey = "LS_MsgDefaults";
            Translate(LpaOps.RM, ResourceManager.CultureInfo);
        }

        private void OnLearnBeforeFailValidating(object sender, CancelEventArgs e)
        {
            // Example: a multi-learn count of 8 with a fail count of 5 raises the fail count to 8,
            // shows the warning and keeps focus in the box. Equal values pass.
            if (_numLearnBeforeFail.Value < _numMultiLearn.Value)
            {
                _numLearnBeforeFail.Value = _numMultiLearn.Value;
                MessageBox.Show(LpaOps.RM.GetString("LS_MsgFailLearnCountTooLow"), "WireScan.NET", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
            }
        }

        #region Implementation of Controller

        public override bool HasPrivileges
        {
            get { return LpaModel.State.CurrentUser.LearnSettings; }
        }

        protected override void Translate(ResourceManager resources)
        {
            _lblLearnBeforeFail.Text = resources.GetString("LS_LearnCountBeforeFail");
            _lblMultiLearn.Text = resources.GetString("LS_MultipleLearnCount");
        }

        public override void RefreshData()
        {
            // Only set 0 is read here, and while its measurements are still null the spinners keep
            // whatever they showed before.
            LpaSet set = _model.Sets[0];
            if (set.MemoryPeek.Measurements != null)
            {
                var settings = set.MemoryPeek.Measurements.Settings;
                // Clamping comes before assigning Value because NumericUpDown throws
                // ArgumentOutOfRangeException outside Minimum..Maximum. Example: a stored 20
                // becomes 16 in both the cached settings and the box.
                if (settings.MultiLearnCount < _numMultiLearn.Minimum)
                {
                    settings.MultiLearnCount = (int)_numMultiLearn.Minimum;
                }
                if (settings.MultiLearnCount > _numMultiLearn.Maximum)
                {
                    settings.MultiLearnCount = (int)_numMultiLearn.Maximum;
                }
                _numMultiLearn.Value = settings.MultiLearnCount;

                if (settings.LearnCountBeforeFail < _numLearnBeforeFail.Minimum)
                {
                    settings.LearnCountBeforeFail = (int)_numLearnBeforeFail.Minimum;
                }
                if (settings.LearnCountBeforeFail > _numLearnBeforeFail.Maximum)
                {
                    settings.LearnCountBeforeFail = (int)_numLearnBeforeFail.Maximum;
                }
                _numLearnBeforeFail.Value = settings.LearnCountBeforeFail;
            }
        }

        public override void ResetDefaults()
        {
            _numMultiLearn.Value = LpaDefaults.Learn.MultiLearnCount;
            _numLearnBeforeFail.Value = LpaDefaults.Learn.LearnCountBeforeFail;
        }

        public override void Apply(bool spawnThread, bool quietly)
        {
            // Both values are read on the calling thread before the work item is queued, so the
            // background code never touches the controls.
            int mlc = (int)_numMultiLearn.Value;
            int lbf = (int)_numLearnBeforeFail.Value;
            ErrorCode error = _model.Sets[0].QueueWrite(mlc, lbf);
            // Device work starts only when queuing reported no error, and it always runs on the
            // thread pool whatever spawnThread says.
            if (TriggerErrorOnApply(error) == ErrorCode.None)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(delegate(object param)
                {
                    _model.Sets[0].ExecuteQueue(false);
                    // With one set, Wire2 is updated by reading its measurements, changing only
                    // the two counts and writing the whole settings object back, so the other
                    // fields keep the values just read. With more sets, set 1 gets the same queued
                    // write.
                    if (_model.Sets.Count == 1)
                    {
                        Instruction rm =
                            Protocol.InstructionGenerator.CreateReadMeasurements(WireNumber.Wire2);
                        if (_model.Connection.Process(rm) == ProcessError.None)
                        {
                            MeasurementsResponse mr = rm.Tag as MeasurementsResponse;
                            var settings = mr.Settings;
                            settings.MultiLearnCount = mlc;
                            settings.LearnCountBeforeFail = lbf;
                            _model.Connection.Process(InstructionGenerator.CreateWriteMeasurements(settings));
                        }
                    } else
                    {
                        _model.Sets[1].QueueWrite(mlc, lbf);
                        _model.Sets[1].ExecuteQueue(false);
                    }
                }));
            }
        }

        #endregion
    }
}
