/*
 * Builds and drives the bevel gearing modal dialog. It splits the dialog into twelve section
 * objects, each owning its own controls and holding this dialog as its IControlsData so that
 * control changes are reported through InputChanged. LoadInput copies a BevelGearPair into every
 * section, LoadFromIntermediate fills the sections that show calculated data, and SaveInput writes
 * the controls back into the pair. MakeDialog places the sections' parent controls on a main page
 * and five further pages. The public properties expose selected inner controls of the sections to
 * code outside the dialog.
 */
using System;
using TFlex.Dialogs;
using TFlex.Model;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Shaft;

namespace TFlex.Gears.Plugin.Bevel
{
	internal partial class GearingDialog : IControlsData
	{
		/// <summary>
		/// These expression-bodied properties re-read the section fields on every access, so they
		/// only return usable controls after the constructor has created the sections.
		/// </summary>
		public GroupControl GeomCalcParametersGroup => _geomCalcParams.Parent;

		/// <summary>
		/// Основные параметры
		/// </summary>
		public GroupControl MainGearingParametersGroup => _mainGearingParameters.Parent;
		
		public GroupControl StandardizedParametersGroup => _standardizedParams.Parent;

		public GroupControl ToolParametersGroup => _toolParams.Parent;

		/// <summary>
		/// Passes through the tool section's button so outside code can reach it without knowing
		/// the section layout.
		/// </summary>
		public InputControlButton GostCutterDiameterButton
			=> _toolParams.GostCutterDiameterButton;
		public GroupControl BindingParamsParent => _bindingParams.Parent;
		
		public TabControl NominalParametersParent => _nominalParams.TabControl;

		public TabControl GeometricAnalysisParent => _geometricAnalysisParams.Tabs;

		public GroupControl CorrectionParametersParent => _correctionParams.Parent;

		public GroupControl PrecisionParametersParent => _precisionParams.Parent;

		/// <summary>
		/// Pinion and wheel binding selectors both come from the same binding section, one per gear
		/// of the pair.
		/// </summary>
		public BindingSelectControl PinionBinding => _bindingParams.Pinion;

		public BindingSelectControl WheelBinding => _bindingParams.Wheel;

		public ButtonControl StartStandardGeomAnalysis
			=> _geometricAnalysisParams.StartStandardizedButton;

		public GroupControl OperatingParamsParent => _operatingParams.Parent;

		public TabControl StrengthParamsParent => _strengthParams.Parent;

		public ButtonControl StrengthIsoCoeffsButton => _strengthParams.IsoCoeffsButton;

		public ButtonControl StrengthIsoResultsButton => _strengthParams.IsoResultsButton;

		public GroupControl AccuracyParamsParent => _accuracyParams.Parent;

		public BevelAccuracyStandardSelect AccuracyStandardSelect => _accuracyParams.BevelAccuracyStandardSelect;

		public ButtonControl AccuracyGostParamsButton => _accuracyParams.AccuracyGostParams.ParamsButton;

		public ButtonControl AccuracyGostBacklashButton
			=> _accuracyParams.AccuracyGostParams.BacklashNormsButton;

		public ButtonControl AccuracyIsoAnalysisButton
			=> _accuracyParams.AccuracyIsoParams.StartAnalysisButton;

		public ButtonControl AccuracyDinAnalysisButton
			=> _accuracyParams.AccuracyDinParams.StartAnalysisButton;

		/// <summary>
		/// Each section is created once in the constructor and never replaced. The dialog is the
		/// only holder of these references.
		/// </summary>
		private readonly GeomCalcParams _geomCalcParams;
		private readonly MainGearingParams _mainGearingParameters;
		private readonly StandardizedParams _standardizedParams;
		private readonly ToolParams _toolParams;
		private readonly BindingParams _bindingParams;
		private readonly NominalParams _nominalParams;
		private readonly CorrectionParams _correctionParams;
		private readonly GeometricAnalysisParams _geometricAnalysisParams;
		private readonly PrecisionParams _precisionParams;
		private readonly OperatingParams _operatingParams;
		private readonly StrengthParams _strengthParams;
		private readonly AccuracyParams _accuracyParams;

