/*
 * Runs the create-gear command. Parameters come from saved defaults, and a PreviewHandler rebuilds
 * a preview pair from the properties window while the user edits. Finishing removes the preview
 * and builds the real gearing. Version 1 cylindrical pairs go through CylindricalGearGenerator and
 * end the command; other versions use GearingConstruction.CreateNewGearing and, outside subcommand
 * mode, update linked operations and close the document change block.
 */
using System.Windows.Forms;
using TFlex.Command;
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Model;

namespace TFlex.Gears.Plugin
{
	internal class CreateGearCommand : GearCommand
	{
		private readonly PreviewHandler preview;

		public override int ID => 1;

		public CreateGearCommand(LorroRex gearsPlugin, Document document)
			: base(gearsPlugin, document)
		{
			preview = new PreviewHandler(document, gearsPlugin);
			ReloadGearPair();
			State = InputState.Default;

			// Prototype mode defaults to the subcommand flag and is overridden by the controls
			// handler's pair when a controls handler exists.
			bool isPrototypeMode = IsSubcommand;
			if (_controlsHandler != null)
				isPrototypeMode = _controlsHandler.GearPair.Parameters.PrototypeMode.IsConnectWithPlugin;

			UpdateAutomenu(isPrototypeMode);
			Exit += new ExitEventHandler(OnCreateGearCommandExit);
		}

		private void OnCreateGearCommandExit(object sender, ExitEventArgs e)
		{
			// The preview is removed on exit only when the command is not in preview state.
			if (InPreview == false)
				preview.RemovePreview();
		}

		protected virtual void ReloadGearPair()
		{
			GearPair = _gearPairDefaults.Load();
			if (Plugin.IsSubcommand)
				GearPair.Parameters.SetBySubcommandMode();
			_materialLoader.ReloadMaterialParameters(GearPair);
		}

		protected virtual void EditDocumentGearing(Document document)
		{
			// The preview is removed first so the real gearing is built without it. Parameters
			// then come from the controls handler's pair and, after that, from the window
			// controls.
			preview.RemovePreview();
			GearPair.LoadOnlyParameters(_controlsHandler.GearPair);
			gearsPropertiesWindow.UpdateGearPairFromControls(GearPair);
			if (Plugin.IsSubcommand)
				GearPair.Parameters.SetBySubcommandMode();
			_materialLoader.ReloadMaterialParameters(GearPair);
			if (LongBuildGearChecker.Check(GearPair))
			{
				DocumentChangesHandler handler = _controlsHandler.DocHandler;
				if (GearPair.Parameters.BuildVersion == CylindricalBuildVersion.Version1)
				{
					var generator = new CylindricalGearGenerator(GearPair, document, null);
					if (!generator.Run())
						AlertUtils.ShowError(Properties.Resources.IDS_FragmentEditErrorMessage);
					if (Plugin.IsSubcommand)
					{
						// In subcommand mode the result becomes the generated operation's pair, or
						// null when there is no operation or its object is not a GearPair.
						GearPair = generator.ExternalOperation?.ConstObject as GearPair;
					}
					else
					{
						GearingAndJointHelper.UpdateLinkedExternalOperations(generator.ExternalOperation, _document, handler);
						ExternalOperation = generator.ExternalOperation;
					}
					Terminate();
					return;
				}
				else
				{
					var operation = GearingConstruction.CreateNewGearing(document, GearPair, Owner);
					if (!Plugin.IsSubcommand)
					{
						Machinery.GearingAndJointHelper.UpdateLinkedExternalOperations(operation, _document, handler);
						ExternalOperation = operation;
						handler.EndChanges(operation);
					}
				}
			}
		}

		protected override void GearingFinishedEditing(Document document)
		{
			EditDocumentGearing(document);
			UpdateSelection();
		}

		protected override void PreviewGearing(Document document)
		{
			gearsPropertiesWindow.UpdateGearPairFromControls(GearPair);
			_materialLoader.ReloadMaterialParameters(GearPair);
			preview.Rebuild(GearPair);
			SelectFragments3D(preview.GetConstPair());
		}

		protected override void UpdateSelection()
		{
			base.UpdateSelection();

			var previewGear = preview.GetConstPair();
			if (previewGear != null)
				SelectFragments3D(previewGear);
		}

		protected override void RemovePreviewGearing()
		{
			preview.RemovePreview();
		}

		protected override void RebuildPreviewGearing()
		{
			gearsPropertiesWindow.UpdateGearPairFromControls(GearPair);
			// Unlike PreviewGearing, materials are not reloaded here and no selection is made.
			preview.Rebuild(GearPair);
		}
	}
}
