/*
 * Builds the accuracy-analysis section of the dialog: a precision-standard selector plus one
 * nested control set for each supported standard (three GOST, one DIN, one ISO). All nested sets
 * share the same controls data, tolerance-range selector and edit mode. LoadData and
 * LoadDataFromControls run the base class first, then move the chosen standard between DialogData
 * and the selector. UpdateAvailability shows only the set for the selected standard.
 * LoadFromIntermediate limits which standards can be picked, based on the pairing type and contour
 * standard.
 */
using System;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin
{
	internal class AccuracyAnalysisControls : BaseControls
	{
		/// <summary>
		/// Shared with every nested set; UpdateAvailability reads it to decide whether the standard
		/// selector may be changed.
		/// </summary>
		private readonly ToleranceRangeTypeSelectControl _toleranceRangeType;

		public PrecisionStandardControl StandardControl { get; }
		public Gost1643AccuracyAnalysisControls GostControls { get; }
		public Gost9178AccuracyAnalysisControls GostControls9178 { get; }
		public Gost10242AccuracyAnalysisControls GostControls10242 { get; }
		public DinAccuracyAnalysisControls DinControls { get; }
		public IsoAccuracyAnalysisControls IsoControls { get; }

		public AccuracyAnalysisControls(IControlsData controlsData, ToleranceRangeTypeSelectControl toleranceRangeType, IGearEditMode editMode)
			: base(controlsData)
		{
			_toleranceRangeType = toleranceRangeType;
			// The selector is registered through AddSelect and each per-standard set through
			// AddBase, so base-class loading, saving and availability calls reach them.
			StandardControl = AddSelect(new PrecisionStandardControl(), false);
			GostControls = AddBase(new Gost1643AccuracyAnalysisControls(controlsData, _toleranceRangeType, editMode));
			GostControls9178 = AddBase(new Gost9178AccuracyAnalysisControls(controlsData, _toleranceRangeType, editMode));
			GostControls10242 = AddBase(new Gost10242AccuracyAnalysisControls(controlsData, _toleranceRangeType, editMode));
			DinControls = AddBase(new DinAccuracyAnalysisControls(controlsData, _toleranceRangeType, editMode));
			IsoControls = AddBase(new IsoAccuracyAnalysisControls(controlsData, _toleranceRangeType, editMode));
		}

		internal override void LoadData(DialogData data)
		{
			base.LoadData(data);
			// The stored standard is assigned with the selector's events suppressed, so loading
			// does not go through its selection-change handling.
			using (StandardControl.SuppressEvents())
			{
				StandardControl.SelectedEnum = data.AccuracyAnalysisParameters.Standard;
			}
		}

		internal override void LoadDataFromControls(DialogData data)
		{
			base.LoadDataFromControls(data);
			data.AccuracyAnalysisParameters.Standard = StandardControl.SelectedEnum;
		}

		internal override void UpdateAvailability()
		{
			base.UpdateAvailability();
			PrecisionAnalysisStandard selectedEnum = StandardControl.SelectedEnum;
			// Each nested set's parent container is visible only when its own standard is
			// selected, so at most one set shows; a value outside these five hides them all.
			GostControls.Parent.IsVisible = selectedEnum == PrecisionAnalysisStandard.Gost1643_81;
			GostControls9178.Parent.IsVisible = selectedEnum == PrecisionAnalysisStandard.Gost9178_81;
			GostControls10242.Parent.IsVisible = selectedEnum == PrecisionAnalysisStandard.Gost10242;
			DinControls.Parent.IsVisible = selectedEnum == PrecisionAnalysisStandard.Din3962;
			IsoControls.Parent.IsVisible = selectedEnum == PrecisionAnalysisStandard.Iso1328_1;
			// The standard can be changed only while the tolerance range is Nominal; any other
			// range freezes the current choice.
			StandardControl.IsEnabled = _toleranceRangeType.SelectedEnum == ToleranceRangeType.Nominal;
		}

		internal override void LoadFromIntermediate(GearData gearData, DialogData data)
		{
			base.LoadFromIntermediate(gearData, data);
			// For any pairing type except Rack, GOST 10242 is disabled and the contour standard
			// decides between GOST 1643-81 and GOST 9178-81.
			if (data.Type != GeneralUtils.Type.Rack)
			{
				StandardControl.SetEnumItemEnabled(PrecisionAnalysisStandard.Gost10242, enabled: false);
				if (data.ContourStandard == ContourStandard.Gost9587)
				{
					// The selection is moved before the item is disabled. For example, contour
					// GOST 9587 with 1643-81 selected switches to 9178-81, so the selection never
					// rests on the item disabled next.
					if (StandardControl.SelectedEnum == PrecisionAnalysisStandard.Gost1643_81)
					{
						StandardControl.SelectedEnum = PrecisionAnalysisStandard.Gost9178_81;
					}
					StandardControl.SetEnumItemEnabled(PrecisionAnalysisStandard.Gost1643_81, enabled: false);
					StandardControl.SetEnumItemEnabled(PrecisionAnalysisStandard.Gost9178_81, enabled: true);

				}
				else if (data.ContourStandard == ContourStandard.Gost13755)
				{
					if (StandardControl.SelectedEnum == PrecisionAnalysisStandard.Gost9178_81)
					{
						StandardControl.SelectedEnum = PrecisionAnalysisStandard.Gost1643_81;
					}
					StandardControl.SetEnumItemEnabled(PrecisionAnalysisStandard.Gost1643_81, enabled: true);
					StandardControl.SetEnumItemEnabled(PrecisionAnalysisStandard.Gost9178_81, enabled: false);
				}
				else
				{
					StandardControl.SetEnumItemEnabled(PrecisionAnalysisStandard.Gost1643_81, enabled: true);
					StandardControl.SetEnumItemEnabled(PrecisionAnalysisStandard.Gost9178_81, enabled: true);
				}
			}
			else
			{
				// A rack allows only GOST 10242 among the GOST standards, so either other GOST
				// choice is replaced by it; DIN and ISO are left as they are.
				if (StandardControl.SelectedEnum == PrecisionAnalysisStandard.Gost9178_81 || StandardControl.SelectedEnum == PrecisionAnalysisStandard.Gost1643_81)
				{
					StandardControl.SelectedEnum = PrecisionAnalysisStandard.Gost10242;
				}
				StandardControl.SetEnumItemEnabled(PrecisionAnalysisStandard.Gost1643_81, enabled: false);
				StandardControl.SetEnumItemEnabled(PrecisionAnalysisStandard.Gost9178_81, enabled: false);
				StandardControl.SetEnumItemEnabled(PrecisionAnalysisStandard.Gost10242, enabled: true);
			}
		}
	}
}
