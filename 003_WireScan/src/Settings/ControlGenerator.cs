using System.Collections.Generic;
using System.Windows.Forms;

using Talrenix.Lpa.Library;
using Talrenix.Lpa.Controller;
using Talrenix.Lpa.Protocol;

namespace WireScan.Settings
{
	/// <summary>
	/// This class is responsible for creating control information for all the different control panels
	/// This is done to help keepthe program structure clearer, and to more easily accomodate changes to how the program is structued in the future
	/// </summary>
	static class ControlGenerator
	{
		/// <summary>
		/// Builds the title prefix shared by every panel, e.g. a model whose ToString gives "A"
		/// yields "A   |   " before the localised title.
		/// </summary>
		private static string GetPrefix(LpaModel m)
		{
			return m.ToString() + "   |   ";
		}

		/// <summary>
		/// Returns information about a tolerance control panel for the config dialog
		/// </summary>
		/// <param name="model">The model to create the panel for</param>
		public static SettingsControlInfo Tolerances(LpaModel model)
		{
			// Holds one controller per set, in the order of model.Sets; an empty set list gives an
			// empty panel array.
			List<ILpaController> cs = new List<ILpaController>();

			foreach (LpaSet set in model.Sets)
			{
				ILpaController c;
				// Stays null when the set has no measurements yet, so such a set falls back to the
				// wire tolerance control below.
				MeasurementsSettings ms = null;
				if (set.MemoryPeek.Measurements != null)
				{
					ms = set.MemoryPeek.Measurements.Settings;
				}
				if (ms == null)
				{
					c = new WireToleranceControl(set);
				}
				else
				{
					// Strip-slug mode maps to the slug control; any
					// mode not listed here gets the wire control.
					switch (ms.AnalysisMode)
					{
						case AnalysisMode.Seal:
							c = new SealToleranceControl(set);
							break;
						case AnalysisMode.Strip:
							c = new StripToleranceControl(set);
							break;
						case AnalysisMode.StripSlug:
							c = new SlugToleranceControl(set);
							break;
						default:
							c = new WireToleranceControl(set);
							break;
					}
				}
				cs.Add(c);
			}

			// The true flag marks this panel as holding one control per set, unlike the
			// single-control panels below, which pass false.
			return new SettingsControlInfo(model, true, GetPrefix(model) + Program.RM.GetString("dialog_Tolerances"), new System.Drawing.Size(600, 650), cs.ToArray());
		}

		/// <summary>
		/// Returns information about an Output settings control panel for the config dialog
		/// </summary>
		/// <param name="model">The model to create the panel for</param>
		public static SettingsControlInfo Outputs(LpaModel model)
		{
			OutputSettingsControl c = new OutputSettingsControl(model);
			c.Dock = DockStyle.Fill;

			return new SettingsControlInfo(model, false, GetPrefix(model) + Program.RM.GetString("dialog_OutputSettings"), new System.Drawing.Size(600, 600), c);
		}

		/// <summary>
		/// Returns information about an Input settings control panel for the config dialog
		/// </summary>
		/// <param name="model">The model to create the panel for</param>
		public static SettingsControlInfo Inputs(LpaModel model)
		{
			InputSettingsControl c = new InputSettingsControl(model);
			c.Dock = DockStyle.Fill;

			return new SettingsControlInfo(model, false, GetPrefix(model) + Program.RM.GetString("dialog_InputSettings"), new System.Drawing.Size(600, 600), c);
		}

		/// <summary>
		/// Returns information about an CCD settings control panel for the config dialog
		/// </summary>
		/// <param name="model">The model to create the panel for</param>
		public static SettingsControlInfo Ccd(LpaModel model)
		{
			CcdSettingsControl c = new CcdSettingsControl(model);
			c.Dock = DockStyle.Fill;

			return new SettingsControlInfo(model, false, GetPrefix(model) + Program.RM.GetString("dialog_CCDSettings"), new System.Drawing.Size(600, 300), c);
		}

		/// <summary>
		/// Returns information about an Learn settings control panel for the config dialog
		/// </summary>
		/// <param name="model">The model to create the panel for</param>
		public static SettingsControlInfo LearnSettings(LpaModel model)
		{
			LearnSettingsControl c = new LearnSettingsControl(model);
			c.Dock = DockStyle.Fill;

			return new SettingsControlInfo(model, false, GetPrefix(model) + Program.RM.GetString("dialog_LearnSettings"), new System.Drawing.Size(600, 300), c);
		}

		/// <summary>
		/// Returns information about an Capacity settings control panel for the config dialog
		/// </summary>
		/// <param name="model">The model to create the panel for</param>
		public static SettingsControlInfo MachineType(LpaModel model)
		{
			MachineCapacityControl c = new MachineCapacityControl(model);
			c.Dock = DockStyle.Fill;

			return new SettingsControlInfo(model, false, GetPrefix(model) + Program.RM.GetString("dialog_MachineCapacity"), new System.Drawing.Size(600, 300), c);
		}

		/// <summary>
		/// Returns information about an InspectionMode settings control panel for the config dialog
		/// </summary>
		/// <param name="model">The model to create the panel for</param>
		public static SettingsControlInfo InspectionMode(LpaModel model)
		{
			List<ILpaController> cs = new List<ILpaController>();

			foreach (LpaSet set in model.Sets)
			{
				// Each set gets its own inspection mode control, docked to fill, in the same order
				// as model.Sets.
				InspectionModeControl c = new InspectionModeControl(set);
				c.Dock = DockStyle.Fill;
				cs.Add(c);
			}

			// Per-set panel like Tolerances, so the flag is true; the title key is
			// dialog_InspectionRequirement, not an inspection mode key.
			return new SettingsControlInfo(model, true, GetPrefix(model) + Program.RM.GetString("dialog_InspectionRequirement"), new System.Drawing.Size(600, 350), cs.ToArray());
		}
	}
}
