/*
 * Builds the ISO strength-coefficient editor for a bevel gear pair and moves its values between
 * the dialog and the pair's stored strength input. The constructor puts a common grid above a tab
 * control with Contact and Bending tabs. Each of those tabs holds a general grid and a nested tab
 * set of drive-side and coast-side grids. All seven child control sets report edits through one
 * OnInputChanged event. LoadInput fills the controls from the stored input plus the computed
 * coefficients, and SaveInput writes them back into the same input objects.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	internal class IsoCoefficientsControls
	{
		public GroupControl Parent { get; }
		public IsoCommonCoefficientControls Common { get; }
		public IsoContactCoefficientControls Contact { get; }
		public IsoContactCoefficientSideControls ContactDriveSide { get; }
		public IsoContactCoefficientSideControls ContactCoastSide { get; }
		public IsoBendingCoefficientControls Bending { get; }
		public IsoBendingCoefficientSideControls BendingDriveSide { get; }
		public IsoBendingCoefficientSideControls BendingCoastSide { get; }
		public TabControl Tabs { get; }

		/// <summary>
		/// Raised with this object as sender whenever any of the seven child sets reports a change,
		/// so listeners need only one subscription.
		/// </summary>
		public event EventHandler OnInputChanged;

		public IsoCoefficientsControls(BevelGearPair bevelGearPair)
		{
			Parent = new GroupControl();
			Common = new IsoCommonCoefficientControls();
			//добавление вкладки Общие для обеих сторон
			Parent.Add(Common.CoeffGrid);

			//создание вкладок Контактные и Изгибные
			Tabs = Parent.Add(new TabControl());
			Contact = new IsoContactCoefficientControls();
			ContactDriveSide = new IsoContactCoefficientSideControls();
			ContactDriveSide.CoeffGrid.Label = Resources.IDS_BevelStandardStrength_IsoResults_DriveSide;
			ContactCoastSide = new IsoContactCoefficientSideControls();
			ContactCoastSide.CoeffGrid.Label = Resources.IDS_BevelStandardStrength_IsoResults_CoastSide;

			//добавление вкладки Контактные
			var groupContact = new GroupControl() { Label = Resources.IDS_BevelStandardStrength_IsoResults_Contact };
			groupContact.Add(Contact.CoeffGrid);
			//добавление вкладки DriveSide CoastSide
			var tabControlContact = new TabControl();
			tabControlContact.Tabs.Add(new Tab() { Control = ContactDriveSide.CoeffGrid });
			// Coast-side tabs are shown only when the standard is ISO23509 and the teeth are
			// hypoid; for example, ISO23509 with another tooth form gets a drive-side tab alone.
			// The coast-side controls are created either way, so LoadInput and SaveInput can reach
			// them without null checks.
			bool IsMaxStrengthInputs = bevelGearPair.Parameters.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509
					&& bevelGearPair.Parameters.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid;
			if (IsMaxStrengthInputs)
			{
				tabControlContact.Tabs.Add(new Tab() { Control = ContactCoastSide.CoeffGrid });
			}
			groupContact.Add(tabControlContact);
			Tabs.Tabs.Add(new Tab() { Control = groupContact });

			//добавление вкладки Изгибные
			Bending = new IsoBendingCoefficientControls();
			// Unlike the contact-side controls, the bending-side ones are told which side they
			// belong to.
			BendingDriveSide = new IsoBendingCoefficientSideControls(BevelSideType.DriveSide);
			BendingDriveSide.CoeffGrid.Label = Resources.IDS_BevelStandardStrength_IsoResults_DriveSide;
			BendingCoastSide = new IsoBendingCoefficientSideControls(BevelSideType.CoastSide);
			BendingCoastSide.CoeffGrid.Label = Resources.IDS_BevelStandardStrength_IsoResults_CoastSide;

			var groupBending = new GroupControl() { Label = Resources.IDS_BevelStandardStrength_IsoResults_Bending };
			groupBending.Add(Bending.CoeffGrid);
			var tabControlBending = new TabControl();
			tabControlBending.Tabs.Add(new Tab() { Control = BendingDriveSide.CoeffGrid });
			if (IsMaxStrengthInputs)
			{
				tabControlBending.Tabs.Add(new Tab() { Control = BendingCoastSide.CoeffGrid });
			}
			groupBending.Add(tabControlBending);
			Tabs.Tabs.Add(new Tab() { Control = groupBending });

			// Handlers are attached after all tabs exist, and the coast-side sets are subscribed
			// even when their tabs are not added.
			Common.OnInputChanged += OnControlsInputChanged;
			Contact.OnInputChanged += OnControlsInputChanged;
			ContactDriveSide.OnInputChanged += OnControlsInputChanged;
			ContactCoastSide.OnInputChanged += OnControlsInputChanged;
			Bending.OnInputChanged += OnControlsInputChanged;
			BendingDriveSide.OnInputChanged += OnControlsInputChanged;
			BendingCoastSide.OnInputChanged += OnControlsInputChanged;
		}

		private void OnControlsInputChanged(object sender, EventArgs e)
		{
			OnInputChanged?.Invoke(this, EventArgs.Empty);
		}

		internal void LoadInput(BevelGearPair bevelGearPair, ComputedBevelData computedBevelData)
		{
			// Without an ISO strength result nothing is loaded, and every control stays as it was.
			if (computedBevelData.StrengthAnalysisIso == null) return;

			var outputParam = computedBevelData.StrengthAnalysisIso.OutputParam;
			var paramsInput = bevelGearPair.Parameters.StrengthInput.StrengthIsoInput;

			// Each child gets its stored input and the matching part of the computed coefficients
			// window. The two bending-side sets also receive the ISO strength geometry.
			Common.LoadInput(paramsInput.StrengthIsoCommonCoefficients, outputParam.CoefficientsWindow);
			Contact.LoadInput(paramsInput.StrengthIsoContactCoefficients, outputParam.CoefficientsWindow.ContactStressTab);
			ContactDriveSide.LoadInput(paramsInput.StrengthIsoContactCoefficients.DriveSide, outputParam.CoefficientsWindow.ContactStressTab.DriveSide);
			ContactCoastSide.LoadInput(paramsInput.StrengthIsoContactCoefficients.CoastSide, outputParam.CoefficientsWindow.ContactStressTab.CoastSide);
			Bending.LoadInput(paramsInput.StrengthIsoBendingCoefficients, outputParam.CoefficientsWindow.BendingStressTab);
			BendingDriveSide.LoadInput(paramsInput.StrengthIsoBendingCoefficients.DriveSide, outputParam.CoefficientsWindow.BendingStressTab.DriveSide, computedBevelData.BevelGearData.BevelStandardGeometricalParameters.ForStrengthIso);
			BendingCoastSide.LoadInput(paramsInput.StrengthIsoBendingCoefficients.CoastSide, outputParam.CoefficientsWindow.BendingStressTab.CoastSide, computedBevelData.BevelGearData.BevelStandardGeometricalParameters.ForStrengthIso);
		}

		internal void SaveInput(BevelGearPair bevelGearPair)
		{
			// Every child writes back, including coast-side sets whose tabs were not shown, so
			// their values reach the stored input too.
			var paramsInput = bevelGearPair.Parameters.StrengthInput.StrengthIsoInput;

			Common.SaveInput(paramsInput.StrengthIsoCommonCoefficients);
			Contact.SaveInput(paramsInput.StrengthIsoContactCoefficients);
			ContactDriveSide.SaveInput(paramsInput.StrengthIsoContactCoefficients.DriveSide);
			ContactCoastSide.SaveInput(paramsInput.StrengthIsoContactCoefficients.CoastSide);
			Bending.SaveInput(paramsInput.StrengthIsoBendingCoefficients);
			BendingDriveSide.SaveInput(paramsInput.StrengthIsoBendingCoefficients.DriveSide);
			BendingCoastSide.SaveInput(paramsInput.StrengthIsoBendingCoefficients.CoastSide);
		}
	}
}
