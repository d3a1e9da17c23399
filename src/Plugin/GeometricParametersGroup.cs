/*
 * Groups the geometric-parameter controls of a gear-pair dialog: 3D build type, contour and module
 * standards, module values, calculation standard, pairing type, model, tolerance settings, offsets
 * and a 2D-model toggle. LoadData copies DialogData into the controls with their events
 * suppressed, and SaveFromControls copies the selections back. LoadData and
 * LockControlsForEditMode disable pairing-type and build-type items when the pinion or gear is
 * bound to a parent object. UpdateAvalability adjusts visibility and enablement from the current
 * selections. LoadFromIntermediate limits module values to the range of the chosen GOST contour.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TFlex.Dialogs;
using static TFlex.Gears.Plugin.BuildType3DSelectControl;

namespace TFlex.Gears.Plugin
{
	internal class GeometricParametersGroup : GroupControl
	{
		private readonly StandardValuesLoader standardValuesLoader;
		private readonly IControlsData controlsData;
		public ToggleControl Add2DModelsControl { get; private set; }
		public ContourStandardSelectControl SourceContourComboBox { get; private set; }
		public BuildType3DSelectControl BuildType3DSelectControl { get; private set; }
		public ModuleStandardSelectControl ModuleComboBox { get; private set; }
		public ModuleGroup ModuleGroup { get; private set; }
		public GeometricCalcStandardSelectControl GeometricCalcStandardSelectControl { get; private set; }

		public PairingTypeSelectControl PairingTypeRadioBtns { get; private set; }
		public ModelSelectControl ModelRadioBtns { get; private set; }
		public ToleranceRangeTypeSelectControl ToleranceRangeType { get; private set; }
		public ToleranceCalcTypeSelectControl ToleranceCalcType { get; private set; }
		public MiddleCalculationVariantControl MiddleCalculationVariantControl { get; private set; }
		public CalcOffsetsGroup CalcOffsetsGroup { get; private set; }
		public IObjectBinder ModelTypesAvailable { get; set; }

		/// <summary>
		/// Fixed at construction. Only BuildMode.Both lets the pinion and gear build items be
		/// enabled or disabled according to the bindings.
		/// </summary>
		private BuildType3DSelectControl.BuildMode _buildMode = BuildMode.Both;

		public GeometricParametersGroup(StandardValuesLoader standardValuesLoader, IControlsData controlsData, BuildType3DSelectControl.BuildMode build3DMode)
		{
			_buildMode = build3DMode;
			this.standardValuesLoader = standardValuesLoader;
			this.controlsData = controlsData;
			this.BuildType3DSelectControl = new BuildType3DSelectControl(build3DMode);
			this.Add(this.BuildType3DSelectControl);
			// A build-type change only reports an input change; unlike the tolerance selectors, it
			// does not also call UpdateAvailability.
			this.BuildType3DSelectControl.SelectedItemChanged += OnSelectedItemChanged;

			SourceContourComboBox = new ContourStandardSelectControl(controlsData);
			this.Add(SourceContourComboBox);
			ModuleComboBox = new ModuleStandardSelectControl(controlsData);

			this.Add(ModuleComboBox);
			// ModuleGroup is given the module-standard combo box, so the module values it offers
			// depend on that selection.
			ModuleGroup = new ModuleGroup(controlsData, ModuleComboBox);
			this.Add(ModuleGroup);
			GeometricCalcStandardSelectControl = new GeometricCalcStandardSelectControl(controlsData);
			this.Add(GeometricCalcStandardSelectControl);

			PairingTypeRadioBtns = new PairingTypeSelectControl(controlsData);
			this.Add(PairingTypeRadioBtns);

			ModelRadioBtns = new ModelSelectControl(controlsData);
			this.Add(ModelRadioBtns);

			ToleranceRangeType = this.Add(new ToleranceRangeTypeSelectControl(controlsData));
			ToleranceCalcType = this.Add(new ToleranceCalcTypeSelectControl(controlsData));

			MiddleCalculationVariantControl = this.Add(new MiddleCalculationVariantControl(controlsData));
			CalcOffsetsGroup = new CalcOffsetsGroup(controlsData);
			this.Add(CalcOffsetsGroup);

			Add2DModelsControl = new ToggleControl
			{
				Text = Properties.Resources.IDS_Create2DModelDlg
			};
			this.Add(Add2DModelsControl);
		}

		private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
		{
			controlsData.TriggerInputChanged(null);
		}

		public void LockControlsForEditMode(GearPair gearPair)
		{
			using (PairingTypeRadioBtns.SuppressEvents())
			using (BuildType3DSelectControl.SuppressEvents())
			{
				CylindricalBuildVersion build_version = gearPair.Parameters.BuildVersion;
				PairingTypeRadioBtns.IsEnabled = build_version != 0;
				// A BuildVersion of zero, the enum's default value, disables the 3D build-type
				// selector.
				BuildType3DSelectControl.IsEnabled = build_version != 0;
			}
			// A toggle that is already checked is locked so the 2D model cannot be switched off in
			// edit mode; an unchecked toggle keeps its current state.
			if (Add2DModelsControl.IsChecked.GetValueOrDefault())
			{
				using (Add2DModelsControl.SuppressEvents())
				{
					Add2DModelsControl.IsEnabled = false;
				}
			}
			// Items 1 and 2 are re-enabled first, so a restriction left by an earlier call does
			// not persist. Then a bound pinion disables item 2 and a bound gear disables item 1.
			if (_buildMode==BuildMode.Both)
			{
				using (BuildType3DSelectControl.SuppressEvents())
				{
					//Do not allow build pinion or gear to locked gear
					BuildType3DSelectControl.Items[1].IsEnabled = true;
					BuildType3DSelectControl.Items[2].IsEnabled = true;
					if (gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0)
						BuildType3DSelectControl.Items[2].IsEnabled = false;
					if (gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0)
						BuildType3DSelectControl.Items[1].IsEnabled = false;
				}	
			}
			using (PairingTypeRadioBtns.SuppressEvents())
			{
				// A bound gear fixes the pairing type, unless it is bound to a wheel, where a
				// switch between items 0 and 1 is still allowed but item 2 is not.
				if (gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0)
				{
					PairingTypeRadioBtns.IsEnabled = false;
					if (gearPair.Parameters.OnPluginBindingParam.GearParent.ParentObjectType == (int)TFProxyObjectsId.Wheel)
					{
						PairingTypeRadioBtns.IsEnabled = true;
						PairingTypeRadioBtns.Items[0].IsEnabled = true;
						PairingTypeRadioBtns.Items[1].IsEnabled = true;
						PairingTypeRadioBtns.Items[2].IsEnabled = false;
					}
				}
				else
					PairingTypeRadioBtns.IsEnabled = true;

				// This runs after the binding rules and overrides them per item. A rack keeps only
				// item 2, and any other type loses item 2. So a non-rack gear bound to a wheel can
				// still switch only between items 0 and 1.
				if (gearPair.Parameters.Type == GeneralUtils.Type.Rack)
				{
					PairingTypeRadioBtns.Items[0].IsEnabled = false;
					PairingTypeRadioBtns.Items[1].IsEnabled = false;
				}
				else
					PairingTypeRadioBtns.Items[2].IsEnabled = false;
			}
		}

		/// <summary>
		/// Mirrors SaveFromControls. Most selectors are set with their events suppressed, so
		/// loading does not act as a user change.
		/// </summary>
		internal void LoadData(GearPair gearPair)
		{
			DialogData parameters = gearPair.Parameters;
			using (Add2DModelsControl.SuppressEvents())
			{
				Add2DModelsControl.IsChecked = parameters.Has2DModel;
			}
			using (BuildType3DSelectControl.SuppressEvents())
			{
				BuildType3DSelectControl.SelectedEnum = parameters.BuildType3D;
			}
			using (SourceContourComboBox.SuppressEvents())
			{
				SourceContourComboBox.SelectedEnum = parameters.ContourStandard;
			}
			using (ModuleComboBox.SuppressEvents())
			{
				ModuleComboBox.SelectedEnum = parameters.ModuleStandard;
			}
			using (GeometricCalcStandardSelectControl.SuppressEvents())
			{
				GeometricCalcStandardSelectControl.SelectedEnum = parameters.GeometricCalculationStandard;
			}
			// ModuleGroup loads the module values and the custom-module flag itself.
			ModuleGroup.LoadData(parameters.Module, parameters.CustomModuleSelected);
			using (PairingTypeRadioBtns.SuppressEvents())
			{
				PairingTypeRadioBtns.SelectedEnum = parameters.Type;
			}
			using (ModelRadioBtns.SuppressEvents())
			{
				ModelRadioBtns.SelectedEnum = parameters.Model;
			}
			using (ToleranceRangeType.SuppressEvents())
			{
				ToleranceRangeType.SelectedEnum = parameters.ToleranceRangeType;
			}
			using (ToleranceCalcType.SuppressEvents())
			{
				ToleranceCalcType.SelectedEnum = parameters.ToleranceCalcType;
			}
			using (MiddleCalculationVariantControl.SuppressEvents())
			{
				MiddleCalculationVariantControl.SelectedEnum = parameters.MiddleCalculationVariant;
			}
			using (CalcOffsetsGroup.SelectControl.SuppressEvents())
			{
				CalcOffsetsGroup.SelectControl.SelectedEnum = parameters.ShiftModel;
			}
			// Applies the same wheel-binding rule as LockControlsForEditMode, but with no else
			// branch and no rack rule. An unbound gear leaves the pairing type's enablement
			// unchanged.
			using (PairingTypeRadioBtns.SuppressEvents())
			{
				if (gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0)
				{
					PairingTypeRadioBtns.IsEnabled = false;
					if (gearPair.Parameters.OnPluginBindingParam.GearParent.ParentObjectType == (int)TFProxyObjectsId.Wheel)
					{
						PairingTypeRadioBtns.IsEnabled = true;
						PairingTypeRadioBtns.Items[0].IsEnabled = true;
						PairingTypeRadioBtns.Items[1].IsEnabled = true;
						PairingTypeRadioBtns.Items[2].IsEnabled = false;
					}
				}
			}
			if (_buildMode == BuildMode.Both)
			{
				using (BuildType3DSelectControl.SuppressEvents())
				{
					//Do not allow build pinion or gear to locked gear
					BuildType3DSelectControl.Items[1].IsEnabled = true;
					BuildType3DSelectControl.Items[2].IsEnabled = true;
					if (gearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0)
						BuildType3DSelectControl.Items[2].IsEnabled = false;
					if (gearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0)
						BuildType3DSelectControl.Items[1].IsEnabled = false;
				}
			}
		}

		internal void UpdateAvalability(PrecisionAnalysisStandard standard, BuildType3DSelectControl.BuildMode mod)
		{
			// A missing binder counts as single or no binding. Only several bindings force the
			// model to CenterDistance and disable the model selector.
			bool hasMultipleBindings = !(ModelTypesAvailable?.HasSingleOrNoBinding() ?? true);
			ModelRadioBtns.IsEnabled = !hasMultipleBindings;
			if (hasMultipleBindings)
			{
				ModelRadioBtns.SelectedEnum = Model.CenterDistance;
			}

			// The tolerance range refreshes its item availability before its value is read. The
			// calculation type shows for every range except Nominal, while the middle-calculation
			// variant shows only for PrecisionGost164381.
			ToleranceRangeType.UpdateAvailability();
			ToleranceCalcType.IsVisible = ToleranceRangeType.SelectedEnum != TFlex.Gears.Plugin.ToleranceRangeType.Nominal;
			MiddleCalculationVariantControl.IsVisible = ToleranceRangeType.SelectedEnum == TFlex.Gears.Plugin.ToleranceRangeType.PrecisionGost164381;
			MiddleCalculationVariantControl.UpdateAvailability(standard);

			// A rack pairing hides the 2D-model toggle; every other type shows it.
			using (Add2DModelsControl.SuppressEvents())
			{
				if (PairingTypeRadioBtns.SelectedEnum == GeneralUtils.Type.Rack)
				{
					Add2DModelsControl.IsVisible = false;

				}
				else
				{
					Add2DModelsControl.IsVisible = true;

				}
			}
			// The build-type items are reset for the given mode, using the rack rules when the
			// pairing type is Rack and the original rules otherwise.
			using (BuildType3DSelectControl.SuppressEvents())
			{
				if (PairingTypeRadioBtns.SelectedEnum == GeneralUtils.Type.Rack)
				{
					BuildType3DSelectControl.SetByRack(mod);
				}
				else
				{
					BuildType3DSelectControl.SetByOriginal(mod);
				}
			}
		}

		internal void SaveFromControls(GearPair gearPair)
		{
			DialogData parameters = gearPair.Parameters;
			parameters.Has2DModel = Add2DModelsControl.IsChecked.GetValueOrDefault();
			parameters.BuildType3D = BuildType3DSelectControl.SelectedEnum;
			parameters.ContourStandard = SourceContourComboBox.SelectedEnum;
			parameters.ModuleStandard = ModuleComboBox.SelectedEnum;
			parameters.GeometricCalculationStandard = GeometricCalcStandardSelectControl.SelectedEnum;
			parameters.CustomModuleSelected = ModuleGroup.CustomValueSelected;
			// ModuleGroup writes its values into the existing parameters.Module object instead of
			// returning them.
			ModuleGroup.LoadDataFromControls(parameters.Module);
			parameters.Type = PairingTypeRadioBtns.SelectedEnum;
			parameters.Model = ModelRadioBtns.SelectedEnum;
			parameters.ToleranceRangeType = ToleranceRangeType.SelectedEnum;
			parameters.ToleranceCalcType = ToleranceCalcType.SelectedEnum;
			parameters.MiddleCalculationVariant = MiddleCalculationVariantControl.SelectedEnum;
			parameters.ShiftModel = CalcOffsetsGroup.SelectControl.SelectedEnum;
		}

		public void LoadFromIntermediate(GearData gearData)
		{
			// Runs only while a standard, non-custom module is selected. Every item is re-enabled
			// first, so a limit from an earlier contour choice is cleared.
			if (!ModuleGroup.CustomValueSelected)
			{
				foreach (var item in ModuleGroup.SelectControl.Items)
				{
					item.IsEnabled = true;
				}

				if (SourceContourComboBox.SelectedEnum == ContourStandard.Gost13755 || SourceContourComboBox.SelectedEnum == ContourStandard.Gost9587)
				{
					bool hasSelected = true;
					bool hasSelectedNormal = true;
					// The estimated module marks which range still needs a selection. For example,
					// with GOST 13755 and an estimate of 0.8, hasSelectedNormal becomes false, so
					// the first listed item of 1 or more is selected. With an estimate of 1.5
					// under the same standard, nothing is reselected.
					if (gearData.EstimatedParameters.Module >= 1.0)
					{
						hasSelected = false;
					}
					else
					{
						hasSelectedNormal = false;
					}
					foreach (var item in ModuleGroup.SelectControl.Items)
					{
						// Items whose text does not parse as an invariant-culture number stay
						// enabled and are never selected. GOST 13755 disables values below 1, and
						// GOST 9587 disables values of 1 or more.
						if (double.TryParse(item.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out var result))
						{
							if (SourceContourComboBox.SelectedEnum == ContourStandard.Gost13755)
							{
								if (result < 1)
								{
									item.IsEnabled = false;
								}
								else if (!hasSelectedNormal)
								{
									item.Select();
									hasSelectedNormal = true;
								}
							}
							if (SourceContourComboBox.SelectedEnum == ContourStandard.Gost9587)
							{
								if (result >= 1)
								{
									item.IsEnabled = false;
								}
								else if (!hasSelected)
								{
									item.Select();
									hasSelected = true;
								}
							}
						}
					}
				}
			}
		}
	}
}
