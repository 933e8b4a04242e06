/*
 * Declares a delegate that builds SettingsControlInfo from an LpaModel, and an interface exposing
 * a Controller.
 */
using Talrenix.Lpa.Protocol;
using Talrenix.Lpa.Library;
using Talrenix.Utilities;
using System.Windows.Forms;

namespace Talrenix.Lpa.Controller
{
	public delegate SettingsControlInfo ControlGeneratorHandler( LpaModel model );

	public interface ILpaController
	{
		Controller Controller
		{
			get;
		}
	}
}
