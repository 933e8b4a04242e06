/*
 * Holds integer layout constants for drawing scan images, such as the profile point count, the
 * scale, and separator and offset distances. All of them are public, mutable fields with defaults.
 */
namespace Talrenix.Lpa.Imaging
{
    public class ScanImageValues
    {
        public int StartIndex = 0;
        public int ProfilePoints = 128;
        public int MaxScale = 256;
        public int StripLengthSeperator = 60;
        public int ConductorLength = 32;
        public int ConductorAngle = 10;
        public int ConductorArrow = 3;
        public int ConductorOffset = 8;
        public int SplayStartOffset = 5;
        public int WirePositionSeperator = 75;
        public int SealPositionSeperator = 100;
        public int ToleranceOffset = 10;
    }
}
