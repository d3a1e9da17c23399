/*
 * String selector that records which wheel part it serves. The part is fixed at construction, and
 * a label can optionally be given.
 */
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.KeyJoints;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Wheel
{
	internal class WheelPartEnumerableSelectControl : StringEnumerableSelectControl
	{
		public WheelPart WheelPart { get; }

		// ReSharper disable once UnusedMember.Local
		private WheelPartEnumerableSelectControl() : base()
		{
		}

		/// <summary>
		/// This constructor leaves the label unset.
		/// </summary>
		public WheelPartEnumerableSelectControl(WheelPart wheelPart) : base()
		{
			WheelPart = wheelPart;
		}

		public WheelPartEnumerableSelectControl(WheelPart wheelPart, string label) : base()
		{
			Label = label;
			WheelPart = wheelPart;
		}
	}
}
