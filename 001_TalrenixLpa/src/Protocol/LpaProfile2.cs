/*
 * Declares plain enums for analysis mode, auto-configuration, and how a CCD parameter is set and
 * which one.
 */
namespace Talrenix.Lpa.Protocol {
    public enum AnalysisMode {
        Seal = 0,
        SealStrip = 1,
        Strip = 2,
        StripSlug = 3,
    }

    public enum AutoConfigType {
        SealDetect = 0,
    }

    public enum CcdMode {
        DontChange = 0,
        SetManually = 1,
        SetAutomatically = 2,
    }

    public enum CcdParameter {
        None = 0,
        Uncovered = 1,
        Covered = 2,
    }
}
