/*
 * Builds and holds one framed command: the command code, its data, and the full message text sent
 * for them.
 */
using Talrenix.Communications;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Protocol
{
    public struct CommandStructure
    {
        private string _command;
        private string _data;
        private string _message;

        public string Command
        {
            get { return _command; }
        }

        public string Data
        {
            get { return _data; }
        }

        public string Message
        {
            get { return _message; }
        }

        public static CommandStructure Generate(string command, string data)
        {
            CommandStructure cs = new CommandStructure();

            cs._command = command;
            cs._data = data;

            string nocs = ":" + command + data;

            // The checksum covers the leading colon, command and data, is appended as one
            // character, and a carriage return ends the frame.
            cs._message = nocs + (char) Instruction.GetChecksum(nocs) + "\r";

            return cs;
        }
    }
}
