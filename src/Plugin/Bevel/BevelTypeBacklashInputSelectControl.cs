using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Units;

using TFlex.Gears.Plugin.Bevel.Geometry;
using TFlex.Gears.Plugin.Bevel.Geometry.Settings;
using TFlex.Model.Units;
using TFlex.Gears.Layout2D.Forms;
using TFlex.Dialogs.Units;

namespace TFlex.Gears.Plugin.Bevel
{      
	/// <summary>
	/// Lists every backlash input type using its description text.
	/// </summary>
	internal class BevelTypeBacklashInputSelectControl : EnumSelectControl<BevelTypeBacklashInput>
	{
		public BevelTypeBacklashInputSelectControl() : base(it => it.GetDescription())
		{
		}
	}
}