		public MiddleSpiralAngleControl MiddleSpiralAngleControl
			=> _mainGearingParameters.MiddleSpiralAngleControl;

		public HypoidShiftGrid HypoidShiftGrid => _mainGearingParameters.HypoidShiftGrid;

		public ButtonControl PluginEntityReleaseButtonPinion
			=> _bindingParams.PinionParentBindingsFrame.PluginEntityReleaseButton;

		public ButtonControl PluginEntityReleaseButtonWheel
			=> _bindingParams.WheelParentBindingsFrame.PluginEntityReleaseButton;

		public ObjectSelectControl PluginEntityObjectSelectControlPinion
			=> _bindingParams.PinionParentBindingsFrame.ObjectSelected;

		public ObjectSelectControl PluginEntityObjectSelectControlWheel
			=> _bindingParams.WheelParentBindingsFrame.ObjectSelected;

		public GearingParentSelect GearingParentSelectPinion
			=> _bindingParams.PinionParentBindingsFrame.PluginEntityPartSelect;

		public GearingParentSelect GearingParentSelectWheel
			=> _bindingParams.WheelParentBindingsFrame.PluginEntityPartSelect;

		/// <summary>
		/// BingindOption is the member name used by the parent bindings frame.
		/// </summary>
		public EdgeBindingSelect GearingParentBindingOptionPinion
			=> _bindingParams.PinionParentBindingsFrame.BingindOption;

		public EdgeBindingSelect GearingParentBindingOptionWheel
			=> _bindingParams.WheelParentBindingsFrame.BingindOption;

		/// <summary>
		/// Reaches four levels into the strength section to the ISO pinion pitch error input. The
		/// wheel property below follows the same path through WheelParams.
		/// </summary>
		public NumericInputControl AccuracyPitchErrorPinion
			=> _strengthParams.StrengthStandardParams.StrengthStandardIsoParams.PinionParams.PitchError;

		public NumericInputControl AccuracyPitchErrorWheel
			=> _strengthParams.StrengthStandardParams.StrengthStandardIsoParams.WheelParams.PitchError;

		/// <summary>
		/// Raised by TriggerInputChanged. GeomCalcParams raises it with a null sender.
		/// </summary>
		public event EventHandler InputChanged;

		/// <summary>
		/// _geomCalcParams is created first because MainGearingParams and ToolParams take it as a
		/// constructor argument. NominalParams is the only section built without a reference to
		/// this dialog, so it cannot raise InputChanged through it.
		/// </summary>
		internal GearingDialog()
		{
			_geomCalcParams = new GeomCalcParams(this);
			_mainGearingParameters = new MainGearingParams(this, _geomCalcParams);
			_standardizedParams = new StandardizedParams(this);
			_toolParams = new ToolParams(this, _geomCalcParams);
			_bindingParams = new BindingParams(this);
			_nominalParams = new NominalParams();
			_correctionParams = new CorrectionParams(this);
			// The chamfer labels are set right after construction and before MakeDialog runs, so
			// the correction section shows pinion and gear wording for this gearing type.
			_correctionParams.ChamferParams.FirstGroupLabel = Resources.IDS_BevelGearing_Correction_ChamferPinion;
			_correctionParams.ChamferParams.SecondTabLabel = Resources.IDS_BevelGearing_Correction_ChamferGear;
			_correctionParams.ChamferParams.SameAsFirstTabLabel =
				Resources.IDS_BevelGearing_Correction_ChamferGearSameAsPinion;
			_geometricAnalysisParams = new GeometricAnalysisParams(this);
			_precisionParams = new PrecisionParams(this);
			_operatingParams = new OperatingParams(this);
			_strengthParams = new StrengthParams(this);
			_accuracyParams = new AccuracyParams(this);
		}

