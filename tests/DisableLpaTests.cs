using System;
using System.IO;
using System.Reflection;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;
using WireScan.Settings;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// Disable / Enable LPA (behind the UPG45292-H.dat check): the device writes of
    /// ImageForm.DisableLPA, through the tolerance controller it uses for each set, and the quiet
    /// profile reload that enables again.
    /// </summary>
    public class DisableLpaTests
    {
        private static MeasurementsSettings DeviceSettings(LpaSet set)
        {
            Assert.Equal(ErrorCode.None, set.ReadMeasurements());
            return set.MemoryPeek.Measurements.Settings;
        }

        [Fact]
        public void DisableClearsTheEnableBitsAndEnableRestoresThem()
        {
            // The controls' texts, which Program gives the library at start.
            TestSupport.LoadStrings();
            string profile = Path.Combine(Path.GetTempPath(), "wirescan-" + Guid.NewGuid().ToString("N") + ".lpaprof");
            using (var device = new DeviceStandIn())
            using (LpaModel model = device.Connect(211))
            {
                // A profile with checks enabled, saved.
                LpaSet set = DeviceWindowTests.Show(model.Sets[0]);
                MeasurementsSettings checks = DeviceSettings(set).Duplicate();
                checks.EnabledBits.StripLength = checks.EnabledBits.SealPosition = checks.EnabledBits.WirePosition = true;
                Assert.Equal(ErrorCode.None, set.QueueWrite(checks));
                Assert.Equal(ErrorCode.None, set.ExecuteQueue(false));
                string stored = DeviceSettings(set).EnabledBits.ToString();
                LpaDbProfile.Save(profile, model);

                // DisableLPA: the set's tolerance control (the one ControlGenerator.Tolerances
                // gives it) applies the cleared bits quietly.
                var tolerances = new WireToleranceControl(set);
                bool written = false;
                set.MeasurementsWritten += (s, e) => written = true;
                EnabledBits bits = set.MemoryPeek.Measurements.Settings.EnabledBits;
                bits.SealPosition = bits.SealWidth = bits.SlugWidth = bits.StripLength = false;
                bits.WirePosition = bits.WireSplay = bits.WireWidth = false;
                set.TempIgnore = true;
                tolerances.Controller.Apply(false, true);

                EnabledBits disabled = DeviceSettings(set).EnabledBits;
                Assert.False(disabled.SealPosition || disabled.SealWidth || disabled.StripLength ||
                             disabled.WirePosition || disabled.WireSplay || disabled.WireWidth);
                Assert.False(written);

                // Enable: the stored profile loaded with the loader's default parts.
                using (LpaDbProfile saved = LpaDbProfile.Load(profile))
                    Assert.Equal(ErrorCode.None, model.LoadProfile(saved, ProfileLoad.Default));
                Assert.Equal(stored, DeviceSettings(set).EnabledBits.ToString());
            }
            File.Delete(profile);

            // At start a window applies its stored state: one never disabled, with no profile,
            // is enabled as it is.
            string output = TestSupport.RunProbe("WireScan.Tests.DisableLpaTests.Probe();");
            Assert.Contains("enabled: True", output);
            Assert.Contains("unsigned toggle disabled: False", output);
        }

        /// <summary>In a process of its own (the window needs Program): DisableLPA(false) on a new window, then its toggle.</summary>
        public static void Probe()
        {
            var form = new ImageForm(new LpaModel(new LpaSettings(1)));
            MethodInfo disable = typeof(ImageForm).GetMethod("DisableLPA", BindingFlags.Instance | BindingFlags.NonPublic);
            Console.WriteLine("enabled: " + disable.Invoke(form, new object[] { false }));
            // The popup's Disable of a second window reuses the last sign-in; before any, it does nothing.
            form.LpaModel.Registry.ProfileFileName = "saved.lpaprof";
            form.ToggleDisableLPA(1);
            Console.WriteLine("unsigned toggle disabled: " + form.LpaModel.Registry.Disabled);
        }
    }
}
