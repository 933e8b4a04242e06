/*
 * Holds seven on/off load flags; Default returns a new value with Tolerances, MachineApplication
 * and AdvancedWire true and the other four false.
 */
namespace Talrenix.Lpa.Protocol
{
    public struct ProfileLoad
    {
        public bool Tolerances;
        public bool AdvancedWire;
        public bool MachineApplication;
        public bool Inputs;
        public bool Outputs;
        public bool CcdThreshold;
        public bool Learn;
        public static ProfileLoad Default
        {
            get
            {
                return new ProfileLoad()
                {
                    Tolerances = true,
                    MachineApplication = true,
                    AdvancedWire = true
                };
            }
        }
    }
}