		/// <summary>
		/// Delegates only to the geometry section. The other sections take no part in edit-mode
		/// locking here.
		/// </summary>
		internal void LockForEditMode()
		{
			_geomCalcParams.LockForEditMode();
		}

		/// <summary>
		/// Only five of the twelve sections are asked to refresh their availability. Sections left
		/// out of this list keep whatever state their own handlers give them.
		/// </summary>
		public void UpdateAvailability()
		{
			_geomCalcParams.UpdateAvailability();
			_mainGearingParameters.UpdateAvailability();
			_standardizedParams.UpdateAvailability();
			_correctionParams.UpdateAvailability();
			_strengthParams.UpdateAvailability();
		}

		/// <summary>
		/// The null-conditional call means nothing happens when no handler is subscribed. The
		/// sender is passed on unchanged, including null.
		/// </summary>
		public void TriggerInputChanged(object sender)
		{
			InputChanged?.Invoke(sender, EventArgs.Empty);
		}

		/// <summary>
		/// The geometry section gets only the GearingInput, while most other sections get the whole
		/// pair. The binding section also needs the document to resolve its bindings. The geometric
		/// analysis section is loaded last.
		/// </summary>
		internal void LoadInput(BevelGearPair bevelGear, TFlex.Model.Document document)
		{
			GearingInput gearingInput = bevelGear.Parameters;
			_geomCalcParams.LoadInput(gearingInput);
			_mainGearingParameters.LoadInput(bevelGear);
			_standardizedParams.LoadInput(bevelGear);
			_toolParams.LoadInput(bevelGear);
			_bindingParams.LoadInput(bevelGear, document);
			_correctionParams.LoadInput(bevelGear.Parameters);
			_precisionParams.LoadInput(bevelGear);
			_operatingParams.LoadInput(bevelGear);
			_strengthParams.LoadInput(bevelGear);
			_accuracyParams.LoadInput(bevelGear);
			_geometricAnalysisParams.LoadInput(bevelGear);
		}

		/// <summary>
		/// Fills the display sections from BevelGearData, the computed data. Geometry, tool,
		/// precision, binding and strength sections are not touched here, so user input in them is
		/// left as it is.
		/// </summary>
		internal void LoadFromIntermediate(BevelGearPair bevelGear, BevelGearData gearData, TFlex.Model.Document document)
		{
			_mainGearingParameters.LoadIntermediate(bevelGear, gearData, document);
			_nominalParams.LoadIntermediate(bevelGear, gearData);
			_operatingParams.LoadIntermediate(gearData);
			_correctionParams.LoadIntermediate(bevelGear, gearData);
			_standardizedParams.LoadIntermediate(gearData);
			_geometricAnalysisParams.LoadIntermediate(gearData);
			_accuracyParams.LoadIntermediate(bevelGear, gearData);
		}

		/// <summary>
		/// Mirrors LoadInput, but several sections write into sub-objects of the input
		/// (GeometryCalcInput, StandardizedInput, PositioningInput) rather than into the whole
		/// pair. NominalParams is not saved because it only displays data.
		/// </summary>
		internal void SaveInput(BevelGearPair bevelGear, TFlex.Model.Document document)
		{
			GearingInput input = bevelGear.Parameters;

			_geomCalcParams.SaveInput(input.GeometryCalcInput);
			_mainGearingParameters.SaveInput(input);
			_standardizedParams.SaveInput(input.StandardizedInput);
			_toolParams.SaveInput(bevelGear);
			_bindingParams.SaveInput(bevelGear, document);
			_correctionParams.SaveInput(bevelGear.Parameters.PositioningInput);
			_precisionParams.SaveInput(bevelGear);
			_geometricAnalysisParams.SaveInput(bevelGear);
			_operatingParams.SaveInput(bevelGear);
			_strengthParams.SaveInput(bevelGear);
			_accuracyParams.SaveInput(bevelGear);
		}

