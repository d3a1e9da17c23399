/*
 * Puts the gear controls into a modal dialog. The constructor builds ModalDialogControls and adds
 * six pages, one per group. ShowDialog locks the binding grid before the dialog opens, and gear
 * pair values are read back through the same controls object.
 */
using TFlex.Dialogs;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
	internal class GeneralDialog : ModalDialog
	{
		//---------------------------------------------------------------------
		public ModalDialogControls ModalDialogControls { get; set; }
		//---------------------------------------------------------------------
		public GeneralDialog( string title, Document document ) : base( title )
		{
			// This dialog always uses the static StandardValuesLoader.Instance, whereas the
			// properties window is given a loader by its caller.
			ModalDialogControls = new ModalDialogControls( StandardValuesLoader.Instance, document );
			Pages.Add( new ModalDialogPage( ModalDialogControls.MainGroup ) );
			Pages.Add( new ModalDialogPage( ModalDialogControls.PrecisionGroup ) );
			Pages.Add( new ModalDialogPage( ModalDialogControls.StandardizedGearingAnalysisGroup ) );
			Pages.Add( new ModalDialogPage( ModalDialogControls.AccuracyCorrectionGroup ) );
			Pages.Add( new ModalDialogPage( ModalDialogControls.StrengthAnalysisGroup ) );
			Pages.Add( new ModalDialogPage( ModalDialogControls.CalculatedParametersGroup ) );
		}
		//---------------------------------------------------------------------
		internal void UpdateGearPairFromControls( GearPair gearPair )
		{
			ModalDialogControls.Controls.UpdateGearPairFromControls( gearPair );
		}
		//---------------------------------------------------------------------
		public override bool ShowDialog()
		{
			// LockAll runs on every call, before the base class shows the dialog, so the binding
			// grid is locked each time the dialog opens.
			ModalDialogControls.Controls.BindingGridControl.LockAll();
			return base.ShowDialog();
		}
		//---------------------------------------------------------------------
	}
	//-------------------------------------------------------------------------
}
