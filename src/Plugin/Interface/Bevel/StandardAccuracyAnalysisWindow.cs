/*
 * Builds a modal dialog with three tabs for GOST accuracy norms: kinematic, smoothness and
 * contact. Each tab shows the grid of its own control group. A change in any group is raised again
 * as this dialog's OnInputChanged, with the dialog as the sender. Loading and saving pass the gear
 * pair to the three groups in the same order as the tabs.
 */
using System;
using TFlex.Dialogs;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin.Interface.Bevel
{
	/// <summary>
	/// Анализ точности передачи по ГОСТ
	/// </summary>
	internal class StandardAccuracyAnalysisWindow : ModalDialog, IStandardAccuracyAnalysisWindow
	{
		private readonly AccuracyKinematicNormControls _kinematicNormControls;
		private readonly AccuracySmoothnessNormControls _smoothnessNormControls;
		private readonly AccuracyContactNormControls _contactNormControls;

		public event EventHandler OnInputChanged;

		public StandardAccuracyAnalysisWindow() : base(Resources.IDS_BevelAccuracyGostParameters_ParametersTitle)
		{
			_kinematicNormControls = new AccuracyKinematicNormControls();
			_smoothnessNormControls = new AccuracySmoothnessNormControls();
			_contactNormControls = new AccuracyContactNormControls();

			this.AppendTab(_kinematicNormControls.CoeffGrid, Resources.IDS_BevelAccuracyGostParameters_Kinematic);
			this.AppendTab(_smoothnessNormControls.CoeffGrid, Resources.IDS_BevelAccuracyGostParameters_Smothness);
			this.AppendTab(_contactNormControls.CoeffGrid, Resources.IDS_BevelAccuracyGostParameters_Contact);

			// All three groups feed one handler, so listeners cannot tell which tab changed.
			_kinematicNormControls.OnInputChanged += OnControlsInputChanged;
			_smoothnessNormControls.OnInputChanged += OnControlsInputChanged;
			_contactNormControls.OnInputChanged += OnControlsInputChanged;
		}

		private void OnControlsInputChanged(object sender, EventArgs e)
		{
			// The sender becomes the dialog and the arguments are empty. With no subscriber,
			// nothing happens.
			OnInputChanged?.Invoke(this, EventArgs.Empty);
		}

		public void LoadInput(BevelGearPair bevelGear, ComputedBevelData computedBevelData)
		{
			_kinematicNormControls.LoadInput(bevelGear, computedBevelData);
			_smoothnessNormControls.LoadInput(bevelGear, computedBevelData);
			_contactNormControls.LoadInput(bevelGear, computedBevelData);
		}

		/// <summary>
		/// Only the gear pair is written back. The computed data that LoadInput receives is not
		/// needed here.
		/// </summary>
		public void SaveInput(BevelGearPair bevelGear)
		{
			_kinematicNormControls.SaveInput(bevelGear);
			_smoothnessNormControls.SaveInput(bevelGear);
			_contactNormControls.SaveInput(bevelGear);
		}
	}
}
