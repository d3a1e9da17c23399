/*
 * Provides four numeric inputs for the type 2 standardized factors (mean wheel addendum, depth,
 * clearance and thickness), added straight into a group supplied by the caller rather than into a
 * group of their own. SetVisible shows or hides them together. Load and Save map them one-to-one
 * onto the matching StandardizedInputType2 fields. Every applied change raises the input-changed
 * notification with a null argument.
 */
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class DataType2Controls
	{
		private readonly IControlsData _controlsData;

		public NumericInputControl MeanAddendumFactorOfWheelControl { get; }
		public NumericInputControl DepthFactorControl { get; }
		public NumericInputControl ClearanceFactorControl { get; }
		public NumericInputControl ThicknessFactorControl { get; }

		/// <summary>
		/// The caller owns the parent group, so these controls share its layout with whatever other
		/// controls it holds.
		/// </summary>
		public DataType2Controls(GroupControl parent, IControlsData data)
		{
			_controlsData = data;

			MeanAddendumFactorOfWheelControl = parent.Add(new NumericInputControl()
			{
				Label = Resources.IDS_BevelStandardized_MeanAddendumFactorOfWheel,
				AllowVariable = true
			});

			DepthFactorControl = parent.Add(new NumericInputControl()
			{
				Label = Resources.IDS_BevelStandardized_DepthFactor,
				AllowVariable = true
			});

			ClearanceFactorControl = parent.Add(new NumericInputControl()
			{
				Label = Resources.IDS_BevelStandardized_ClearanceFactor,
				AllowVariable = true
			});

			ThicknessFactorControl = parent.Add(new NumericInputControl()
			{
				Label = Resources.IDS_BevelStandardized_ThicknessFactor,
				AllowVariable = true
			});

			MeanAddendumFactorOfWheelControl.ChangesApplied += OnChangesApplied;
			DepthFactorControl.ChangesApplied += OnChangesApplied;
			ClearanceFactorControl.ChangesApplied += OnChangesApplied;
			ThicknessFactorControl.ChangesApplied += OnChangesApplied;
		}

		private void OnChangesApplied(object sender, BaseEventArgs e)
		{
			// The null argument is passed explicitly here, while the other groups call
			// TriggerInputChanged with no argument.
			_controlsData.TriggerInputChanged(null);
		}

		/// <summary>
		/// This only toggles visibility and leaves stored values untouched, so hidden factors are
		/// still loaded and saved.
		/// </summary>
		public void SetVisible(bool visible)
		{
			MeanAddendumFactorOfWheelControl.IsVisible = visible;
			DepthFactorControl.IsVisible = visible;
			ClearanceFactorControl.IsVisible = visible;
			ThicknessFactorControl.IsVisible = visible;
		}

		public void Load(StandardizedInputType2 input)
		{
			MeanAddendumFactorOfWheelControl.Load(input.MeanAddendumFactorOfWheel);
			DepthFactorControl.Load(input.DepthFactor);
			ClearanceFactorControl.Load(input.ClearanceFactor);
			ThicknessFactorControl.Load(input.ThicknessFactor);
		}

		public void Save(StandardizedInputType2 input)
		{
			MeanAddendumFactorOfWheelControl.Save(input.MeanAddendumFactorOfWheel);
			DepthFactorControl.Save(input.DepthFactor);
			ClearanceFactorControl.Save(input.ClearanceFactor);
			ThicknessFactorControl.Save(input.ThicknessFactor);
		}
	}
}
