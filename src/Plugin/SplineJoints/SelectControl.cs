/*
 * Supplies the radio-button select controls used by the spline joint dialogs, plus a set of shared
 * command icons. EnumSelectControl<T> adds radio-button mode and side padding to the base enum
 * select. Each small subclass binds one enum type to SplineJointsNames.GetDescription, so its
 * buttons show readable captions. SplineCommandIcons loads its SVG icons once, when the class is
 * first touched, and keeps them in static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;

namespace TFlex.Gears.Plugin.SplineJoints
{
	/// <summary>
	/// Performs selection of radio button values: the common enum select control shown as radio
	/// buttons.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	class EnumSelectControl<T> : Plugin.EnumSelectControl<T> where T : Enum
	{
		/// <summary>
		/// An empty control, for subclasses that add their own (icon) items.
		/// </summary>
		public EnumSelectControl()
		{
		}

		/// <summary>
		/// Only this constructor, and the one that chains to it, switches to radio buttons and sets
		/// 5-unit left and right padding; the parameterless constructor keeps the base defaults.
		/// </summary>
		public EnumSelectControl(Func<T, string> getDescription, IEnumerable<T> items) : base(getDescription, items)
		{
			Mode = SelectControlMode.RadioButtons;
			Padding = new Padding(5, 0, 5, 0);
		}

		/// <summary>
		/// Offers every value declared in T, in the order Enum.GetValues returns them (by
		/// underlying value), so adding a member to the enum adds a button.
		/// </summary>
		public EnumSelectControl(Func<T, string> getDescription) : this(getDescription, Enum.GetValues(typeof(T)).Cast<T>())
		{
		}
	}

	/// <summary>
	/// Each class below fixes one enum type and its captions, so a dialog can create a ready select
	/// with new and no arguments.
	/// </summary>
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

		/// <summary>
		/// Static initializers run top to bottom, so these sizes must stay above the icon fields;
		/// moved below them, Size24 would still be (0,0) when the icons load.
		/// </summary>
		internal static Size Size16 = new Size(IconSize16, IconSize16);
		internal static Size Size24 = new Size(IconSize24, IconSize24);

		#region CommandIcons

		/// <summary>
		/// Each icon is built once, at class initialization, from an SVG rendered at 24×24 through
		/// Utils.GetSvgIcon.
		/// </summary>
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
