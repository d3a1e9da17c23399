using System;
using System.Drawing;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.SplineJoints
{
	/// <summary>
	/// Performs selection of radio button values
	/// </summary>
	/// <typeparam name="T"></typeparam>
	class EnumSelectControl<T> : SelectControl where T : struct
	{
		private readonly Func<T, string> _getDescription;
		private readonly T[] _items;

		public EnumSelectControl(Func<T, string> getDescription, T[] items) : base()
		{
			Mode = SelectControlMode.RadioButtons;
			Padding = new Padding(5, 0, 5, 0);
			_getDescription = getDescription;
			_items = items;
			this.AddItems(items);
		}

		/// <summary>
		/// Lists every value of the enum in declaration order.
		/// </summary>
		public EnumSelectControl(Func<T, string> getDescription) : this(getDescription, (T[])Enum.GetValues(typeof(T)))
		{
		}

		/// <summary>
		/// When saving, returns the selected value, or default(T) if nothing is selected, and
		/// ignores data. When loading, selects data and returns it unchanged.
		/// </summary>
		public T UpdateData(T data, bool isSaved)
		{
			if (isSaved)
			{
				var item = ((T?)Value).GetValueOrDefault();
				return item;
			}
			else
			{
				Load(data);
				return data;
			}
		}
	}

	class ToleranceDisplaySelect : EnumSelectControl<ToleranceOutput>
	{
		public ToleranceDisplaySelect() : base(SplineJointsNames.GetDescription)
		{
		}
	}

	class ToothThicknessSelect : EnumSelectControl<Spline.ToothThick>
	{
		public ToothThicknessSelect() : base(SplineJointsNames.GetDescription)
		{
		}
	}

	class TolClassISO4156Select : EnumSelectControl<Spline.InvTolClassISO4156>
	{
		public TolClassISO4156Select() : base(SplineJointsNames.GetDescription)
		{
		}
	}

	class HubToleranceISO4156Select : EnumSelectControl<Spline.HubToleranceISO4156>
	{
		public HubToleranceISO4156Select() : base(SplineJointsNames.GetDescription)
		{
		}
	}

	class ShaftToleranceISO4156Select : EnumSelectControl<Spline.ShaftToleranceISO4156>
	{
		public ShaftToleranceISO4156Select() : base(SplineJointsNames.GetDescription)
		{
		}
	}

	class ToleranceShaftDIN5480Select : EnumSelectControl<Spline.ToleranceRangeShaftDin5480>
	{
		public ToleranceShaftDIN5480Select() : base(SplineJointsNames.GetDescription)
		{
		}
	}

	class ToleranceHubDIN5480Select : EnumSelectControl<Spline.ToleranceRangeHubDin5480>
	{
		public ToleranceHubDIN5480Select() : base(SplineJointsNames.GetDescription)
		{
		}
	}

	class ToleranceClassDIN5480Select : EnumSelectControl<Spline.ToleranceClassDin5480>
	{
		public ToleranceClassDIN5480Select() : base(SplineJointsNames.GetDescription)
		{
		}
	}


	class ShaftToleranceGOST6033Select : EnumSelectControl<Spline.ToleranceShaftGost6033>
	{
		public ShaftToleranceGOST6033Select() : base(SplineJointsNames.GetDescription)
		{
		}
	}

	class HubToleranceGOST6033Select : EnumSelectControl<Spline.ToleranceHubGost6033>
	{
		public HubToleranceGOST6033Select() : base(SplineJointsNames.GetDescription)
		{
		}
	}

	class ShaftToleranceGradeDIN5481Select : EnumSelectControl<Spline.ShaftToleranceGradeDIN5481>
	{
		public ShaftToleranceGradeDIN5481Select() : base(SplineJointsNames.GetDescription)
		{
		}
	}


	// Общие иконки команд
	static class SplineCommandIcons
	{
		const int IconSize16 = 16;
		const int IconSize24 = 24;

		internal static Size Size16 = new Size(IconSize16, IconSize16);
		internal static Size Size24 = new Size(IconSize24, IconSize24);

		#region CommandIcons

		internal static readonly TFlex.Dialogs.Icon NoneEdgeMod =
			TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("ExtrudeNoBlend.svg", Size24));

		internal static readonly TFlex.Dialogs.Icon ChamferByOffsetsIcon =
			TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("CreateChamferOffsetsEdgeBlending.svg", Size24));

		internal static readonly TFlex.Dialogs.Icon ChamferLengthAngleEdgeIcon =
			TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("CreateChamferLengthAngleEdgeBlending.svg", Size24));

		internal static readonly TFlex.Dialogs.Icon CreateRoundingIcon =
			TFlex.Dialogs.Icon.CreateByImagePath(Utils.GetSvgIcon("CreateRoundingEdgeBlending.svg", Size24));
		#endregion
	}
}
