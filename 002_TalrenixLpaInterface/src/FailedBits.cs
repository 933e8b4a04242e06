namespace Talrenix.Lpa.Interface
{
  /// <summary>
  ///   Specifies a bit-string indicating bond types in which the measurement was not successful.
  /// </summary>
  [System.Flags]
  public enum FailedBits
  {
    /// <summary>
    /// Each failure has its own power of two, so failures can be combined. For example, WireWidth |
    /// StripLength is 12, and None means every check passed.
    /// </summary>
    None = 0,
    SealPosition = 1,
    WirePosition = 2,
    WireWidth = 4,
    StripLength = 8,
    WireSplay = 16,
    SealPresenceOrientation = 32,
    Presentation = 64,
    SealWidth = 128,
    EnsureNoSeal = 256
  }
}
