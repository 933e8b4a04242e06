/*
 * Checks that response parsing drops a frame whose checksum is wrong but still finds the valid
 * frame that follows it in the same buffer.
 */
using System.Collections.Generic;
using System.Text;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Xunit;

namespace WireScan.Tests
{
    public class ProtocolTests
    {
        private static string Frame(string code, string data)
        {
            string body = ">" + code + data;
            return body + (char)Instruction.GetChecksum(body) + "\r";
        }

        [Fact]
        public void FrameWithWrongChecksumIsDropped()
        {
            string good = Frame("ID", "PROGRAM123456");
            // XOR with 1 changes only the checksum character before the closing \r, so the frame
            // keeps its length and terminator.
            string bad = good.Substring(0, good.Length - 2) + (char)(good[good.Length - 2] ^ 1) + "\r";
            IList<Response> found = new List<Response>();
            CommHandlers.FindResponses(ref found, new StringBuilder(), bad + good, false);
            Assert.Single(found);
            Assert.IsType<IdRequestResponse>(found[0]);
        }
    }
}
