/*
 * Builds a group control holding one button; refreshing from a dialog handler leaves both
 * unchanged.
 */
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Shaft
{
	internal class AnimationDialog : BaseProxyDialog
	{
		internal GroupControl Parent { get; private set; }
		internal ButtonControl Button { get; private set; }

		public AnimationDialog()
		{
			Parent = new GroupControl();
			Button = new ButtonControl();

			// The button is shown only where Parent is placed.
			Parent.Add(Button);
		}

		internal override void UpdateData(BaseDialogHandler handler)
		{
		}
	}
}
