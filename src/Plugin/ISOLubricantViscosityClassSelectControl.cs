/*
 * A drop-down of ISO lubricant viscosity classes that shows each value by its enum name, starts at
 * VG32 and pads its label at the bottom.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	internal class ISOLubricantViscosityClassSelectControl : EnumSelectControl<ISOLubricantViscosityClass>
	{

		#region .ctor

		public ISOLubricantViscosityClassSelectControl()
			: base(val => val.ToString())
		{
			this.Label = Resources.IDS_ISOLubricantViscosity;
			SelectedEnum = ISOLubricantViscosityClass.VG32;
			LabelPadding = LabelPadding.Bottom;
		}

		#endregion
	}
}
