/*
 * Saves image and trend colours with LpaModel.SaveColors and reads them back through a fresh
 * LpaColorSettings, as after a restart. It then checks that a set's scan image and trends take
 * them up through LoadColors. The finally block saves default colours and deletes colors.ini, so
 * later tests start from defaults.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Talrenix.Imaging;
using Talrenix.Lpa.Imaging;
using Talrenix.Lpa.Library;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>The colour editor's colours in configuration/colors.ini.</summary>
    public class ColorTests
    {
        [Fact]
        public void SavedColoursAreReadBackAfterARestartAndDrawTheImagesAndTrends()
        {
            var image = new ScanImageColors { Background = Color.FromArgb(255, 1, 2, 3) };
            var trend = new TrendGraphColors { Fail = Color.FromArgb(255, 4, 5, 6) };
            try
            {
                // ColorChooserForm's Save
                LpaModel.SaveColors(image, trend);

                var restarted = new LpaColorSettings();
                restarted.Reload();
                Assert.Equal(image.Background.ToArgb(), restarted.ImageColors.Background.ToArgb());
                Assert.Equal(trend.Fail.ToArgb(), restarted.TrendColors.Fail.ToArgb());
                // Pass was never set, so this checks that an untouched default survives the round
                // trip too.
                Assert.Equal(trend.Pass.ToArgb(), restarted.TrendColors.Pass.ToArgb());

                // LpaControl takes them for its set's scan image and trends.
                var set = new LpaSet(1);
                // The image and trend are given to the set before LoadColors, and the asserts read
                // the colours back from their State objects.
                set.InitializeImageAndTrends(new ScanImage(), new List<TrendGraph> { new TrendGraph() });
                set.LoadColors();
                Assert.Equal(image.Background.ToArgb(), ((ScanImageState)set.ScanImage.State).Colors.Background.ToArgb());
                Assert.Equal(trend.Fail.ToArgb(), ((TrendGraphState)set.Trends[0].State).Colors.Fail.ToArgb());
            }
            finally
            {
                LpaModel.SaveColors(new ScanImageColors(), new TrendGraphColors());
                // DirPath is built with backslashes, and swapping them for the platform separator
                // lets the delete find the file under Mono on Unix.
                File.Delete((LpaSettings.DirPath + "colors.ini").Replace('\\', Path.DirectorySeparatorChar));
            }
        }
    }
}
