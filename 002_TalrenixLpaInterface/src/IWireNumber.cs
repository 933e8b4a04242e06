/*
 * Requires implementing types to expose a read-only integer wire number.
 */
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
  public interface IWireNumber
  {
    int WireNumber { get; }
  }
}
