/*
 * Command kinds, each stored as a single byte through the enum's byte base type.
 */
namespace Talrenix.Lpa.Interface
{
  public enum CommandType : byte
  {
    Read        = 82,
    Write       = 87,
    Acknowledge = 65,
    Error       = 69
  }
}
