/*
 * Holds the labels drawn on scan images, with English defaults. Translate replaces every one of
 * them with resource strings for a given culture.
 */
using System;
using System.Globalization;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Imaging
{
    public class ScanImageText : ITranslatable
    {
        /// <summary>
        /// These defaults remain only until Translate is called.
        /// </summary>
        public String PartStripLengthText = "Partial strip length";
        public String PartStripStartPosText = "Partial strip start position";
        public String PartStripEndPosText = "Partial strip end position";
        public String InsulWidthText = "Insulation width";
        public String WireWidthText = "Conductor diameter";
        public String StripLengthText = "Strip length";
        public String SealPositionText = "Seal position";
        public String SealWidthText = "Seal width";
        public String WireSplayText = "Wire splay";
        public String WirePositionText = "Wire position";
        public String LearnText = "Learning";
        public String MissingText = "Missing";
        public String CorruptDataText = "Corrupt data";
        /// <summary>
        /// This field has the same name as its resource key.
        /// </summary>
        public String LPA_Disabled = "DISABLED";

        /// <summary>
        /// Each field is overwritten with whatever the lookup returns, so after this call no
        /// English default is kept, whether or not the resources supply a value. The order of the
        /// assignments does not matter, because each lookup is independent.
        /// </summary>
        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            // Every lookup passes the requested culture.
            CorruptDataText = resources.GetString("fail_CorruptData", culture);
            PartStripLengthText = resources.GetString("i_PSL", culture);
            PartStripEndPosText = resources.GetString("i_PEP", culture);
            PartStripStartPosText = resources.GetString("i_PSP", culture);
            InsulWidthText = resources.GetString("i_INW", culture);
            SealPositionText = resources.GetString("i_SP", culture);
            SealWidthText = resources.GetString("i_SW", culture);
            StripLengthText = resources.GetString("i_SL", culture);
            WirePositionText = resources.GetString("i_WP", culture);
            WireSplayText = resources.GetString("i_WS", culture);
            WireWidthText = resources.GetString("i_WW", culture);
            LearnText = resources.GetString("LPA_Learning", culture);
            MissingText = resources.GetString("LPA_Missing", culture);
            LPA_Disabled = resources.GetString("LPA_Disabled", culture);
        }
    }
}
