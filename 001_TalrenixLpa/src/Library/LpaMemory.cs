/*
 * Keeps the last configuration responses read from the device: fixed-size arrays for outputs and
 * inputs plus three single responses. Clone produces a copy and Nullify empties every slot.
 */
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Library
{
    /// <summary>
    /// Buffered memory of configuration data read from the LPA
    /// </summary>
    public class LpaMemory : System.ICloneable
    {
        #region Public Members

        /// <summary>
        /// The arrays are readonly, so Clone and Nullify fill or clear their elements rather than
        /// replacing the arrays.
        /// </summary>
        public readonly OutputsResponse[] Outputs = new OutputsResponse[LpaModel.OutputCount];
        public readonly InputsResponse[] Inputs = new InputsResponse[LpaModel.InputCount];
        public IdRequestResponse IdRequest;
        public GlobalSettingsResponse GlobalSettings;
        public DeviceInfoResponse DeviceInfo;

        public object Clone()
        {
            // The copy is shallow: it gets new arrays, but each element and each single response
            // is the same object as in the source.
            var lpa = new LpaMemory
            {
                IdRequest = IdRequest,
                GlobalSettings = GlobalSettings,
                DeviceInfo = DeviceInfo
            };
            for (int i = 0; i < Outputs.Length; i++)
                lpa.Outputs[i] = Outputs[i];
            for (int i = 0; i < Inputs.Length; i++)
                lpa.Inputs[i] = Inputs[i];
            return lpa;
        }

        #endregion

        #region Internal Members

        internal void Nullify()
        {
            IdRequest = null;
            GlobalSettings = null;
            DeviceInfo = null;
            for (int i = 0; i < Outputs.Length; i++)
                Outputs[i] = null;
            for (int i = 0; i < Inputs.Length; i++)
                Inputs[i] = null;
        }

        #endregion
    }
}
