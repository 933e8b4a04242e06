namespace Talrenix.Lpa.Interface
{
  /// <summary>
  /// Options for using <see cref="LpaDevice{TSettings}.CreateOrDelete"/> method.
  /// </summary>
  public enum DeviceOption
  {
    /// <summary>
    /// Create is zero, so a default DeviceOption creates.
    /// </summary>
    Create,
    Delete
  }
}