		/// <summary>
		/// Part of the IControlsData contract. It reloads every input section from the pair, so any
		/// unsaved edits in the controls are overwritten.
		/// </summary>
		public void UpdateControlFromData(BevelGearPair bevelGear, TFlex.Model.Document document)
		{
			LoadInput(bevelGear, document);
		}

		/// <summary>
		/// The command prompt for the bevel gearing command is used as the dialog's title source.
		/// </summary>
		internal ModalDialog MakeDialog()
		{
			var dialog = new ModalDialog(LorroRex.CurrentInstance.GetCommandPrompt(Commands.BevelGearing));

			var mainTab = new ControlsWindowForm { Caption = Resources.IDS_GearingDialog_MainTab };

			// The main page is a horizontal row of two vertical columns. The left column holds
			// geometry, main and precision parameters, and the right column holds standardized,
			// tool, binding and correction parameters, separated by SeparatorControl lines.
			var groupTop = new GroupControl
			{
				Orientation = GroupControlOrientation.Horizontal,
			};

			var groupLeft = new GroupControl
			{
				Orientation = GroupControlOrientation.Vertical,
			};
			
			groupTop.Add(groupLeft);

			// Labels are assigned here at layout time rather than in the section constructors.
			GeomCalcParametersGroup.Label = Resources.IDS_GeomParamsDlg;
			groupLeft.Add(GeomCalcParametersGroup);

			groupLeft.Add(new SeparatorControl());

			MainGearingParametersGroup.Label = Resources.IDS_BevelGearing_MainParams;
			groupLeft.Add(MainGearingParametersGroup);

			groupLeft.Add(new SeparatorControl());

			PrecisionParametersParent.Label = Resources.IDS_BevelPrecision_Title;
			groupLeft.Add(PrecisionParametersParent);

			var groupRight = new GroupControl
			{ 
				Orientation = GroupControlOrientation.Vertical,
			};
	
			groupTop.Add(groupRight);

			StandardizedParametersGroup.Label = Resources.IDS_StandartizedParameters;
			groupRight.Add(StandardizedParametersGroup);
			
			groupRight.Add(new SeparatorControl());

			ToolParametersGroup.Label = Resources.IDS_ToolTabName;
			groupRight.Add(ToolParametersGroup);

			
			groupRight.Add(new SeparatorControl());
			BindingParamsParent.Label = Resources.IDS_Binding_Title;
			groupRight.Add(BindingParamsParent);

			groupRight.Add(new SeparatorControl());
			CorrectionParametersParent.Label = Resources.IDS_BevelGearing_Correction;
			groupRight.Add(CorrectionParametersParent);

			mainTab.Controls.Add(groupTop);

			var main = new ModalDialogPage(mainTab);
			dialog.Pages.Add(main);

			// The remaining pages each wrap a single section parent, added in this order after the
			// main page: operating, strength, accuracy, nominal, geometric analysis.
			var operating = new ModalDialogPage(new ControlsWindowForm
			{
				Caption = Resources.IDS_BevelOperating_Title,
				Controls = { OperatingParamsParent }
			});
			dialog.Pages.Add(operating);

			var strength = new ModalDialogPage(new ControlsWindowForm
			{
				Caption = Resources.IDS_BevelStrength_Title,
				Controls = { StrengthParamsParent }
			});
			dialog.Pages.Add(strength);

			var accuracy = new ModalDialogPage(new ControlsWindowForm
			{
				Caption = Resources.IDS_BevelAccuracy_Title,
				Controls = { AccuracyParamsParent }
			});
			dialog.Pages.Add(accuracy);

			var nominal = new ModalDialogPage(new ControlsWindowForm
			{
				Caption = Resources.IDS_BevelGearing_NominalParams,
				Controls = { NominalParametersParent }
			});
			dialog.Pages.Add(nominal);

			var analysis = new ModalDialogPage(new ControlsWindowForm
			{
				Caption = Resources.IDS_BevelGearing_GeometryAnalysis,
				Controls = { GeometricAnalysisParent }
			});
			dialog.Pages.Add(analysis);

			return dialog;
		}

