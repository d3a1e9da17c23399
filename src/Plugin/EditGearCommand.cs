/*
 * Edits an existing gear external operation. Two copies of its pair are taken at start: GearPair
 * is edited, and _startupPair keeps the original state. Each preview rebuilds the real operation
 * and marks it for reverting, so exiting without finishing rebuilds from _startupPair; finishing
 * clears that mark and terminates. Rebuilds use CylindricalGearGenerator when the build version is
 * above zero or the user agrees to convert prototypes, and GearingConstruction.EditAll otherwise.
 */
using TFlex.Command;
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Model;
using TFlex.Model.Model3D;
using Resources = TFlex.Gears.Plugin.Properties.Resources;

namespace TFlex.Gears.Plugin
{
	internal class EditGearCommand : GearCommand
	{
		private readonly ExternalOperation _owner;
		private readonly GearPair _startupPair;
		private bool _revertPairOnExit;

		public override int ID => 1;

		public EditGearCommand(LorroRex OwnerPlugin, ExternalOperation externalOperation, Document document)
			: base(OwnerPlugin, document)
		{
			_owner = externalOperation;
			GearPair = CreateGearPair();
			_startupPair = CreateGearPair();
			_materialLoader.ReloadMaterialParameters(GearPair);
			// Prototype mode stays true unless the operation's const object is a GearPair, in
			// which case that pair's setting is used.
			bool isPrototypeMode = true;
			if (externalOperation.ConstObject is GearPair)
				isPrototypeMode = (externalOperation.ConstObject as GearPair).Parameters.PrototypeMode.IsConnectWithPlugin;
			UpdateAutomenu(isPrototypeMode);
			ExternalOperation = externalOperation;
			Exit += new ExitEventHandler(OnExit);
		}

		private void OnExit(object sender, ExitEventArgs e)
		{
			if (_revertPairOnExit)
			{
				GearPair.RevokeReferences();
				if (GearPair.Parameters.BuildVersion > 0)
				{
					var generator = new CylindricalGearGenerator(_startupPair, _document, _owner);
					generator.Run();
				}
				else
				{
					var startupGear = GearingConstruction.FromExistingOperation(_document, _startupPair, Owner, _owner);
					startupGear?.EditAll();
				}
			}
			if (InPreview)
				_document.FileLinks.RefreshNonActual();
		}

		private GearPair CreateGearPair()
		{
			var pair = new GearPair();
			// Copies parameters and references from the operation's pair, then revokes the
			// references on that pair. Where a pinion or gear object is unset but its LCS is set,
			// the LCS is used as the object.
			var constPair = _owner.ConstObject as GearPair;
			pair.Assign(constPair);
			pair.ApplyReferences(constPair);
			constPair.RevokeReferences();
			if (constPair.PinionObject.Value == null && constPair.PinionLCS.Value != null)
				pair.PinionObject.Value = constPair.PinionLCS.Value;
			if (constPair.GearObject.Value == null && constPair.GearLCS.Value != null)
				pair.GearObject.Value = constPair.GearLCS.Value;
			return pair;
		}

		protected virtual void EditDocumentGearing(Document document, bool isPreview = false)
		{
			DocumentChangesHandler docHandler = GearPair.DocumentChangeHandler;
			docHandler?.BeginChanges();
			GearPair.LoadOnlyParameters(_controlsHandler.GearPair);
			gearsPropertiesWindow.UpdateGearPairFromControls(GearPair);
			_materialLoader.ReloadMaterialParameters(GearPair);
			if (LongBuildGearChecker.Check(GearPair))
			{
				// With build version zero this asks the user on every call, previews included.
				bool prototypesShouldBeUpdated = CylindricalCheck.AskUpdatePrototypes(GearPair.Parameters.BuildVersion);
				if (prototypesShouldBeUpdated || GearPair.Parameters.BuildVersion > 0)
				{
					var generator = new CylindricalGearGenerator(GearPair, _document, _owner, prototypesShouldBeUpdated);
					if (!generator.Run())
						AlertUtils.ShowError(Resources.IDS_FragmentEditErrorMessage);
					if (!Plugin.IsSubcommand)
						GearingAndJointHelper.UpdateLinkedExternalOperations(generator.ExternalOperation, _document, docHandler);
					// The pair is recreated from the operation after rebuilding so it matches the
					// regenerated state. In preview, the document change handler is carried over
					// to the new pair.
					GearPair = CreateGearPair();
					if (isPreview)
						GearPair.DocumentChangeHandler = docHandler;
					return;
				}
				var currentGear = GearingConstruction.FromExistingOperation(document, GearPair, Owner, _owner);
				currentGear?.EditAll();
				GearPair = CreateGearPair();
				if (isPreview)
					GearPair.DocumentChangeHandler = docHandler;
				if (!Plugin.IsSubcommand)
					GearingAndJointHelper.UpdateLinkedExternalOperations(_owner, _document, docHandler);
			}
		}

		protected override void GearingFinishedEditing(Document document)
		{
			EditDocumentGearing(document);
			// Clearing the flag before Terminate means OnExit does not restore the startup pair
			// after a finished edit.
			_revertPairOnExit = false;
			Terminate();
			PropertiesWindow.EnableHeaderButton(PropertiesWindowHeaderButton.Reset, false);
		}

		protected override void PreviewGearing(Document document)
		{
			base.PreviewGearing(document);
			// Set before editing so that an exit after any preview restores the startup pair.
			_revertPairOnExit = true;
			EditDocumentGearing(_document, true);
		}

		protected override void UpdateSelection()
		{
			base.UpdateSelection();
			SelectFragments3D(GearPair);
		}

		protected override void PrepareControls(Controls controls)
		{
			base.PrepareControls(controls);
			controls.LockControlsForEditMode(GearPair);
		}
	}
}
