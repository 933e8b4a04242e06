namespace Talrenix.Lpa.Interface
{
  /// <summary>
  /// Possible errors when connecting or disconnecting from a port.
  /// </summary>
  public enum ConnectionError
  {
    /// <summary>
    /// None is zero, so a default ConnectionError means no error.
    /// </summary>
    None = 0,
    PortAlreadyInUse = 1,
    PortDoesNotExist = 2
  }
}