		/// <summary>
		/// Owns the calculation setup controls (build type, standard, tooth form, tolerance method,
		/// module or diameter choice) and the module, diameter and cone distance groups, and
		/// reports every selection change through the shared IControlsData.
		/// </summary>
		private class GeomCalcParams
		{
			private readonly IControlsData _controlsData;

			public GroupControl Parent { get; }

			public BuildType3DSelectControl ModelTypeSelectControl { get; }
			
			public ToothFormTypeSelectControl ToothFormTypeSelectControl { get; }

			public GostToothFormTypeSelect GostToothFormTypeSelect { get; }

			public DinToothFormTypeSelect DinToothFormTypeSelect { get; }

			public BevelISO23509MethodSelectControl BevelISO23509MethodSelectControl { get; }

			public CalcStandardSelect BevelCalcStandardSelectControl { get; }

			public ToleranceCalcTypeSelectControl ToleranceCalcTypeSelectControl { get; }

			public ModuleRadiusTypeSelect ModuleRadiusTypeSelect { get; }

			public ModuleGroup ModuleGroup { get; }

			public DiameterGroup DiameterGroup { get; }

			public ConeDistanceGroup ConeDistanceGroup { get; }

			internal GeomCalcParams(IControlsData data)
			{
				_controlsData = data;

				Parent = new GroupControl();
				// Controls are added to Parent in the order they appear on screen. Each Add
				// returns the control, so it is stored and placed in one step.
				ModelTypeSelectControl = Parent.Add(new BuildType3DSelectControl(BuildType3DSelectControl.BuildMode.Both));
				BevelCalcStandardSelectControl = Parent.Add(new CalcStandardSelect());
				ToothFormTypeSelectControl = Parent.Add(new ToothFormTypeSelectControl());
				GostToothFormTypeSelect = Parent.Add(new GostToothFormTypeSelect());
				DinToothFormTypeSelect = Parent.Add(new DinToothFormTypeSelect());
				BevelISO23509MethodSelectControl = Parent.Add(new BevelISO23509MethodSelectControl());
				ToleranceCalcTypeSelectControl = Parent.Add(new ToleranceCalcTypeSelectControl());
				ModuleRadiusTypeSelect = Parent.Add(new ModuleRadiusTypeSelect());
				ModuleGroup = new ModuleGroup(data);
				Parent.Add(ModuleGroup.Parent);
				DiameterGroup = new DiameterGroup(data);
				Parent.Add(DiameterGroup.Parent);
				ConeDistanceGroup = new ConeDistanceGroup(data);
				Parent.Add(ConeDistanceGroup.Parent);
				ModelTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
				// The standard selector and the GOST tooth form selector share
				// OnGostFormTypeChanged because both affect which module or diameter type fits.
				// All other selectors only signal a change.
				BevelCalcStandardSelectControl.SelectedItemChanged += OnGostFormTypeChanged;
				DinToothFormTypeSelect.SelectedItemChanged += OnSelectedItemChanged;
				BevelISO23509MethodSelectControl.SelectedItemChanged += OnSelectedItemChanged;
				ToleranceCalcTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
				ToothFormTypeSelectControl.SelectedItemChanged += OnSelectedItemChanged;
				GostToothFormTypeSelect.SelectedItemChanged += OnGostFormTypeChanged;
				ModuleRadiusTypeSelect.SelectedItemChanged += OnSelectedItemChanged;
			}

			private void OnSelectedItemChanged(object sender, SelectControlItemChangedEventArgs e)
			{
				_controlsData.TriggerInputChanged(null);
			}

