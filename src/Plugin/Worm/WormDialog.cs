/*
 * Builds every parameter section of the worm gear dialog around one shared DialogEvents instance
 * and exposes their root controls for layout. UpdateData then refreshes each section from the same
 * handler in a fixed order. Only the binding section also receives the model document.
 */
using System.Windows.Controls;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Worm;
using TFlex.Model;

namespace TFlex.Gears.Plugin.Worm
{
	internal class WormDialog
	{
		/// <summary>
		/// These sections are reached from outside only through their Parent properties.
		/// </summary>
		private readonly WormNominalParameters _nominalParameters;
		private readonly WormStandardizedParams _standardizedParams;
		private readonly WormToolParams _toolParams;
		private readonly WormCorrectionParams _correctionParams;
		private readonly WormPrecisionParams _precisionParams;

		public GroupControl GeometricParametersParent => this.GeometryCalcParams.Parent;
		public GroupControl MainGeometryParent => this.MainGeometryGrid.Parent;
		public BaseControl NominalParametersParent => _nominalParameters.Parent;

		public BaseControl StandardizedParametersParent => _standardizedParams.Parent;
		public BaseControl ToolParamsParent => _toolParams.Parent;
		public BaseControl CorrectionParamsParent => _correctionParams.Parent;
		public BaseControl PrecisionParamsParent => _precisionParams.Parent;

		internal WormStandardControllDialog StandardControllDialog { get; }
		public WormBindingParams BindingParams { get; }
		public GeometryCalcParams GeometryCalcParams { get; }
		public WormMainGeometryParams MainGeometryGrid { get; }
		internal WormAccuracyDialog AccuracyDialog { get; }
		public OperatingParams Operating { get; }
		internal WormStrengthParams StrengthParams { get; }
		/// <summary>
		/// The property initializer runs before the constructor body, so every section below
		/// receives this already created instance.
		/// </summary>
		public DialogEvents DialogEvents { get; } = new DialogEvents();

		/// <summary>
		/// Sections are only constructed here; none is filled from a handler until UpdateData is
		/// called.
		/// </summary>
		internal WormDialog()
		{
			GeometryCalcParams = new GeometryCalcParams(DialogEvents);
			MainGeometryGrid = new WormMainGeometryParams(DialogEvents);
			_nominalParameters = new WormNominalParameters();
			_standardizedParams = new WormStandardizedParams(DialogEvents);
			_toolParams = new WormToolParams(DialogEvents);
			BindingParams = new WormBindingParams(DialogEvents);
			_correctionParams = new WormCorrectionParams(DialogEvents);
			_precisionParams = new WormPrecisionParams(DialogEvents);
			StandardControllDialog = new WormStandardControllDialog(DialogEvents);
			Operating = new OperatingParams(DialogEvents);
			StrengthParams = new WormStrengthParams(DialogEvents);
			AccuracyDialog = new WormAccuracyDialog(DialogEvents);
		}
				
		/// <summary>
		/// Each of the twelve sections is refreshed once, in the same order as in the constructor,
		/// with the accuracy dialog last.
		/// </summary>
		public void UpdateData(WormDialogHandler dialogHandler, Document document)
		{
			GeometryCalcParams.UpdateData(dialogHandler);
			MainGeometryGrid.UpdateData(dialogHandler);
			_nominalParameters.UpdateData(dialogHandler);
			_standardizedParams.UpdateData(dialogHandler);
			_toolParams.UpdateData(dialogHandler);
			// Only the binding section needs the document, which is passed through unchanged.
			BindingParams.UpdateData(dialogHandler, document);
			_correctionParams.UpdateData(dialogHandler);
			_precisionParams.UpdateData(dialogHandler);
			StandardControllDialog.UpdateData(dialogHandler);
			Operating.UpdateData(dialogHandler);
			StrengthParams.UpdateData(dialogHandler);
			AccuracyDialog.UpdateData(dialogHandler);
		}
	}
}
