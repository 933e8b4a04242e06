/*
 * Drives DebugControl, the memory reader, and DataTracker on a model connected to a DeviceStandIn
 * process, each hosted in a shown Form. Value looks up a parameter's row in a tab's ListView and
 * returns its second column. The first test checks the tab order and several values, ticks Update
 * with LpaOps.Invoker set to the form so parts reach the window's thread, and then closes the
 * reader. The second test floods the connection with read-id requests and checks that the tracker
 * keeps only the newest lines.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Controls;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using WireScan;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>The hidden memory readers and the data tracker on a device stand-in's connection.</summary>
    public class DebugToolsTests
    {
        private static string Value(TabPage page, string parameter)
        {
            // The tab's first control is cast to a ListView. FirstOrDefault yields null for an
            // unknown parameter, so a missing row fails the assert instead of throwing.
            return ((ListView)page.Controls[0]).Items.Cast<ListViewItem>()
                .Where(i => i.SubItems[0].Text == parameter).Select(i => i.SubItems[1].Text).FirstOrDefault();
        }

        [Fact]
        public void MemoryReaderShowsTheCachedRepliesAndFollowsNewParts()
        {
            using (var d = new DeviceStandIn())
            using (var model = d.Connect(204))
            {
                // The device's id is first read by the poll after the connect.
                Assert.True(TestSupport.Pump(() => model.MemoryPeek.IdRequest != null, 5000));
                // Hosted as the window's memory readers host it.
                var form = new Form();
                var reader = new DebugControl(model) { Dock = DockStyle.Fill, Parent = form };
                form.Show();
                TabPage[] pages = reader.Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().ToArray();
                // Only the first five titles are checked. The two CO tabs are pages 2 and 3, and
                // page 3 carries OutputNumber 2.
                Assert.Equal(new[] { "ID", "GN", "CO", "CO", "RD" }, pages.Take(5).Select(p => p.Text));
                Assert.Equal("LPA STAND-IN 2.25", Value(pages[0], "ProgramId"));
                Assert.Equal(model.MemoryPeek.GlobalSettings.Settings.CcdThreshold.ToString(), Value(pages[1], "CcdThreshold"));
                Assert.Equal("2", Value(pages[3], "OutputNumber"));
                // Tabs from index 10 onward must be exactly four CI tabs, so page 13 is the last,
                // and its InputNumber reads Input2Level.
                Assert.Equal(new[] { "CI", "CI", "CI", "CI" }, pages.Skip(10).Select(p => p.Text));
                Assert.Equal("Input2Level", Value(pages[13], "InputNumber"));

                // With Update ticked each part, handed to the window's thread as in the program,
                // refreshes the pages: the CV page holds the widths of the latest part.
                ParsedEventArgs latest = null;
                // The form becomes the invoker only for the wait, and the finally block clears it
                // before the form is disposed.
                LpaOps.Invoker = form;
                try
                {
                    reader.Controls.OfType<CheckBox>().Single(c => c.Text == "Update").Checked = true;
                    model.Sets[0].DoneParsing += (s, e) => latest = e;
                    Assert.True(TestSupport.Pump(() => latest != null, 5000), "no part");
                }
                finally
                {
                    LpaOps.Invoker = null;
                }
                Assert.Equal("CV", pages[5].Text);
                // The CV tab's rows are named 1 to 128 and are compared in order with the latest
                // part's widths, so there must be exactly 128 widths.
                Assert.Equal(latest.ScanData.WidthData.Widths.Select(w => w.ToString()),
                    Enumerable.Range(1, 128).Select(i => Value(pages[5], i.ToString())));

                // Its Close button puts the reader away.
                reader.Controls.OfType<Button>().Single(b => b.Text == "Close").PerformClick();
                // The Close button disposes the reader itself. The form is left for the test to
                // dispose.
                Assert.True(reader.IsDisposed);
                form.Dispose();
            }
        }

        [Fact]
        public void DataTrackerKeepsTheLast200ChunksOneLineEach()
        {
            // Parts 60000 apart keep the device's own traffic out of the tracker's lines.
            using (var d = new DeviceStandIn(60000))
            using (var model = d.Connect(205))
            using (var form = new Form())
            {
                form.Show();
                var tracker = new DataTracker(model.Connection) { Dock = DockStyle.Fill, Parent = form };
                var list = (ListBox)tracker.Controls[0];
                // 120 requests make 240 lines, a send and a reply each, which is 40 over the 200
                // kept. The oldest 40 go, leaving 100 sends and 100 replies, with a reply last.
                for (int i = 0; i < 120; i++)
                    Assert.Equal(ProcessError.None, model.Connection.Process(InstructionGenerator.CreateReadId()));
                string[] lines = null;
                Assert.True(TestSupport.Pump(() => (lines = list.Items.Cast<string>().ToArray()).Length == 200 && lines[199].StartsWith("R  >ID"), 5000));
                Assert.Equal(100, lines.Count(l => l.StartsWith("S  :ID")));
                Assert.Equal(100, lines.Count(l => l.StartsWith("R  >IDLPA STAND-IN 2.25")));
                // No carriage return inside any entry shows each chunk was kept as one line.
                Assert.DoesNotContain(lines, l => l.Contains('\r'));
            }
        }
    }
}
