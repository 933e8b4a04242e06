/*
 * Bundles a model, a title, a size, a wire-setting flag and a list of controllers for one group of
 * settings controls. All fields are readonly and are set once by the constructor.
 */
using System.Drawing;
using System.Windows.Forms;
using Talrenix.Communications;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controller
{
  public class SettingsControlInfo
  {
    public readonly LpaModel Model;
    public readonly Size Size;
    public readonly bool IsWireSetting;
    public readonly string Title;
    public readonly ILpaController[] Controls;

    public SettingsControlInfo(LpaModel m, bool isWireSetting, string title, Size s, params ILpaController[] controls)
    {
      Model = m;
      IsWireSetting = isWireSetting;
      Title = title;
      Size = s;
      Controls = controls;
    }

    /// <summary>
    /// Leaves Size as Size.Empty for callers that give no size.
    /// </summary>
    public SettingsControlInfo(LpaModel m, bool isWireSetting, string title, params ILpaController[] controls)
      : this(m, isWireSetting, title, Size.Empty, controls)
    {
    }
  }
}
