/*
 * Builds the mean spiral angle row of the bevel gearing dialog: a numeric angle input, a list of
 * GOST standard angles and a tilt selector share one grid. The grid's lock checkbox chooses
 * between typing an angle (unchecked) and picking a standard one (checked). Load reads
 * MainGearingInput, sets the lock state and shows one of the two angle controls, and Save writes
 * back from the control the lock state names. Toggling the lock copies the current angle to the
 * other control, and edits report through IControlsData.TriggerInputChanged.
 */
using System.Globalization;
using System.Linq;
using TFlex.Dialogs;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class MiddleSpiralAngleControl
	{
		/// <summary>
		/// Kept so the lock handler, which is a method rather than a lambda, can raise input-change
		/// notifications.
		/// </summary>
		private readonly IControlsData _controlsData;

		public GridControl Parent { get; }
		public NumericInputControl AngleControl { get; private set; }
		public BevelGostSpiralAngleSelectControl BevelGostSpiralAngleSelectControl { get; }
		public AngleTiltSelectControl TiltSelectControl { get; private set; }
		public MiddleSpiralAngleControl(IControlsData controlsData)
		{
			_controlsData = controlsData;
			Parent = new GridControl("SpiralAngleGrid", 1, 3)
			{
				Label = Properties.Resources.IDS_BevelGearing_Main_MiddleSpiralAngle,
				LabelPosition = LabelPosition.Top
			};
			AngleControl = new NumericInputControl
			{
				AllowVariable = true,
				Unit = StandardUnits.Angle.Degree,
				Range = new Range(0, 90)
			};
			BevelGostSpiralAngleSelectControl = new BevelGostSpiralAngleSelectControl();

			Parent.SetControl(0, 0, AngleControl);
			Parent.SetControl(0, 1, BevelGostSpiralAngleSelectControl);

			TiltSelectControl = new AngleTiltSelectControl(controlsData);

			Parent.SetControl(0, 2, TiltSelectControl);

			// The numeric input spans columns 0 and 1; with the width ratios set in Load, only one
			// of the two angle controls takes that space at a time.
			Parent.SetColumnSpan(0, 0, 2);
			Parent.SetAutoWidth(2);

			AngleControl.ChangesApplied += (sender, args) => controlsData.TriggerInputChanged(null);
			BevelGostSpiralAngleSelectControl.SelectedItemChanged += (sender, args) => controlsData.TriggerInputChanged(null);
			Parent.LockedChanged += OnParentLockedChanged;
		}
		private void OnParentLockedChanged(object sender, LockedChangedEventArgs e)
		{
			EventSuppressor suppressor;
			// Switching to standard angles selects the list item whose text equals the current
			// value in invariant form (35.0 gives "35"), or the first item if none matches. List
			// events are suppressed, so the selection raises no separate input change.
			if (e.Arg == CheckState.Checked)				
			{
				suppressor = BevelGostSpiralAngleSelectControl.SuppressEvents();
				try
				{					
					string angle = AngleControl.Value.ToString(CultureInfo.InvariantCulture);
					if (!BevelGostSpiralAngleSelectControl.TrySetSelectedEnum(angle))
						BevelGostSpiralAngleSelectControl.Items.FirstOrDefault()?.Select();
				}
				finally
				{
					suppressor.Dispose();
				}				
			}
			else if (e.Arg == CheckState.Unchecked)
			{
				// Switching to a user angle gives the numeric input the parsed value of the
				// selected item, with its own events suppressed; an empty or unparsable selection
				// leaves the value as it was.
				suppressor = AngleControl.SuppressEvents();
				try
				{
					var select = BevelGostSpiralAngleSelectControl.SelectedItem;
					if (select != null)
					{
						if (double.TryParse(select.Text, NumberStyles.Any,
							CultureInfo.InvariantCulture, out double angle))
							AngleControl.Value = angle;
					}
				}
				finally
				{
					suppressor.Dispose();
				}
			}
			// One notification covers the whole switch, since both branches silenced the control
			// they changed.
			_controlsData.TriggerInputChanged(null);
			AngleControl.CheckUpDownButtons();
		}
		internal void Load(GearingInput gearingInput)
		{
			MainGearingInput mainGearingInput = gearingInput.MainGearingInput;
			AngleControl.Load(mainGearingInput.SpiralAngle);
			// LockMode, and later LockState, are set with grid events suppressed so that loading
			// does not run OnParentLockedChanged.
			var suppressor = Parent.SuppressEvents();
			try
			{
				Parent.LockMode = gearingInput.CanSpiralAngleBeSelectable
					? ToolVisibility.Visible
					: ToolVisibility.Hidden;
			}
			finally
			{
				suppressor.Dispose();
			}

			if (gearingInput.CanSpiralAngleBeSelectable)
			{
				bool userSpiral = mainGearingInput.UserSpiralAngle;
				// A stored standard angle that matches no list item is shown as a user angle
				// instead.
				if (!userSpiral)
				{
					string angle = AngleControl.Value.ToString(CultureInfo.InvariantCulture);
					if (!BevelGostSpiralAngleSelectControl.TrySetSelectedEnum(angle))
						userSpiral = true;					
				}

				suppressor = Parent.SuppressEvents();
				try
				{
					Parent.LockState = userSpiral ? CheckState.Unchecked : CheckState.Checked;
				}
				finally
				{
					suppressor.Dispose();
				}

				AngleControl.IsVisible = userSpiral;
				BevelGostSpiralAngleSelectControl.IsVisible = !userSpiral;
				// The visible control gets the whole width ratio and the hidden one gets zero.
				Parent.WidthRatios[0] = userSpiral ? 1 : 0;
				Parent.WidthRatios[1] = userSpiral ? 0 : 1;
			}
			else
			{
				AngleControl.IsVisible = true;
				BevelGostSpiralAngleSelectControl.IsVisible = false;
				Parent.WidthRatios[0] = 1;
				Parent.WidthRatios[1] = 0;
			}

			// ISO 23509 hypoid Method1 uses the pinion-specific label.
			if (gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509 &&
				gearingInput.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid &&
				gearingInput.GeometryCalcInput.BevelISO23509Method == BevelISO23509Method.Method1)
				Parent.Label = Properties.Resources.IDS_BevelGearing_Main_MiddleSpiralAnglePinion;
			else
				Parent.Label = Properties.Resources.IDS_BevelGearing_Main_MiddleSpiralAngle;
			
			TiltSelectControl.Load(mainGearingInput.AngleType);

		}
		internal void Save(GearingInput gearingInput)
		{
			MainGearingInput mainGearingInput = gearingInput.MainGearingInput;
			if (gearingInput.CanSpiralAngleBeSelectable)
			{
				mainGearingInput.UserSpiralAngle = Parent.LockState == CheckState.Unchecked;
				// If nothing is selected or the text does not parse, SpiralAngle keeps its
				// previous value.
				if (!mainGearingInput.UserSpiralAngle)
				{
					if (BevelGostSpiralAngleSelectControl.TryGetSelectedAngle(out double angle))
						mainGearingInput.SpiralAngle.Set(angle);
				}
				else
				{
					AngleControl.Save(mainGearingInput.SpiralAngle);
				}
			}
			else
			{
				AngleControl.Save(mainGearingInput.SpiralAngle);
			}
			mainGearingInput.AngleType = TiltSelectControl.SelectedEnum;
		}

	}
	internal class BevelGostSpiralAngleSelectControl : EnumerableSelectControl
	{
		public BevelGostSpiralAngleSelectControl()
			: base(StandardValuesLoader.Instance.BevelSpiralAngleGost19326)
		{

		}
		public bool TryGetSelectedAngle(out double value)
		{
			// SelectedIndex -1 means no selection; then value is 0 and the result is false.
			if (SelectedIndex != -1 &&
				double.TryParse(SelectedItem.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out double angle))
			{
				value = angle;
				return true;
			}

			value = 0;
			return false;
		}
	}
}
