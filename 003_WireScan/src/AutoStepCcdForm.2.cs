/*
 * Shows the auto-step CCD dialog and passes its logic to an AutoStepCcdController built from the
 * model, this form, and the tick and cross images. Translate sets the title, then forwards
 * translation to that controller.
 */
using System.Windows.Forms;
using System.Globalization;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;

namespace WireScan
{
  public partial class AutoStepCcdForm : Form, ITranslatable
  {
    private AutoStepCcdController _c;
    public AutoStepCcdController Controller { get { return _c; } }

    public AutoStepCcdForm(LpaModel model)
    {
      InitializeComponent();
      _c = new AutoStepCcdController(model, this, WireScan.Properties.Resources.tick, WireScan.Properties.Resources.cross);
    }
    public void Translate(ResourceManager resources, CultureInfo culture)
    {
      Text = resources.GetString("CCD_AutoStepCCD", culture);
      _c.Translate(resources, culture);
    }
  }
}
