using System.ComponentModel;
using System.Windows.Forms;
using Talrenix.Lpa.Library;
using Talrenix.Lpa.Protocol;
using Talrenix.Utilities;

namespace Talrenix.Lpa.Controls
{
	/// <summary>
	/// Helper methods for validating <see cref="Control"/>s.
	/// </summary>
	public static class LpaValidating
	{
		/// <summary>
		/// Method to validate a seal width threshold box.
		/// </summary>
		public static void VariationLimitSeal(LpaSet set, ResourceManager rm, object sender, CancelEventArgs e)
		{
			// Default used when no measurements are loaded; it is also the value restored on bad
			// input.
			int param = 5;

			if (set.MemoryPeek.Measurements != null)
			{
				param = set.MemoryPeek.Measurements.Settings.SealVariationLimit;
			}

			// Accepted range is 1 to 95 inclusive, though the message prints it as strict bounds.
			Validate(e, rm.GetString("adv_MsgInvalidVariationLimit"), sender as TextBox, 1, LpaLimits.VariationLimitMax, param);
		}

		/// <summary>
		/// Method to validate a strip length threshold box.
		/// </summary>
		public static void VariationLimitStrip(LpaSet set, ResourceManager rm, object sender, CancelEventArgs e)
		{
			int param = 15;

			if (set.MemoryPeek.Measurements != null)
			{
				param = set.MemoryPeek.Measurements.Settings.StripVariationLimit;
			}

			Validate(e, rm.GetString("adv_MsgInvalidVariationLimit"), sender as TextBox, 1, LpaLimits.VariationLimitMax, param);
		}

		/// <summary>
		/// Method to validate a seal orientation box.
		/// </summary>
		public static void SealWidthThreshold(LpaSet set, ResourceManager rm, object sender, CancelEventArgs e)
		{
			int param = 90;

			if (set.MemoryPeek.Measurements != null)
			{
				param = set.MemoryPeek.Measurements.Settings.SealWidthThreshold;
			}

			// The seal orientation accepts only 80 to 90.
			Validate(e, rm.GetString("adv_MsgInvalidSealOrientation"), sender as TextBox, LpaLimits.SealWidthThresholdMin, LpaLimits.SealWidthThresholdMax, param);
		}

		// Utility code.
		private static void Validate(CancelEventArgs e, string message, TextBox textBox, int min, int max, int parameter)
		{
			try
			{
				// Empty or non-numeric text throws FormatException, handled below. Values too
				// large for int throw OverflowException, which is also handled below.
				int j = int.Parse(textBox.Text);
				if (j < min || j > max)
				{
					// Bad input is replaced with the stored or default value, and the cancel keeps
					// focus on the box.
					textBox.Text = parameter.ToString();
					e.Cancel = true;
					MessageBox.Show(
						message + " " + min + " < x < " + max,
						"WireScan.NET",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1);
				}
			}
			catch (System.Exception ex) when (ex is System.FormatException || ex is System.OverflowException)
			{
				textBox.Text = parameter.ToString();
				e.Cancel = true;
				MessageBox.Show(
					message + " " + min + " < x < " + max,
					"WireScan.NET",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1);
			}
		}
	}
}
