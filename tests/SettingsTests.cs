/*
 * Drives each device settings panel's controller through RefreshData, Apply and ResetDefaults
 * against a DeviceStandIn connection, then reads the device again to see what Apply actually
 * wrote. Some panels are built with their own constructors, which create the controller. Others
 * are built through Designed, which runs only the designer code, and the test then creates the
 * controller itself. Private control fields are reached by reflection through Get, and clicks and
 * validation are raised the same way. Reread and RereadGlobal make a fresh device read and return
 * the stored result, so the assertions compare against the device rather than the panel.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using WireScan.Settings;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// The device settings dialogs: each panel's controller used as DialogForm uses it
    /// (RefreshData, HasPrivileges and Apply, ResetDefaults) against the device stand-in, and the
    /// rules the controllers enforce.
    /// </summary>
    public class SettingsTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this runs before each one. The null
        /// check keeps a later instance from replacing an error reporter that is already set.
        /// </summary>
        public SettingsTests()
        {
            // What Program's start gives the library: its strings and its error reporter.
            TestSupport.LoadStrings();
            // The identity mapping returns each error code unchanged, so the codes the controllers
            // report can be compared directly.
            if (LpaOps.AnalyzeErrorCode == null)
                LpaOps.AnalyzeErrorCode = ec => ec;
        }

        /// <summary>
        /// Looks on the control's own runtime type for a field, public or not. If no field has that
        /// name, GetField returns null and the GetValue call throws.
        /// </summary>
        private static T Get<T>(object control, string field)
        {
            return (T)control.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(control);
        }

        /// <summary>
        /// A panel whose constructor also reads Program's strings (which starts the whole program):
        /// built from its designer code only; the test then joins its controller as the
        /// constructor does.
        /// </summary>
        private static T Designed<T>() where T : Control
        {
            // The panel is allocated without running its constructor. Its base type's
            // parameterless constructor is then run by hand on that same object, so
            // InitializeComponent builds the child controls on an initialised control.
            var control = (T)FormatterServices.GetUninitializedObject(typeof(T));
            typeof(T).BaseType.GetConstructor(Type.EmptyTypes).Invoke(control, null);
            typeof(T).GetMethod("InitializeComponent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, null);
            return control;
        }

        /// <summary>
        /// Calling the protected OnClick runs the button's Click handlers without the form ever
        /// being shown.
        /// </summary>
        private static void Click(Button button)
        {
            typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Fails the test unless the read succeeds, then returns the settings that this read stored
        /// in the set's MemoryPeek.
        /// </summary>
        private static MeasurementsSettings Reread(LpaSet set)
        {
            Assert.Equal(ErrorCode.None, set.ReadMeasurements());
            return set.MemoryPeek.Measurements.Settings;
        }

        private static GlobalSettings RereadGlobal(LpaModel model)
        {
            Assert.Equal(ErrorCode.None, model.ReadGlobalSettings());
            return model.MemoryPeek.GlobalSettings.Settings;
        }

        [Fact]
        public void TolerancesAreReadWrittenAndReset()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(210))
            {
                LpaSet set = model.Sets[0];
                var panel = new WireToleranceControl(set);
                Controller c = panel.Controller;
                c.RefreshData();
                NumericUpDown upper = Get<NumericUpDown>(panel, "_numSL2");
                // The box shows the device's raw value times 0.125, which is the device's 1/8 mm
                // step.
                Assert.Equal(Reread(set).StripLengthUpper * 0.125m, upper.Value);

                upper.Value = 3.5m;
                Get<CheckBox>(panel, "_chkSL").Checked = true;
                Assert.True(c.HasPrivileges);
                c.Apply();
                MeasurementsSettings ms = Reread(set);
                // 3.5 / 0.125 = 28, the raw value that Apply sends for the 3.5 typed into the box.
                Assert.Equal(28, ms.StripLengthUpper);
                // Ticking _chkSL is what turns the strip-length check on in EnabledBits.
                Assert.True(ms.EnabledBits.StripLength);

                c.ResetDefaults();
                // ResetDefaults puts the panel back to the box's default of 2.000.
                Assert.Equal(2.000m, upper.Value);
            }
        }

        [Fact]
        public void AdvancedWireSettingsAreWritten()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(212))
            {
                LpaSet set = model.Sets[0];
                var form = Designed<AdvancedWireSettingsForm>();
                var c = new AdvancedWireController(set, form);
                c.RefreshData();
                // RefreshData fills the limit box straight from the device value, with no scaling.
                Assert.Equal(Reread(set).SealVariationLimit, Get<NumericUpDown>(form, "_numSealVL").Value);

                // Choosing the manual option is written as SealStripVariation off.
                Get<RadioButton>(form, "_rdoAutoManual").Checked = true;
                Get<NumericUpDown>(form, "_numSealVL").Value = 20;
                Get<NumericUpDown>(form, "_numVF").Value = 2.5m;
                Get<NumericUpDown>(form, "_numSealWidthThreshold").Value = 85;
                c.Apply();
                MeasurementsSettings ms = Reread(set);
                Assert.False(ms.OtherBits.SealStripVariation);
                Assert.Equal(20, ms.SealVariationLimit);
                // The filter is scaled by eighths like the tolerances: 2.5 / 0.125 = 20, while the
                // reset value 1.25 would be written as 10.
                Assert.Equal(20, ms.VariationFilter);
                Assert.Equal(85, ms.SealWidthThreshold);

                c.ResetDefaults();
                Assert.Equal(1.25m, Get<NumericUpDown>(form, "_numVF").Value);
                Assert.True(Get<RadioButton>(form, "_rdoAutoVariation").Checked);
            }
        }

        [Fact]
        public void InspectionModeIsWrittenWithoutTheChecksItCannotMake()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(213))
            {
                LpaSet set = model.Sets[0];
                // The duplicated settings, with strip length and seal position both enabled, are
                // queued and executed so that the device starts with both checks on.
                MeasurementsSettings checks = set.MemoryPeek.Measurements.Settings.Duplicate();
                checks.EnabledBits.StripLength = true;
                checks.EnabledBits.SealPosition = true;
                set.QueueWrite(checks);
                set.ExecuteQueue(false);

                var panel = new InspectionModeControl(set);
                Controller c = panel.Controller;
                c.RefreshData();
                // With both checks on, RefreshData selects the seal-and-strip mode.
                Assert.True(Get<RadioButton>(panel, "_rdoSealStrip").Checked);
                Get<RadioButton>(panel, "_rdoSeal").Checked = true;
                // In Seal mode, Apply clears the strip-length check and keeps seal position.
                c.Apply();
                MeasurementsSettings ms = Reread(set);
                Assert.Equal(AnalysisMode.Seal, ms.AnalysisMode);
                Assert.False(ms.EnabledBits.StripLength);
                Assert.True(ms.EnabledBits.SealPosition);

                c.ResetDefaults();
                Assert.True(Get<RadioButton>(panel, "_rdoSealStrip").Checked);
            }
        }

        [Fact]
        public void MachineTypeChangesTheWiresExceptWhileLogging()
        {
            // LpaSettings.DirPath is process-wide, so it is pointed at a new temp folder for this
            // test and restored in finally even if an assertion fails.
            string folder = LpaSettings.DirPath;
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "wirescan-machine-" + Guid.NewGuid().ToString("N"))).FullName;
            LpaSettings.DirPath = dir + "\\";
            try
            {
                using (var device = new DeviceStandIn(60000))
                using (LpaModel model = device.Connect(214))
                {
                    var panel = new MachineCapacityControl(model);
                    Controller c = panel.Controller;
                    c.RefreshData();
                    Assert.True(Get<RadioButton>(panel, "_rdoSingles").Checked);
                    // Choosing doubles and applying gives the model a second set and sets
                    // DoubleInspection on the device.
                    Get<RadioButton>(panel, "_rdoDoubles").Checked = true;
                    c.Apply();
                    Assert.Equal(2, model.Sets.Count);
                    Assert.True(RereadGlobal(model).DoubleInspection);

                    ErrorCode refused = ErrorCode.None;
                    // Apply reports its refusal through this event rather than throwing, so the
                    // handler captures the code for the assertion.
                    c.ErrorCodeOnApply += (s, e) => refused = e.ErrorCode;
                    // While a log is running, going back to singles is refused with
                    // ErrorCode.LogMode, and both sets remain.
                    model.LogStart(new LpaDbLogger(Path.Combine(dir, "machine.lpadb"), model));
                    c.ResetDefaults();
                    c.Apply();
                    Assert.Equal(ErrorCode.LogMode, refused);
                    Assert.Equal(2, model.Sets.Count);

                    // Once logging stops, the same pending singles choice is applied and drops the
                    // model to one set.
                    model.LogStop(false);
                    c.Apply();
                    Assert.Single(model.Sets);
                    Assert.False(RereadGlobal(model).DoubleInspection);
                }
            }
            finally
            {
                LpaSettings.DirPath = folder;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void InputsAreWrittenAndFilledFromAMachine()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(215))
            {
                // The panel comes from designer code only, so its controller is created separately
                // with the model.
                var panel = Designed<InputSettingsControl>();
                var c = new InputsController(model, panel);
                // Inputs are read before RefreshData so that the panel fills from the device's
                // current inputs.
                Assert.Equal(ErrorCode.None, model.ReadInputs());
                c.RefreshData();
                Assert.False(Get<CheckBox>(panel, "_chkInput1Level").Checked);

                // Load Presets… hands the chosen machine_defaults.db row to the controller.
                c.SetMachineDefaults(LpaDefaults.IOTable[1]);
                Get<NumericUpDown>(panel, "_numMinSetupDuration").Value = 3000;
                // An input that the last read did not get is left out; the others are written.
                model.MemoryPeek.Inputs[(int)InputNumber.Input2Edge] = null;
                c.Apply();
                Assert.Equal(ErrorCode.None, model.ReadInputs());
                InputSettings level = model.MemoryPeek.Inputs[(int)InputNumber.Input1Level].Settings;
                Assert.Equal(InputMode.Setup, level.InputMode);
                // The minimum setup duration is stored in the global settings, not in the input
                // settings, so it is checked through RereadGlobal.
                Assert.Equal(3000, RereadGlobal(model).SetupMinDuration);

                c.ResetDefaults();
                Assert.False(Get<CheckBox>(panel, "_chkInput1Level").Checked);
            }
        }

        [Fact]
        public void OutputsAreWrittenAndFilledFromAMachine()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(216))
            {
                var panel = Designed<OutputSettingsControl>();
                // The controller is given one OutputsControl per relay output, numbered 1 and 2,
                // together with the model and the panel.
                var c = new OutputSettingsController(new ILpaController[] { new OutputsControl(model, 1), new OutputsControl(model, 2) }, model, panel);
                Assert.Equal(ErrorCode.None, model.ReadOutputs());
                c.RefreshData();

                c.SetMachineDefaults(LpaDefaults.IOTable[2]);
                Get<NumericUpDown>(panel, "_numChopperStation").Value = 7;
                c.Apply();
                Assert.Equal(ErrorCode.None, model.ReadOutputs());
                OutputSettings first = model.MemoryPeek.Outputs[0].Settings;
                // After filling from that row and applying, output 1 reads back as a chopper with
                // pulse delay 50 and output 2 as pass/fail.
                Assert.Equal(RelayMode.Chopper, first.OutputRelayMode);
                Assert.Equal(50, first.PulseDelay);
                Assert.Equal(RelayMode.PassFail, model.MemoryPeek.Outputs[1].Settings.OutputRelayMode);
                // The chopper station is a global setting, written alongside the outputs.
                Assert.Equal(7, RereadGlobal(model).ChopperStation);

                c.ResetDefaults();
                Assert.Equal(LpaDefaults.InterfaceSettings.ChopperStation, Get<NumericUpDown>(panel, "_numChopperStation").Value);
            }
        }

        [Fact]
        public void CcdThresholdIsWrittenAsSetManually()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(217))
            {
                var panel = new CcdSettingsControl(model);
                Controller c = panel.Controller;
                c.RefreshData();
                NumericUpDown threshold = Get<NumericUpDown>(panel, "_numCcd");
                Assert.Equal(RereadGlobal(model).CcdThreshold, threshold.Value);

                threshold.Value = 42;
                c.Apply();
                GlobalSettings gs = RereadGlobal(model);
                Assert.Equal(42, gs.CcdThreshold);
                // Applying a typed threshold also sets CcdMode.SetManually.
                Assert.Equal(CcdMode.SetManually, gs.CcdMode);

                c.ResetDefaults();
                Assert.Equal(LpaDefaults.Ccd.CcdThreshold, threshold.Value);
            }
        }

        [Fact]
        public void AutoStepFindsTheThresholdAndCancelRestoresTheOldOne()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(218))
            {
                // Writes a known threshold of 0x20 to the device, which each Cancel must restore.
                model.QueueWrite(0x20);
                model.WriteGlobalSettings(false);
                var written = new AutoResetEvent(false);
                // The test waits on this event because Cancel's write back may not be finished
                // when Click returns.
                model.GlobalSettingsWritten += (s, e) => written.Set();

                // Cancelled after the covered step, and after the whole sequence.
                foreach (bool uncover in new[] { false, true })
                    using (var form = new AutoStepCcdForm(model))
                    {
                        Get<NumericUpDown>(form, "_numSeconds").Value = 0;
                        Click(Get<Button>(form, "_btnCover"));
                        // The covered step alone leaves the stored threshold at 0x20.
                        Assert.Equal(0x20, model.MemoryPeek.GlobalSettings.Settings.CcdThreshold);
                        if (uncover)
                        {
                            // The uncovered step is ticked, and Retrieve takes the threshold found.
                            Click(Get<Button>(form, "_btnUncover"));
                            Assert.Same(Get<System.Drawing.Image>(form.Controller, "_imageTick"), Get<Label>(form, "_imgUncover").Image);
                            Click(Get<Button>(form, "_btnRetrieve"));
                            Assert.Equal(RereadGlobal(model).CcdThreshold, form.Controller.CcdValue);
                        }
                        // Reset before the click so that a signal left from an earlier write
                        // cannot satisfy the wait.
                        written.Reset();
                        Click(Get<Button>(form, "_btnCancel"));
                        Assert.True(written.WaitOne(5000));
                        // In both rounds, Cancel puts the 0x20 threshold back, even after Retrieve
                        // took a new one.
                        Assert.Equal(0x20, RereadGlobal(model).CcdThreshold);
                    }
            }
        }

        [Fact]
        public void LearnCountsAreWrittenToBothWires()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(219))
            {
                var panel = new LearnSettingsControl(model);
                Controller c = panel.Controller;
                c.RefreshData();
                Assert.Equal(Reread(model.Sets[0]).MultiLearnCount, Get<NumericUpDown>(panel, "_numMultiLearn").Value);

                Get<NumericUpDown>(panel, "_numMultiLearn").Value = 3;
                Get<NumericUpDown>(panel, "_numLearnBeforeFail").Value = 20;
                c.Apply();
                // The writes run on a pool thread; wire 2 is written last.
                MeasurementsSettings wire2 = null;
                // Wire 2 is read directly through the connection, up to 50 times at 100 ms
                // intervals (about five seconds), until its multi-learn count reads 3.
                for (int i = 0; i < 50 && (wire2 == null || wire2.MultiLearnCount != 3); i++)
                {
                    Thread.Sleep(100);
                    Instruction rd = InstructionGenerator.CreateReadMeasurements(WireNumber.Wire2);
                    // Only a successful read replaces wire2; a failed read keeps the last value.
                    if (model.Connection.Process(rd) == ProcessError.None)
                        wire2 = ((MeasurementsResponse)rd.Tag).Settings;
                }
                Assert.Equal(3, wire2.MultiLearnCount);
                Assert.Equal(20, wire2.LearnCountBeforeFail);
                // Wire 1 receives the same learn-before-fail count.
                Assert.Equal(20, Reread(model.Sets[0]).LearnCountBeforeFail);

                c.ResetDefaults();
                Assert.Equal(LpaDefaults.Learn.LearnCountBeforeFail, Get<NumericUpDown>(panel, "_numLearnBeforeFail").Value);
            }
        }

        [Fact]
        public void ResetDefaultsWritesEverySetting()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(220))
            {
                // Leaves the device in a non-default global state with two sets, so the reset has
                // something to undo.
                model.QueueWrite(42);
                model.QueueWrite(true);
                model.WriteGlobalSettings(false);
                Assert.Equal(2, model.Sets.Count);
                MeasurementsSettings wire2 = Reread(model.Sets[1]).Duplicate();
                wire2.StripLengthUpper = 40;
                // Wire 2 gets a non-default strip-length upper value, so its reset can be checked
                // separately.
                model.Sets[1].OverrideWriteMeasurements(wire2, false);

                // After the reset the model has a single set, so wire 2 is read through the
                // connection directly instead of through a set.
                Assert.Equal(ErrorCode.None, model.ResetDefaults());
                Assert.Single(model.Sets);
                GlobalSettings gs = RereadGlobal(model);
                Assert.Equal(LpaDefaults.Ccd.CcdThreshold, gs.CcdThreshold);
                Assert.False(gs.DoubleInspection);
                // The expected value comes from a new MeasurementsSettings reset to its defaults,
                // not from the device.
                var defaults = new MeasurementsSettings(new StringBuilder());
                defaults.ResetDefaults();
                Instruction rd = InstructionGenerator.CreateReadMeasurements(WireNumber.Wire2);
                Assert.Equal(ProcessError.None, model.Connection.Process(rd));
                Assert.Equal(defaults.StripLengthUpper, ((MeasurementsResponse)rd.Tag).Settings.StripLengthUpper);
            }
        }

        [Fact]
        public void AUserWithoutTheRightIsRefused()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(221))
            {
                // The current user is replaced by a clone that lacks only the Tolerances right.
                var user = (LpaUser)model.State.CurrentUser.Clone();
                user.Tolerances = false;
                model.State.CurrentUser = user;
                LpaSet set = model.Sets[0];
                int before = Reread(set).StripLengthUpper;

                var panel = new WireToleranceControl(set);
                Controller c = panel.Controller;
                c.RefreshData();
                Assert.False(c.HasPrivileges);
                ErrorCode refused = ErrorCode.None;
                c.ErrorCodeOnApply += (s, e) => refused = e.ErrorCode;
                Get<NumericUpDown>(panel, "_numSL2").Value = 5;
                c.Apply();
                Assert.Equal(ErrorCode.Unauthorized, refused);
                // The refused Apply leaves the device value unchanged.
                Assert.Equal(before, Reread(set).StripLengthUpper);

                // Reset defaults needs every settings right.
                Assert.Equal(ErrorCode.Unauthorized, model.ResetDefaults());
            }
        }

        [Fact]
        public void ToleranceBoxesKeepToTheirStepAndRange()
        {
            using (var device = new DeviceStandIn(60000))
            using (LpaModel model = device.Connect(222))
            {
                LpaSet set = model.Sets[0];
                MeasurementsSettings far = set.MemoryPeek.Measurements.Settings.Duplicate();
                far.SealPositionUpper = 200;
                set.QueueWrite(far);
                set.ExecuteQueue(false);

                // The stored 200 is past the box's range, so RefreshData does not use it.
                var panel = new SealToleranceControl(set);
                panel.Controller.RefreshData();
                NumericUpDown upper = Get<NumericUpDown>(panel, "_numSP2");
                // 25 mm is past the box's 16 mm, so the box shows its default.
                Assert.Equal(2.000m, upper.Value);

                // A typed value snaps down to the device's 1/8 mm step when the box is left.
                upper.Value = 1.3m;
                // Raising OnValidating by reflection stands in for leaving the box. 1.3 / 0.125 =
                // 10.4, which drops to 10 steps, or 1.25.
                typeof(Control).GetMethod("OnValidating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(upper, new object[] { new CancelEventArgs() });
                Assert.Equal(1.25m, upper.Value);
            }
        }
    }
}
