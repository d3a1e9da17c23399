/*
 * Extension methods that map spring enum values to localized resource strings for display. Each
 * method covers its enum's listed values with one switch. Any other value throws
 * ArgumentOutOfRangeException naming the argument and carrying the unexpected value.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Spring
{
	internal static class SpringNames
	{
		/// <summary>
		/// Maps each length mode to the label of its load length, custom length or loose length.
		/// </summary>
		public static string GetDescription(this MaintanceLengthMode value)
		{
			switch (value)
			{
				case MaintanceLengthMode.MinLoad:
					return Resources.IDS_CompressionSpring_Geometry_MinLoadLength;
				case MaintanceLengthMode.MaxLoad:
					return Resources.IDS_CompressionSpring_Geometry_MaxLoadLength;
				case MaintanceLengthMode.WorkingLoad:
					return Resources.IDS_CompressionSpring_Geometry_WorkingLoadLength;
				case MaintanceLengthMode.CustomLength:
					return Resources.IDS_CompressionSpring_Geometry_CustomLength;
				case MaintanceLengthMode.LooseLength:
					return Resources.IDS_CompressionSpring_Geometry_LooseSpringLength;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Only the Left and Right directions have labels.
		/// </summary>
		public static string GetDescription(this CompressionSpringThreadDirecton value)
		{
			switch (value)
			{
				case CompressionSpringThreadDirecton.Left:
					return Resources.IDS_CompressionSpring_Geometry_ThreadLeftDirection;
				case CompressionSpringThreadDirecton.Right:
					return Resources.IDS_CompressionSpring_Geometry_ThreadRightDirection;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Picks the label for whichever diameter, outer, mean or inner, is given as input.
		/// </summary>
		public static string GetDescription(this SpringDiameterInput value)
		{
			switch (value)
			{
				case SpringDiameterInput.Outer:
					return Resources.IDS_CompressionSpring_Geometry_OuterDiameter;
				case SpringDiameterInput.Mean:
					return Resources.IDS_CompressionSpring_Geometry_MeanDiameter;
				case SpringDiameterInput.Inner:
					return Resources.IDS_CompressionSpring_Geometry_InnerDiameter;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}

		/// <summary>
		/// Maps each input mode to the label naming the pair of values it is entered by.
		/// </summary>
		public static string GetDescription(this GeometryInputMode value)
		{
			switch (value)
			{
				case GeometryInputMode.PitchNumber:
					return Resources.IDS_CompressionSpring_Geometry_PitchAndDiam;
				case GeometryInputMode.LengthPitch:
					return Resources.IDS_CompressionSpring_Geometry_PitchAndLength;
				case GeometryInputMode.LengthTurns:
					return Resources.IDS_CompressionSpring_Geometry_TurnsAndLength;
				default:
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
