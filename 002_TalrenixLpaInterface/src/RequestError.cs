namespace Talrenix.Lpa.Interface
{
  /// <summary>
  /// Values are implicit and run from 0 (InvalidCommand) to 8 (Other). Inserting or reordering
  /// entries shifts every later code.
  /// </summary>
  public enum RequestError : byte
  {
    InvalidCommand,
    MessageType,
    MessageLength,
    Checksum,
    DataFormat,
    DataOutOfRange,  // i.e. negative integer, or integer too large
    InvalidDeviceId,
    InvalidProductId,
    Other
  }
}