			/// <summary>
			/// Applies GOST defaults only when the GOST standard is selected. For example, with
			/// ModuleDiameterType.Module and a Straight GOST form, the module type becomes
			/// OuterTransverce. With Circle it becomes MeanNormal. In any other module-radius mode,
			/// a Straight form sets the diameter type to OuterTransverce and other forms leave it
			/// alone. InputChanged is raised in every case, including non-GOST standards.
			/// </summary>
			private void OnGostFormTypeChanged(object sender, SelectControlItemChangedEventArgs e)
			{
				if (BevelCalcStandardSelectControl.SelectedEnum == CalcStandard.Gost19624_74_19326_73)
				{
					switch (ModuleRadiusTypeSelect.SelectedEnum)
					{
						case ModuleDiameterType.Module:

							// Events are suppressed so that setting the module type here does not
							// start that control's own change handling. There is a single
							// InputChanged at the end instead.
							using (ModuleGroup.ModuleType.SuppressEvents())
							{
								switch (GostToothFormTypeSelect.SelectedEnum)
								{

									case BevelToothFormTypeGost.Circle:
										ModuleGroup.ModuleType.SelectedEnum = BevelModuleType.MeanNormal;
										break;
									case BevelToothFormTypeGost.Straight:
										ModuleGroup.ModuleType.SelectedEnum = BevelModuleType.OuterTransverce;
										break;

								}

								// This break leaves the outer switch after the using block has
								// disposed the suppression, so the Module case never falls into
								// the diameter handling below.
								break;
							}
						default:

							if (GostToothFormTypeSelect.SelectedEnum == BevelToothFormTypeGost.Straight)
							{
								using (DiameterGroup.DiameterType.SuppressEvents())
								{
									DiameterGroup.DiameterType.SelectedEnum = BevelModuleType.OuterTransverce;
								}
							}
							break;
					}
				}

				_controlsData.TriggerInputChanged(null);
			}

			internal void LoadInput(GearingInput bevelInput)
			{
				GeometryCalcInput geometryCalcInput = bevelInput.GeometryCalcInput;

				ModelTypeSelectControl.Load(geometryCalcInput.BuildType3D);
				ToothFormTypeSelectControl.Load(geometryCalcInput.BevelToothFormType);
				GostToothFormTypeSelect.Load(geometryCalcInput.BevelToothFormTypeGost);
				BevelCalcStandardSelectControl.Load(geometryCalcInput.CalcStandard);
				DinToothFormTypeSelect.Load(geometryCalcInput.FormTypeDin);
				BevelISO23509MethodSelectControl.Load(geometryCalcInput);
				ToleranceCalcTypeSelectControl.Load(geometryCalcInput.ToleranceCalcType);
				ModuleRadiusTypeSelect.Load(geometryCalcInput);
				ModuleGroup.Load(geometryCalcInput);
				DiameterGroup.Load(geometryCalcInput);
				ConeDistanceGroup.Load(geometryCalcInput);

				// Only the tooth form selectors of the loaded standard are shown. ISO shows both
				// the tooth form and the ISO 23509 method selectors. A standard other than these
				// three hides all four of these selectors.
				bool isGost = geometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73;
				GostToothFormTypeSelect.IsVisible = isGost;

				bool isDin = geometryCalcInput.CalcStandard == CalcStandard.Din3971;
				DinToothFormTypeSelect.IsVisible = isDin;

				bool isIso = geometryCalcInput.CalcStandard == CalcStandard.ISO23509;
				ToothFormTypeSelectControl.IsVisible = isIso;
				BevelISO23509MethodSelectControl.IsVisible = isIso;

				// Each build option is enabled from the other part's ParentProxyId: Pinion is
				// selectable only when the gear's id is zero, and Gear only when the pinion's id
				// is zero.
				bool isGearWithoutParent = bevelInput.OnPluginBindingParam.GearParent.ParentProxyId == 0;
				bool isPinionWithoutParent = bevelInput.OnPluginBindingParam.PinionParent.ParentProxyId == 0;

				ModelTypeSelectControl.SetEnumItemEnabled(BuildType3D.Pinion, isGearWithoutParent);
				ModelTypeSelectControl.SetEnumItemEnabled(BuildType3D.Gear, isPinionWithoutParent);
			}

