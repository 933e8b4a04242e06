using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using Xunit;

namespace WireScan.Tests
{
    /// <summary>What the global options switch on.</summary>
    public class OptionsTests
    {
        [Fact]
        public void TheFailMessageListsEachFailedPartNewestFirst()
        {
            TestSupport.LoadStrings();

            // LpaSet shows this box for a failed part while "Display Fail Message" is on.
            using (var box = new FormFailMsgbox())
            {
                box.SetMessageText("  - Seal position\r\n", 1);
                box.SetMessageText("  - Seal width\r\n", 2);
                string text = box.Controls.OfType<TextBox>().Single().Text;
                Assert.True(text.IndexOf("Seal width", StringComparison.Ordinal) < text.IndexOf("Seal position", StringComparison.Ordinal));
                Assert.Contains("Wire 2)", text);
            }
        }
    }
}
