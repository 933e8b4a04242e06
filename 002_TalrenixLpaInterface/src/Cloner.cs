/*
 * Returns the result of Duplicate on a response's Settings; the overload chosen depends on the
 * response type.
 */
using Talrenix.Lpa.Protocol;

namespace Talrenix.Lpa.Interface
{
  static class Cloner
  {
    public static MeasurementsSettings GetClone(MeasurementsResponse mr)
    {
      return mr.Settings.Duplicate();
    }

    public static GlobalSettings GetClone(GlobalSettingsResponse gr)
    {
      return gr.Settings.Duplicate();
    }
  }
}