			/// <summary>
			/// All selectors are saved, including those hidden for the current standard, so their
			/// earlier values stay in the input.
			/// </summary>
			internal void SaveInput(GeometryCalcInput input)
			{
				input.BuildType3D = ModelTypeSelectControl.SelectedEnum;
				input.BevelToothFormType = ToothFormTypeSelectControl.SelectedEnum;
				input.BevelToothFormTypeGost = GostToothFormTypeSelect.SelectedEnum;
				input.FormTypeDin = DinToothFormTypeSelect.SelectedEnum;
				input.CalcStandard = BevelCalcStandardSelectControl.SelectedEnum;
				input.BevelISO23509Method = BevelISO23509MethodSelectControl.SelectedEnum;
				input.ToleranceCalcType = ToleranceCalcTypeSelectControl.SelectedEnum;
				input.ModuleDiameterType = ModuleRadiusTypeSelect.SelectedEnum;
				ModuleGroup.Save(input);
				DiameterGroup.Save(input);
				ConeDistanceGroup.Save(input);
			}

			internal void LockForEditMode()
			{

			}

			internal void UpdateAvailability()
			{
				// Events are suppressed on the three numeric inputs while their up/down buttons
				// are checked, so this refresh does not raise InputChanged through their handlers.
				using (ModuleGroup.Module.SuppressEvents())
				using (DiameterGroup.Diameter.SuppressEvents())
				using (ConeDistanceGroup.ConeDistance.SuppressEvents())
				{
					TFlexUtils.CheckUpDownButtons(ModuleGroup.Module);
					TFlexUtils.CheckUpDownButtons(DiameterGroup.Diameter);
					TFlexUtils.CheckUpDownButtons(ConeDistanceGroup.ConeDistance);
				}
			}
		}

		private partial class MainGearingParams
		{
			/// <summary>
			/// Shared with the geometry section so that the main parameters can read its current
			/// selections.
			/// </summary>
			private readonly GeomCalcParams _geomCalcParams;
			private readonly IControlsData _controlsData;
			
			public GroupControl Parent { get; }

			public MiddleSpiralAngleControl MiddleSpiralAngleControl { get; }

			public NumericInputControl ShaftAngle { get; }

			public HypoidShiftGrid HypoidShiftGrid { get; }

			/// <summary>
			/// Holds the gearing's main inputs: shaft angle, ratio, spiral angle, hypoid shift,
			/// teeth, depth and backlash groups, and the GOST and DIN offset and coefficient
			/// controls. Its behaviour is in the other part of this partial class.
			/// </summary>
			public ModelTypeSelectControl ModelTypeSelectControl { get; }

			public NumericInputControl Ratio { get; }

			public TeethGroup TeethGroup { get; }

			public DepthGroup DepthGroup { get; }

			public BacklashGroup BacklashGroup { get; }

			public GeneralParamInputTypeGostSelectControl GeneralParamInputTypeGostSelectControl { get; }

			public OffsetCoefPinionGostGroup OffsetCoefGostGroup { get; }

			public OffsetCoefPinionDinGroup OffsetCoefPinionDinGroup { get; }

			public ThicknessCorrectionCoefPinion ThicknessCorrectionCoefPinion { get; }

			/// <summary>
			/// CoefficientKl is a plain numeric input. CoefficientKaCalcTypeSelect and
			/// CoefficientKaGroup belong together as a method choice and its values.
			/// </summary>
			public NumericInputControl CoefficientKl { get; }
			public GostCoefficientKaCalcTypeSelectControl CoefficientKaCalcTypeSelect { get; }

			public CoefficientKaGroup CoefficientKaGroup { get; }

			public AddendumAnglePair AddendumAnglePair { get; }
		}
	}
}
