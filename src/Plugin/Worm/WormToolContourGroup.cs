/*
 * Builds the tool source-contour frame for the worm dialog in either an editable or a fully
 * read-only form. It also refreshes the frame's values and visibility from a WormDialogHandler.
 * The constructor creates all controls through AddNumeric, which applies the read-only flag
 * uniformly. UpdateData fills them from ToolInput and GloboidToolInput, and for Gost19650 it also
 * fills them from computed standard parameters.
 */
using TFlex.Dialogs;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormToolContourGroup
	{
		/// <summary>
		/// When true, AddNumeric makes every control read-only, and UpdateData does nothing once
		/// the handler is saved.
		/// </summary>
		private readonly bool _isReadonly;
		internal FrameControl ParentFrame { get; }
		internal NumericInputControl DepthCoeff { get; }
		internal NumericInputControl AddendumCoeff { get; }
		internal NumericInputControl DedendumCoeff { get; }
		internal NumericInputControl ThicknessCoeff { get; }
		internal NumericInputControl CurvatureCoeff { get; }
		internal NumericInputControl DiameterQuotient { get; }
		internal NumericInputControl TeethNumber { get; }
		internal NumericInputControl Module { get; }
		internal NumericInputControl ReferenceLeadAngle { get; }
		internal NumericInputControl AddendumCoefficientToolWorm { get; }
		internal NumericInputControl RadiusCoefficientToolWorm { get; }

		internal WormToolContourGroup(bool isReadonly)
		{
			_isReadonly = isReadonly;
			ParentFrame = new FrameControl
			{
				HeaderText = Resources.IDS_WormGearing_Nominal_ToolContour
			};

			DepthCoeff = AddNumeric(Constants.WormNominalToolSourceContour.DepthCoeff);
			AddendumCoeff = AddNumeric(Constants.WormNominalToolSourceContour.AddendumCoeff);
			// DedendumCoeff, Module and ReferenceLeadAngle are forced read-only whatever
			// _isReadonly is. UpdateData fills them only from computed Gost19650 tool parameters.
			DedendumCoeff = AddNumeric(Constants.WormNominalToolSourceContour.DedendumCoeff, true);
			ThicknessCoeff = AddNumeric(Constants.WormNominalToolSourceContour.ThicknessCoeff);
			CurvatureCoeff = AddNumeric(Constants.WormNominalToolSourceContour.CurvatureCoeff);
			DiameterQuotient = AddNumeric(Constants.WormNominalToolSourceContour.DiameterQuotient);
			TeethNumber = AddNumeric(Constants.WormNominalToolSourceContour.TeethNumber);
			// Set after AddNumeric, which builds the control without it, so only the teeth number
			// is marked integral.
			TeethNumber.IsIntegral = true;
			Module = AddNumeric(Constants.WormNominalToolSourceContour.Module, true);
			ReferenceLeadAngle = AddNumeric(Constants.WormNominalToolSourceContour.ReferenceLeadAngle, true);

			Module.SetNumericPrecisionByGeneralSettings();
			ReferenceLeadAngle.SetNumericPrecisionByGeneralSettings();

			AddendumCoefficientToolWorm = AddNumeric(Constants.GloboidWormNominalToolSourceContour.AddendumCoefficientToolWorm);
			RadiusCoefficientToolWorm = AddNumeric(Constants.GloboidWormNominalToolSourceContour.RadiusCoefficientToolWorm);
		}

		/// <summary>
		/// The argument is ORed with the instance flag, so isReadOnly=false on a read-only group
		/// still yields a read-only control. Example: false || true gives true, so the control is
		/// disabled, its lock tool is hidden and LockBehavior is Nothing. An editable control shows
		/// the lock tool and locks Everything.
		/// </summary>
		private NumericInputControl AddNumeric(Constants.ParameterNameInfo info, bool isReadOnly = false)
		{
			isReadOnly = isReadOnly || _isReadonly;
			return ParentFrame.Add(new NumericInputControl
			{
				Unit = info.Unit,
				HintText = info.Name,
				Label = info.Symbol,
				AllowVariable = true,
				IsEnabled = !isReadOnly,
				LockMode = isReadOnly ? ToolVisibility.Hidden : ToolVisibility.Visible,
				LockBehavior = isReadOnly ? ControlLockBehavior.Nothing : ControlLockBehavior.Everything,
			});
		}

		/// <summary>
		/// Example: a saved handler with _isReadonly true returns at once, leaving all values and
		/// visibility as they were. For an unsaved handler, the frame shows for Gost19650 or for a
		/// globoid Gost17696 worm. The three computed fields are set only under Gost19650 when
		/// computed data is present. A saved editable group skips that block and refreshes only the
		/// input-bound fields and the visibility rules at the end.
		/// </summary>
		internal void UpdateData(WormDialogHandler dialogHandler, bool isByGeneralPrecision = false)
		{
			var isGlobus = dialogHandler.Input.GeometryInput.CylindricalOrGloboid == WormType.Globoid;
			var isGost17696 = dialogHandler.Input.GeometryInput.GloboidWormCalcStandard == GloboidWormCalcStandard.Gost17696;
			if (dialogHandler.IsSaved && _isReadonly)
			{
				return;
			}

			var input = dialogHandler.Input;
			if (!dialogHandler.IsSaved)
			{
				var isGost19650 = input.GeometryInput.WormCalcStandard == WormCalcStandard.Gost19650;
				// && binds tighter than ||, so this reads as isGost19650 || (isGlobus &&
				// isGost17696).
				ParentFrame.IsVisible = isGost19650 || isGlobus && isGost17696;
				if (isGost19650)
				{
					var parameters = dialogHandler.ComputedWormData?.WormGearData.WormStandardGeometricalParameters;
					if (parameters != null)
					{
						DedendumCoeff.Set(parameters.ToolGost.DedendumCoeff_star_hf1, isByGeneralPrecision);
						Module.Set(parameters.ToolGost.Module_m0, isByGeneralPrecision);
						ReferenceLeadAngle.Set(parameters.AngleInDg.ReferenceLeadAngle_gamma0, isByGeneralPrecision);
					}
				}
			}

			var toolInput = input.ToolInput;
			var globoidToolInput = input.GloboidToolInput;

			DepthCoeff.UpdateData(toolInput.DepthCoeff, dialogHandler.IsSaved, isByGeneralPrecision);
			AddendumCoeff.UpdateData(toolInput.AddendumCoeff, dialogHandler.IsSaved, isByGeneralPrecision);
			ThicknessCoeff.UpdateData(toolInput.ThicknessCoeff, dialogHandler.IsSaved, isByGeneralPrecision);
			CurvatureCoeff.UpdateData(toolInput.CurvatureCoeff, dialogHandler.IsSaved, isByGeneralPrecision);
			DiameterQuotient.UpdateData(toolInput.DiameterQuotient, dialogHandler.IsSaved, isByGeneralPrecision);
			TeethNumber.UpdateData(toolInput.TeethNumber, dialogHandler.IsSaved, isByGeneralPrecision);

			// The cylindrical contour controls, including the three computed ones, hide for any
			// globoid worm. The two globoid tool coefficients show only for globoid Gost17696.
			var controls = new[] { DepthCoeff, AddendumCoeff, DedendumCoeff, ThicknessCoeff, CurvatureCoeff, DiameterQuotient, TeethNumber, Module, ReferenceLeadAngle };
			foreach (var control in controls)
			{
				control.IsVisible = !isGlobus;
			}

			AddendumCoefficientToolWorm.UpdateData(globoidToolInput.GostReferenceAddendumCoefficientToolWorm_ha10, dialogHandler.IsSaved, isByGeneralPrecision);
			RadiusCoefficientToolWorm.UpdateData(globoidToolInput.GostTipRadiusCoefficientToolWorm_rok10, dialogHandler.IsSaved, isByGeneralPrecision);
			AddendumCoefficientToolWorm.IsVisible = isGlobus && isGost17696;
			RadiusCoefficientToolWorm.IsVisible = isGlobus && isGost17696;
		}
	}
}
