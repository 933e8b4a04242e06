using System;
using System.Globalization;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Imaging
{
    /// <summary>
    /// Label and status texts drawn on a scan image, with English defaults used until Translate
    /// replaces them.
    /// </summary>
    public class ScanImageText : ITranslatable
    {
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
        public String LPA_Disabled = "DISABLED";

        public void Translate(ResourceManager resources, CultureInfo culture)
        {
            // Only this lookup passes the culture; the other lookups use the resource manager's
            // current UI culture.
            CorruptDataText = resources.GetString("fail_CorruptData", culture);
            PartStripLengthText = resources.GetString("i_PSL");
            PartStripEndPosText = resources.GetString("i_PEP");
            PartStripStartPosText = resources.GetString("i_PSP");
            InsulWidthText = resources.GetString("i_INW");
            SealPositionText = resources.GetString("i_SP");
            SealWidthText = resources.GetString("i_SW");
            StripLengthText = resources.GetString("i_SL");
            WirePositionText = resources.GetString("i_WP");
            WireSplayText = resources.GetString("i_WS");
            WireWidthText = resources.GetString("i_WW");
            LearnText = resources.GetString("LPA_Learning");
            MissingText = resources.GetString("LPA_Missing");
            LPA_Disabled = resources.GetString("LPA_Disabled");
        }
    }
}
