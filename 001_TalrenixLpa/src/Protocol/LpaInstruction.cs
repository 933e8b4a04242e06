/*
 * Adds to the base Instruction the CommandStructure it was built from, so command, data and framed
 * text stay readable beside the response handler.
 */
using Talrenix.Communications;
using Talrenix.Lpa.Library;

namespace Talrenix.Lpa.Protocol
{
    public class LpaInstruction : Instruction
    {
        private CommandStructure _cs;

        public CommandStructure Structure
        {
            get { return _cs; }
        }

        public LpaInstruction(CommandStructure cs, PredicateEventHandler<ResponseEventArgs> handler)
            : base(handler)
        {
            _cs = cs;
        }
    }
}
