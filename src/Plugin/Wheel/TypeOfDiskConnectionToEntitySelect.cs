/*
 * Selector for how a disk connects to a hub or a rim. The WheelPart given to the constructor picks
 * the label: Hub gives the hub label, and any other part gives the rim label.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class TypeOfDiskConnectionToEntitySelect : EnumSelectControl<TypeOfDiskConnectionToEntity>
	{
		/// <summary>
		/// This can be set later, but the label is chosen only in the constructor and does not
		/// follow a change.
		/// </summary>
		public WheelPart WheelPart { get; set; }
		public TypeOfDiskConnectionToEntitySelect(WheelPart wheelPart) : base(WheelEnumNames.GetDescription)
		{
			WheelPart = wheelPart;
			if (wheelPart == WheelPart.Hub)
				Label = Resources.IDS_Wheel_TypeOfDiskConnectionToHub;
			else
				Label = Resources.IDS_Wheel_TypeOfDiskConnectionToRim;
		}
	}
}
