/*
 * Static helpers that show a modal OK message box with a localized caption and an error, warning
 * or information icon; ShowQuestion asks Yes/No with the warning caption and returns true only for
 * Yes.
 */
using System.Windows.Forms;
using Resources = TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin
{
	internal class AlertUtils
	{
		private AlertUtils() { }

		public static void ShowError(string text)
		{
			MessageBox.Show(text, Resources.IDS_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		public static void ShowWarning(string text)
		{
			MessageBox.Show(text, Resources.IDS_Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public static void ShowInfo(string text)
		{
			MessageBox.Show(text, Resources.IDS_Info, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static bool ShowQuestion(string text)
		{
			return MessageBox.Show(text, Resources.IDS_Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
		}
	}
}
