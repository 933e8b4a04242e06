namespace Talrenix.Lpa.Interface
{
  /// <summary>
  /// Options for using <see cref="LpaDevice{TSettings}.Connect"/> method.
  /// </summary>
  public enum ConnectionOption
  {
    /// <summary>
    /// Disconnect is zero, so a default ConnectionOption disconnects.
    /// </summary>
    Disconnect,
    Connect
  }
}
