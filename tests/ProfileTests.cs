/*
 * Tests that a profile saved from a connected model can be read back and loaded into the device
 * only for the parts chosen in a ProfileLoad, and that a file which is no profile, or whose wire
 * is in Strip analysis while the PAWO option is on, is refused. Each test writes to its own temp
 * file in _path, which Dispose removes. The second test sets the static LpaOptions.Pawo and resets
 * it in a finally block, so other tests do not see the change.
 */
using System;
using System.IO;
using System.Text;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>
    /// Profiles: the device's settings and scan images saved to a .lpaprof, and loaded back part by
    /// part into the device.
    /// </summary>
    public class ProfileTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each test its own file, since xUnit builds a new instance of
        /// the class for each test.
        /// </summary>
        private readonly string _path = Path.Combine(Path.GetTempPath(), "wirescan-profile-" + Guid.NewGuid().ToString("N") + ".lpaprof");

        public void Dispose()
        {
            // File.Delete does not throw when the file is missing, so Dispose also works after a
            // test that failed before saving.
            File.Delete(_path);
        }

        [Fact]
        public void ASavedProfileLoadsOnlyTheChosenPartsIntoTheDevice()
        {
            using (var device = new DeviceStandIn(100))
            using (LpaModel model = device.Connect(301))
            {
                LpaSet set = DeviceWindowTests.Show(model.Sets[0]);
                // Saving waits for the set's DoneParsing event, so the profile is written after
                // the set has finished parsing.
                DeviceWindowTests.Wait<ParsedEventArgs>(done => set.DoneParsing += (s, e) => done(e));
                Assert.True(LpaDbProfile.Save(_path, model));
                // A profile that cannot be written is told so.
                Assert.False(LpaDbProfile.Save(Path.Combine(_path, "under-a-file.lpaprof"), model));

                // After saving, the device is set otherwise: a tolerance, the seal-width threshold
                // (advanced wire) and the CCD threshold.
                MeasurementsSettings saved = set.MemoryPeek.Measurements.Settings;
                // The copy is built from the saved settings' text, so raising a tolerance on it
                // leaves the object in saved as it was read.
                var changed = new MeasurementsSettings(new StringBuilder(saved.ToString()));
                changed.SealPositionUpper += 3;
                Assert.Equal(ErrorCode.None, set.QueueWrite(changed));
                // The int overload queues the seal-width threshold; nothing reaches the device
                // until ExecuteQueue runs.
                Assert.Equal(ErrorCode.None, set.QueueWrite(saved.SealWidthThreshold + 5));
                Assert.Equal(ErrorCode.None, set.ExecuteQueue(false));
                int ccd = model.MemoryPeek.GlobalSettings.Settings.CcdThreshold;
                Assert.Equal(ErrorCode.None, model.QueueWrite(ccd + 4));
                Assert.Equal(ErrorCode.None, model.WriteGlobalSettings(false));

                using (LpaDbProfile profile = LpaDbProfile.Load(_path))
                {
                    Assert.Single(profile.Images);
                    // The seal-width threshold is not chosen here, so it must keep its changed
                    // value after the load.
                    var load = new ProfileLoad { Tolerances = true, CcdThreshold = true };
                    Assert.Equal(ErrorCode.None, model.LoadProfile(profile, load));

                    // Measurements and global settings are read again from the device, so the
                    // checks below compare device state rather than the values written earlier.
                    Assert.Equal(ErrorCode.None, set.ReadMeasurements());
                    Assert.Equal(ErrorCode.None, model.ReadGlobalSettings());
                    MeasurementsSettings now = set.MemoryPeek.Measurements.Settings;
                    // SealPositionUpper goes back to the saved value, which undoes the +3 written
                    // after saving.
                    Assert.Equal(profile.Tolerances[0].SealPositionUpper, now.SealPositionUpper);
                    Assert.Equal(profile.Tolerances[0].SealWidthLower, now.SealWidthLower);
                    Assert.Equal(profile.Global.CcdThreshold, model.MemoryPeek.GlobalSettings.Settings.CcdThreshold);
                    // For example, a saved threshold of 20 was written as 25 and stays 25, because
                    // only the chosen parts are loaded.
                    Assert.Equal(saved.SealWidthThreshold + 5, now.SealWidthThreshold);
                }
            }
        }

        [Fact]
        public void AProfileThatIsNotValidIsRefused()
        {
            // A file that is no profile loads as none.
            File.WriteAllText(_path, "not a profile");
            // Load returns null, not an exception, for text that is not a profile.
            Assert.Null(LpaDbProfile.Load(_path));

            // A PAWO analyzer refuses a profile whose wire is in Strip analysis.
            using (var device = new DeviceStandIn(100))
            using (LpaModel model = device.Connect(302))
            {
                LpaSet set = DeviceWindowTests.Show(model.Sets[0]);
                DeviceWindowTests.Wait<ParsedEventArgs>(done => set.DoneParsing += (s, e) => done(e));
                Assert.Equal(ErrorCode.None, set.QueueWrite(AnalysisMode.Strip));
                Assert.Equal(ErrorCode.None, set.ExecuteQueue(false));
                // The result of Save is not checked here; the Load below must succeed for the test
                // to continue.
                LpaDbProfile.Save(_path, model);

                using (LpaDbProfile profile = LpaDbProfile.Load(_path))
                {
                    // With the PAWO option off, the same Strip-mode profile passes validation.
                    Assert.Equal(ProfileError.None, LpaOps.ValidProfile(profile));
                    LpaOptions.Pawo = true;
                    try
                    {
                        Assert.Equal(ProfileError.AnalysisMode, LpaOps.ValidProfile(profile));
                    }
                    finally
                    {
                        // The option is static, so it is reset even when the assertion fails.
                        LpaOptions.Pawo = false;
                    }
                }
            }
        }
    }
}
