/*
 * Output settings user control that passes itself, the model and the number to an
 * OutputsController, which it exposes as its Controller.
 */
using System.Globalization;
using System.Windows.Forms;

using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Utilities;

namespace WireScan.Settings
{
	public partial class OutputsControl : UserControl, ILpaController, ITranslatable
	{
		private OutputsController _c;

		public Controller Controller
		{
			get { return _c; }
		}

		public Control Control
		{
			get { return this; }
		}

		public OutputsControl(LpaModel model, int number)
		{
			// Creates the designer controls before this control is handed to the controller.
			InitializeComponent();
			_c = new OutputsController(model, number, this);
		}

		public void Translate(Talrenix.Utilities.ResourceManager resources, CultureInfo culture)
		{
			_c.Translate(resources, culture);
			// Runs after the controller's translation and sets the State group title.
			_grpState.Text = resources.GetString("IS_State");
		}
	}
}
