/*
 * Builds the parameter panels for one edge of a shaft step, with one dialog class for each edge
 * kind: chamfer, rounding, tool-out groove, and a disk step with no edge. Each constructor loads
 * its own kind into the inherited edge type selector and registers controls with the shared
 * DialogEvents. It then lays the controls out in a grid or a frame and adds them to the inherited
 * Parent. UpdateData works in both directions: with isSaved true it writes control values into the
 * input, and with false it loads the input into the controls. The chamfer, rounding and tool-out
 * overrides do nothing unless the input is their own input type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Dialogs;

namespace TFlex.Gears.Plugin.Shaft
{
	#region Dialog
	/// <summary>
	/// Chamfer panel with two alternative parameter sets: two offsets, or a length and an angle.
	/// ChamferOptionSelect chooses the set, and SetEnable shows only the chosen one.
	/// </summary>
	class ChamferEdgeGeometryDialog : ShaftStepEdgeBaseDialog
	{
		public ChamferOptionSelect ChamferOptionSelect { get; }
		public NumericInputControl FirstOffsetNumeric { get; }
		public NumericInputControl SecondOffsetNumeric { get; }
		public NumericInputControl LengthNumeric { get; }
		public NumericInputControl AngleNumeric { get; }
		public ToggleControl ReversedToggle { get; }
		internal StaticTextControl ChamferOptionLabel { get; }
		internal StaticTextControl FirstOffsetLabel { get; }
		internal StaticTextControl SecondOffsetLabel { get; }
		internal StaticTextControl LengthLabel { get; }
		internal StaticTextControl AngleLabel { get; }
		internal StaticTextControl ReversedLabel { get; }
		/// <summary>
		/// Reports the edge kind this panel edits; the constructor loads the same value into
		/// EdgeTypeSelect.
		/// </summary>
		internal override EdgeElements Type => EdgeElements.Chamfer;

		/// <summary>
		/// Numerics are created with empty labels because each one gets a separate
		/// StaticTextControl in column 0 of the grid. The toggle and selectors are subscribed to
		/// DialogEvents so edits to them raise change notifications.
		/// </summary>
		public ChamferEdgeGeometryDialog( DialogEvents dialogEvents, EditedEdge side )
			: base( side )
		{
			EdgeTypeSelect.Load( EdgeElements.Chamfer );
			dialogEvents.SubscribeToChanges( EdgeTypeSelect );
			// The option selector is created and subscribed before the numerics, so it exists when
			// the grid is filled.
			ChamferOptionSelect = new ChamferOptionSelect();
			dialogEvents.SubscribeToChanges( ChamferOptionSelect );
			this.FirstOffsetNumeric = dialogEvents.AddNumeric( "" );
			this.SecondOffsetNumeric = dialogEvents.AddNumeric( "" );
			this.LengthNumeric = dialogEvents.AddNumeric( "" );
			this.AngleNumeric = dialogEvents.AddNumeric( "" );
			this.ReversedToggle = new ToggleControl();
			this.ChamferOptionLabel = new StaticTextControl();
			this.FirstOffsetLabel = new StaticTextControl();
			this.SecondOffsetLabel = new StaticTextControl();
			this.LengthLabel = new StaticTextControl();
			this.AngleLabel = new StaticTextControl();
			this.ReversedLabel = new StaticTextControl();
			// Label texts come from resources; the offset, length and angle labels reuse the
			// spline-joint chamfer strings.
			ChamferOptionLabel.Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ChamferOption;
			FirstOffsetLabel.Label = TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_FirstOffset;
			SecondOffsetLabel.Label = TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_SecondOffset;
			LengthLabel.Label = TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Length;
			AngleLabel.Label = TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Angle;
			ReversedLabel.Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ReversedDirection;
			dialogEvents.SubscribeControlsToChanges( ReversedToggle );
			// The grid has seven rows and two columns, matching row indices 0 to 6 below. Adding a
			// parameter row means raising the row count, or the new SetControlsToGridRow index
			// falls outside the grid.
			GridControl paramsLayout = new GridControl( "ChamferDialogGrid", 7, 2 );
			paramsLayout.SetControlsToGridRow( 0, EdgeTypeLabel, EdgeTypeSelect );
			paramsLayout.SetControlsToGridRow( 1, ChamferOptionLabel, ChamferOptionSelect );
			paramsLayout.SetControlsToGridRow( 2, FirstOffsetLabel, FirstOffsetNumeric );
			paramsLayout.SetControlsToGridRow( 3, SecondOffsetLabel, SecondOffsetNumeric );
			paramsLayout.SetControlsToGridRow( 4, LengthLabel, LengthNumeric );
			paramsLayout.SetControlsToGridRow( 5, AngleLabel, AngleNumeric );
			paramsLayout.SetControlsToGridRow( 6, ReversedLabel, ReversedToggle );
			// SetAutoWidth is called after every row is placed, so the width takes all rows into
			// account.
			paramsLayout.SetAutoWidth();

			// Hides the edge type entries at indices 4, 5 and 6, and the rounding and tool-out
			// panels hide the same three. The disk-step panel hides indices 0 to 3 instead, so the
			// two groups are never offered together. These indices depend on the item order in
			// EdgeTypeSelect.
			EdgeTypeSelect.Items[6].IsVisible = false;
			EdgeTypeSelect.Items[4].IsVisible = false;
			EdgeTypeSelect.Items[5].IsVisible = false;

			// The panel only becomes visible once the finished grid is attached to Parent.
			Parent.Add( paramsLayout );

			// Math.Pow(10, -3) is 0.001, so all four numerics get three decimal places through the
			// override below.
			SetPrecision( Math.Pow( 10, -3 ) );
		}

		/// <summary>
		/// Switches visibility between the two parameter sets. ByLenghtAndAngle shows the length
		/// and angle rows and hides both offset rows. Any other option does the reverse, so exactly
		/// four of the eight label and numeric controls are visible.
		/// </summary>
		protected override void SetEnable()
		{
			if( ChamferOptionSelect.SelectedEnum == ChamferOptions.ByLenghtAndAngle )
			{
				FirstOffsetLabel.IsVisible = false;
				SecondOffsetLabel.IsVisible = false;
				FirstOffsetNumeric.IsVisible = false;
				SecondOffsetNumeric.IsVisible = false;
				LengthLabel.IsVisible = true;
				AngleLabel.IsVisible = true;
				LengthNumeric.IsVisible = true;
				AngleNumeric.IsVisible = true;
			}
			else
			{
				FirstOffsetLabel.IsVisible = true;
				SecondOffsetLabel.IsVisible = true;
				FirstOffsetNumeric.IsVisible = true;
				SecondOffsetNumeric.IsVisible = true;
				LengthLabel.IsVisible = false;
				AngleLabel.IsVisible = false;
				LengthNumeric.IsVisible = false;
				AngleNumeric.IsVisible = false;
			}
		}

		/// <summary>
		/// Sets the precision on the four numerics only; the option selector and toggle have no
		/// precision.
		/// </summary>
		protected override void SetPrecision( double precision )
		{
			FirstOffsetNumeric.Precision = precision;
			SecondOffsetNumeric.Precision = precision;
			LengthNumeric.Precision = precision;
			AngleNumeric.Precision = precision;
		}

		/// <summary>
		/// Exchanges chamfer data between the controls and a ChamferInput in the direction given by
		/// isSaved. Any other input type returns at once, and the visibility is then left
		/// unchanged.
		/// </summary>
		public override void UpdateData( EdgeElementInputBase input, bool isSaved )
		{
			var chamferParams = input as ChamferInput;
			if( chamferParams == null )
				return;
			// The selector returns the value to keep, and it is assigned back whether saving or
			// loading. The numerics are given the parameter objects themselves.
			chamferParams.ChamferOptions = ChamferOptionSelect.UpdateData( chamferParams.ChamferOptions, isSaved );
			FirstOffsetNumeric.UpdateData( chamferParams.First, isSaved );
			SecondOffsetNumeric.UpdateData( chamferParams.Second, isSaved );
			LengthNumeric.UpdateData( chamferParams.Lenght, isSaved );
			AngleNumeric.UpdateData( chamferParams.Angle, isSaved );
			// On save, an unset toggle state counts as false through GetValueOrDefault. On load,
			// the stored flag is pushed into the toggle.
			if( isSaved )
				chamferParams.IsReversed = ReversedToggle.IsChecked.GetValueOrDefault();
			else
				ReversedToggle.Load( chamferParams.IsReversed );
			// Runs last so that row visibility follows the chamfer option just loaded or saved.
			SetEnable();
		}
	}

	/// <summary>
	/// Rounding panel with a single radius numeric below the edge type row. Its label reuses the
	/// spline-joint chamfer radius string.
	/// </summary>
	class RoundingEdgeGeometryDialog : ShaftStepEdgeBaseDialog
	{
		public NumericInputControl RoundingNumeric { get; }
		public StaticTextControl RoundingLabel { get; }
		internal override EdgeElements Type => EdgeElements.Rounding;

		public RoundingEdgeGeometryDialog( DialogEvents dialogEvents, EditedEdge side )
			: base( side )
		{
			EdgeTypeSelect.Load( EdgeElements.Rounding );
			dialogEvents.SubscribeToChanges( EdgeTypeSelect );
			this.RoundingLabel = new StaticTextControl();
			RoundingLabel.Label = TFlex.Gears.Plugin.Properties.Resources.IDS_SplineJoint_Chamfer_Radius;
			this.RoundingNumeric = dialogEvents.AddNumeric( "" );
			// Two rows and two columns: the edge type row, then the radius row.
			GridControl paramsLayout = new GridControl( "RoundingDialogGrid", 2, 2 );
			paramsLayout.SetControlsToGridRow( 0, EdgeTypeLabel, EdgeTypeSelect );
			paramsLayout.SetControlsToGridRow( 1, RoundingLabel, RoundingNumeric );
			paramsLayout.SetAutoWidth();
			// Hides the same three edge type entries (indices 4 to 6) as the chamfer and tool-out
			// panels.
			EdgeTypeSelect.Items[6].IsVisible = false;
			EdgeTypeSelect.Items[4].IsVisible = false;
			EdgeTypeSelect.Items[5].IsVisible = false;
			Parent.Add( paramsLayout );

			SetPrecision( Math.Pow( 10, -3 ) );
		}

		/// <summary>
		/// Moves only the radius between the control and a RoundingInput. Any other input type is
		/// ignored. There is no visibility logic, so no SetEnable call is needed.
		/// </summary>
		public override void UpdateData( EdgeElementInputBase input, bool isSaved )
		{
			var rommdingParametrs = input as RoundingInput;
			if( rommdingParametrs == null )
				return;

			RoundingNumeric.UpdateData( rommdingParametrs.Rounding, isSaved );
		}

		/// <summary>
		/// Called from the constructor with 0.001, giving three decimal places on the radius.
		/// </summary>
		protected override void SetPrecision( double precision )
		{
			this.RoundingNumeric.Precision = precision;
		}
	}

	/// <summary>
	/// Tool-out groove panel. It holds inputs for several standards (GOST 14775, DIN 509, GOST
	/// 10549, OST 111144) plus general groove dimensions. Each control is created once and placed
	/// in a single frame. After every data exchange, the dialog is passed to the input's geometry
	/// calculator, and ranges and hints are then recomputed for the computed dimensions.
	/// </summary>
	class ToolOutEdgeGeometryDialog : ShaftStepEdgeBaseDialog
	{
		internal NumericInputControl OffsetFromFaceRelatedLine { get; }
		internal NumericInputControl OffsetFromCylinderRelatedLine { get; }
		internal NumericInputControl MachiningAllowanceOnFace_z { get; }
		internal NumericInputControl MachiningAllowanceOnCylinder_z { get; }
		internal NumericInputControl FaceDepth { get; }
		internal NumericInputControl DepthCylinder { get; }
		internal NumericInputControl UnderCutDiameter { get; }
		internal NumericInputControl CylinderRelatedAngle { get; }
		internal NumericInputControl FaceRelatedAngle { get; }
		internal NumericInputControl RoundingCylinderSide { get; }
		internal NumericInputControl RoundingFaceSide { get; }
		internal NumericInputControl AngleRounding { get; }
		internal NumericInputControl ToothBottomDiameter { get; }
		internal NumericInputControl NumberA1GOST14775 { get; }
		internal NumericInputControl NumberA2FactorGOST14775 {get;}
		internal NumericInputControl ToothWidthGOST14775 { get;}

		internal StepToolOutLocationSelect ToolOutLocationSelect { get; }
		internal NumericalShaftEdgeTypeSelect ToolOutTypeSelect { get; }
		internal StepToolOutStandardSelect StepToolOutStandardSelect { get; }
		internal ModuleOST111144Select ModuleOST111144Select { get; }
		internal StressOptionSelect StressOptionDIN509Select { get; }
		internal RadiiSerieSelect RadiiSerieDIN509Select { get; }
		internal ThreadPitchSelect ThreadPitchGOST10549Select { get; }
		internal GOST10549ToolOutTypeSelect ToolOutTypeGOST10549Select { get; }
		internal ToothAngleTypeSelect ToothAngleTypeOST111144Select { get;  }
		internal ToothUseTypeSelect ToothUseTypeGOST14775Select { get; }
		internal ToggleControl AsWorkpieceCylinder { get; }
		internal ToggleControl AsWorkpieceFace { get; }
		internal ToggleControl IsAngleRoundingActive { get;  }
		internal override EdgeElements Type => EdgeElements.ToolOut;

		/// <summary>
		/// The separators are field initializers, so they exist before the constructor body runs
		/// and can be placed in the frame.
		/// </summary>
		internal SeparatorControl MachiningAllowanceSeparator = new SeparatorControl();
		internal SeparatorControl RoundingSeparator = new SeparatorControl();
		internal SeparatorControl AngleSeparator = new SeparatorControl();
		internal SeparatorControl DepthSeparator = new SeparatorControl();
		internal SeparatorControl OffsetSeparator = new SeparatorControl();
		internal SeparatorControl StandardSettingsSeparator = new SeparatorControl();

		public ToolOutEdgeGeometryDialog( DialogEvents dialogEvents, EditedEdge side )
			: base( side )
		{
			EdgeTypeSelect.Load( EdgeElements.ToolOut );
			dialogEvents.SubscribeToChanges( EdgeTypeSelect );
			// This grid holds only the edge type row; all other controls go into the frame or
			// directly into Parent.
			GridControl paramsLayout = new GridControl( "ChamferDialogGrid", 1, 2 );

			OffsetFromFaceRelatedLine = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_GrooveWidthOnCylinder, true );
			OffsetFromCylinderRelatedLine = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_GrooveWidthOnFace, true );
			MachiningAllowanceOnFace_z = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_MachiningAllowanceFace, false );
			MachiningAllowanceOnCylinder_z = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_MachiningAllowanceCylinder, false );
			FaceDepth = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_GrooveDepthOnFace, true );
			DepthCylinder = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_GrooveDepthOnCylinder, true );
			CylinderRelatedAngle = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_LeanAngleOnCylinder, true );
			FaceRelatedAngle = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_LeanAngleOnFace, true );
			RoundingCylinderSide = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_RoundingOnCylinderLean, true );
			RoundingFaceSide = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_RoundingOnFaceLean, true );
			AngleRounding = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_RoundingOnMainAngle, true );
			ToothBottomDiameter = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ToothBottomDiameter, true );
			ToothWidthGOST14775 = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ToothWidthLabel, false );
			NumberA2FactorGOST14775 = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_NumberA2FactorGOST14775Label, false );
			NumberA1GOST14775 = dialogEvents.AddNumeric( TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_NumberA1GOST14775Label, true );
			// Unlike the chamfer panel, these toggles and selectors carry their own Label, so no
			// separate static text controls are needed.
			AsWorkpieceFace = new ToggleControl { Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_StepToolOutFaceAsWorkpiece };
			AsWorkpieceCylinder = new ToggleControl { Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_StepToolOutCylinderAsWorkpiece };
			IsAngleRoundingActive = new ToggleControl { Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ToolOutAngleRoundingActiveLabel };
			ToolOutTypeSelect = new NumericalShaftEdgeTypeSelect{ Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ToolOutTypeLabel };
			ToolOutLocationSelect = new StepToolOutLocationSelect{ Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ToolOutLocationLabel };
			StepToolOutStandardSelect = new StepToolOutStandardSelect{ Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ToolOutStandardLabel };
			ToothUseTypeGOST14775Select = new ToothUseTypeSelect{ Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ToothGearing };
			ToothAngleTypeOST111144Select = new ToothAngleTypeSelect{ Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ToothTypeLabel };
			StressOptionDIN509Select = new StressOptionSelect{ Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ToothLoadStressLabel };
			RadiiSerieDIN509Select = new RadiiSerieSelect{ Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_SerieRadiusLabel };
			ThreadPitchGOST10549Select = new ThreadPitchSelect{ Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ThreadPitchValueLabel };
			ModuleOST111144Select = new ModuleOST111144Select{ Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_ToothModuleOSTLabel };
			ToolOutTypeGOST10549Select = new GOST10549ToolOutTypeSelect{ Label = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_TypeEdgeTooloutForm };
			
			paramsLayout.SetControlsToGridRow( 0, EdgeTypeLabel, EdgeTypeSelect );
			paramsLayout.SetAutoWidth();

			// Hides edge type entries 4 to 6, as the chamfer and rounding panels do.
			EdgeTypeSelect.Items[6].IsVisible = false;
			EdgeTypeSelect.Items[4].IsVisible = false;
			EdgeTypeSelect.Items[5].IsVisible = false;

			Parent.Add( paramsLayout );
			// The frame stacks, from top to bottom: the standard-specific inputs, the location
			// selector, then groups of offsets, depths, lean angles, roundings and machining
			// allowances. Separators divide the groups. Reordering this argument list changes the
			// on-screen order.
			FrameControl paramsFrame = new FrameControl { HeaderText = TFlex.Gears.Plugin.Properties.Resources.IDS_Shaft_Geometry_StandardDimensionsFrameLabel };
			paramsFrame.AddControlsToParrent( NumberA1GOST14775, NumberA2FactorGOST14775, ToothWidthGOST14775, ToothUseTypeGOST14775Select, StressOptionDIN509Select, ToothAngleTypeOST111144Select, ModuleOST111144Select, RadiiSerieDIN509Select, ThreadPitchGOST10549Select, ToolOutTypeGOST10549Select, ToolOutLocationSelect, StandardSettingsSeparator, OffsetFromCylinderRelatedLine, OffsetFromFaceRelatedLine, ToothBottomDiameter, OffsetSeparator, DepthCylinder, FaceDepth, DepthSeparator, CylinderRelatedAngle, FaceRelatedAngle, DepthSeparator, RoundingCylinderSide, RoundingFaceSide, AngleRounding, IsAngleRoundingActive, AngleSeparator, MachiningAllowanceOnFace_z, MachiningAllowanceOnCylinder_z, AsWorkpieceFace, AsWorkpieceCylinder );
			// The top-level order is the standard selector, the location selector and the type
			// selector, followed by the frame.
			Parent.AddControlsToParrent( StepToolOutStandardSelect, ToolOutLocationSelect, ToolOutTypeSelect, ToolOutTypeSelect, paramsFrame);
			// Registers the toggles, the selectors and several numerics for change notification.
			// The other numerics are only created through AddNumeric.
			dialogEvents.SubscribeControlsToChanges( AsWorkpieceFace, StepToolOutStandardSelect, AsWorkpieceCylinder, ToolOutLocationSelect, ToolOutTypeSelect, DepthCylinder, IsAngleRoundingActive, 
				NumberA1GOST14775, NumberA2FactorGOST14775, ToothWidthGOST14775, ToothUseTypeGOST14775Select, StressOptionDIN509Select, ToothAngleTypeOST111144Select, ModuleOST111144Select, RadiiSerieDIN509Select, ThreadPitchGOST10549Select, ToolOutTypeGOST10549Select, ToolOutLocationSelect );
		}

		/// <summary>
		/// Exchanges tool-out data with a ToolOutInput and returns at once for any other input
		/// type. Selector values are assigned back first, and then each numeric receives its
		/// parameter object. The type selector receives the whole input, not a single field.
		/// </summary>
		public override void UpdateData( EdgeElementInputBase input, bool isSaved )
		{
			var toolOutParams = input as ToolOutInput;
			if( toolOutParams == null )
				return;
			// The owning step is read once here and used only for the range and hint updates at
			// the end.
			var step = toolOutParams.GetOwnerStep();

			toolOutParams.Standard = StepToolOutStandardSelect.UpdateData( toolOutParams.Standard, isSaved );
			toolOutParams.Surface = ToolOutLocationSelect.UpdateData( toolOutParams.Surface, isSaved );
			toolOutParams.ToothUseType = ToothUseTypeGOST14775Select.UpdateData( toolOutParams.ToothUseType, isSaved );
			toolOutParams.StressOption = StressOptionDIN509Select.UpdateData( toolOutParams.StressOption, isSaved );
			toolOutParams.RSerie = RadiiSerieDIN509Select.UpdateData( toolOutParams.RSerie, isSaved );
			toolOutParams.ThreadPitch = ThreadPitchGOST10549Select.UpdateData( toolOutParams.ThreadPitch, isSaved );
			toolOutParams.ToothTypeForOST = ToothAngleTypeOST111144Select.UpdateData( toolOutParams.ToothTypeForOST, isSaved );
			toolOutParams.ModuleOST = ModuleOST111144Select.UpdateData( toolOutParams.ModuleOST, isSaved );
			OffsetFromFaceRelatedLine.UpdateData( toolOutParams.OffsetFromFaceRelatedLine, isSaved );
			OffsetFromCylinderRelatedLine.UpdateData( toolOutParams.OffsetFromCylinderRelatedLine, isSaved );
			MachiningAllowanceOnFace_z.UpdateData( toolOutParams.MachiningAllowanceOnFace_z, isSaved );
			MachiningAllowanceOnCylinder_z.UpdateData( toolOutParams.MachiningAllowanceOnCylinder_z, isSaved );
			FaceDepth.UpdateData( toolOutParams.FaceDepth, isSaved );
			DepthCylinder.UpdateData( toolOutParams.CylinderDepth, isSaved );
			CylinderRelatedAngle.UpdateData( toolOutParams.CylinderRelatedAngle, isSaved );
			FaceRelatedAngle.UpdateData( toolOutParams.FaceRelatedAngle, isSaved );
			RoundingCylinderSide.UpdateData( toolOutParams.RoundingCylinderSide, isSaved );
			RoundingFaceSide.UpdateData( toolOutParams.RoundingFaceSide, isSaved );
			AngleRounding.UpdateData( toolOutParams.AngleRounding, isSaved );
			ToothBottomDiameter.UpdateData( toolOutParams.ToothOrThreadBottomDiameter, isSaved );
			NumberA1GOST14775.UpdateData( toolOutParams.NumberA1GOST14775, isSaved );
			NumberA2FactorGOST14775.UpdateData( toolOutParams.NumberA2Factor, isSaved );
			ToothWidthGOST14775.UpdateData( toolOutParams.ToothWidth, isSaved );
			ToolOutTypeSelect.UpdateData( toolOutParams, isSaved );

			// The three toggles are only loaded from the input here; this method has no
			// save-direction branch for them.
			if( !isSaved )
			{
				AsWorkpieceFace.Load( toolOutParams.AsWorkpieceFace );
				AsWorkpieceCylinder.Load( toolOutParams.AsWorkpieceCylinder );
				IsAngleRoundingActive.Load( toolOutParams.AngleRoundingDependent );
			}
			
			// Runs after every control holds current data, in both directions, and receives the
			// whole dialog.
			toolOutParams.GeometryCalculator.ControlSettings( this );
			// Each call passes the LeftEdge-named parameter identifier. The edge to inspect is
			// chosen inside SetRangeAndLimits from Side.
			SetRangeAndLimits( MachiningAllowanceOnCylinder_z, step, ShaftGeometryParameters.LeftEdgeMachiningAllowanceOnCylinder );
			SetRangeAndLimits( MachiningAllowanceOnFace_z, step, ShaftGeometryParameters.LeftEdgeMachiningAllowanceOnFace );
			SetRangeAndLimits( CylinderRelatedAngle, step, ShaftGeometryParameters.LeftEdgeCylinderRelatedAngle );
			SetRangeAndLimits( FaceRelatedAngle, step, ShaftGeometryParameters.LeftEdgeFaceRelatedAngle );
			SetRangeAndLimits( OffsetFromFaceRelatedLine, step,  ShaftGeometryParameters.LeftEdgeOffsetFromRelatedFace );
			SetRangeAndLimits( OffsetFromCylinderRelatedLine, step, ShaftGeometryParameters.LeftEdgeOffsetFromRelatedCylinder );
			SetRangeAndLimits( FaceDepth, step,ShaftGeometryParameters.LeftEdgeFaceDepth );
			SetRangeAndLimits( RoundingCylinderSide, step, ShaftGeometryParameters.LeftEdgeRoundingCylinderSide );
			SetRangeAndLimits( RoundingFaceSide, step, ShaftGeometryParameters.LeftEdgeRoundingFaceSide );
			SetRangeAndLimits( AngleRounding, step, ShaftGeometryParameters.LeftEdgeAngleRounding );
			SetRangeAndLimits( ToothBottomDiameter, step, ShaftGeometryParameters.LeftEdgeToothOrThreadBottomDiameter );
			SetRangeAndLimits( NumberA1GOST14775, step, ShaftGeometryParameters.LeftEdgeNumberA1 );
			SetRangeAndLimits( NumberA2FactorGOST14775, step, ShaftGeometryParameters.LeftEdgeNumberA2Factor);
			SetRangeAndLimits( ToothWidthGOST14775, step, ShaftGeometryParameters.LeftEdgeToothWidth );
		}

		/// <summary>
		///  Минимумы и максимумы высчитанных параметров.
		/// </summary>
		private void SetRangeAndLimits( NumericInputControl numeric, ShaftStepInput step, ShaftGeometryParameters param)
		{
			// Picks the step's left or right edge according to Side. If that edge is not a
			// ToolOutInput, the method returns and the numeric keeps its previous range and hint.
			if( Side == EditedEdge.Left )
			{
				if( !( step.LeftEdge is ToolOutInput ) )
					return;
			}
			else
			{
				if( !( step.RightEdge is ToolOutInput ) )
					return;
			}
			// The calculator receives the whole step, the parameter identifier and the side. It
			// returns a range and a hint, which are copied onto the numeric.
			var hintAndLimits = ShaftGeometryHintAndLimitsCalculator.HintsForNotParamtrizedDimеnsions( step, param, Side );
			numeric.Range = hintAndLimits.Range;
			numeric.HintText = hintAndLimits.Hint;
		}
	}

	/// <summary>
	/// Panel for a disk step with no edge. It shows only the edge type row and has no parameters.
	/// UpdateData is empty, so nothing is exchanged in either direction.
	/// </summary>
	class DiskStepNoEdgeDialog : ShaftStepEdgeBaseDialog
	{
		internal override EdgeElements Type => EdgeElements.DiskStepNoEdge;

		public DiskStepNoEdgeDialog( DialogEvents dialogEvents, EditedEdge side ) : base( side )
		{
			EdgeTypeSelect.Load( EdgeElements.DiskStepNoEdge );
			dialogEvents.SubscribeToChanges( EdgeTypeSelect );
			GridControl paramsLayout = new GridControl( "DiskStepNoEdgeDialogGrid", 1, 2 );
			paramsLayout.SetControlsToGridRow( 0, EdgeTypeLabel, EdgeTypeSelect );
			paramsLayout.SetAutoWidth();
			// Hides entries 0 to 3, the reverse of the other three panels, which hide 4 to 6.
			EdgeTypeSelect.Items[0].IsVisible = false;
			EdgeTypeSelect.Items[2].IsVisible = false;
			EdgeTypeSelect.Items[1].IsVisible = false;
			EdgeTypeSelect.Items[3].IsVisible = false;
			Parent.Add( paramsLayout );
		}
		public override void UpdateData( EdgeElementInputBase input, bool isSaved ){}
	}
	#endregion
}
