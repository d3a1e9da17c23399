/*
 * Supplies the spring dialog's enum pickers, each passing SpringNames.GetDescription to its base
 * control for display text, plus a base class with an overridable UpdateData hook.
 */
using System.Windows.Controls;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Spring
{
	class SpringLoadsDialogBase
	{
		public SpringLoadsDialogBase()
		{

		}

		/// <summary>
		/// Does nothing here; the handler is passed in for subclasses to read dialog data.
		/// </summary>
		public virtual void UpdateData(MachinerySpringDialogHandler handler)
		{

		}
	}

	class GeometryInputModeSelect : EnumSelectControl<GeometryInputMode>
	{
		public GeometryInputModeSelect() : base(SpringNames.GetDescription)
		{
		}
	}
	class SpringDiameterInputSelect : EnumSelectControl<SpringDiameterInput>
	{
		public SpringDiameterInputSelect() : base(SpringNames.GetDescription)
		{
		}
	}
	class CompressionSpringThreadDirectonSelect : EnumSelectControl<CompressionSpringThreadDirecton>
	{
		public CompressionSpringThreadDirectonSelect() : base(SpringNames.GetDescription)
		{
			// Of the pickers here, only the winding-direction one sets its label from resources.
			Label = Resources.IDS_CompressionSpring_Geometry_TurnsDirection;
		}
	}
	class MaintanceLengthModeSelect : EnumSelectControl<MaintanceLengthMode>
	{
		public MaintanceLengthModeSelect() : base(SpringNames.GetDescription)
		{
		}
	}
}
