namespace WireScan
{
    /// <summary>The device dialogs that ImageForm.Communicate reads the device for and opens.</summary>
    internal enum Comm
    {
        Ccd,
        Interface,
        Inputs,
        Learn,
        Setup,
        LearnOptions,
        MachineType,
        InspectionMode
    }

    /// <summary>Which remembered folder a file dialog starts in.</summary>
    public enum DialogType
    {
        None,
        Logs,
        Profiles,
        Exports
    }

    /// <summary>How the background logger's CSV grows: one file, split into new files, or cycled.</summary>
    public enum LoggingOptions
    {
        Regular,
        Split,
        Cycle
    }
}
