/*
 * Command that edits an existing spline joint operation: the working object starts from settings
 * and is then deep-copied from the operation's const object, so the dialog opens with the stored
 * values. OK batches the document changes, runs the edit context and copies the edited joint into
 * the operation's volatile object. It then updates linked operations unless running as a
 * subcommand and refreshes file links. Cancel discards the batch.
 */
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.SplineJoints
{
	internal class EditSplineJointCommand : BaseSplineJointCommand
	{
		private readonly Document _document;

		public EditSplineJointCommand(ExternalOperation externalOperation, Document document)
			: base(LorroRex.CurrentInstance, document)
		{
			ExternalOperation = externalOperation;
			_document = document;
		}

		protected override SplineJoint CreateNewObject()
		{
			var proxy = base.CreateNewObject();
			// If the operation holds no SplineJoint, the settings-based new object is edited
			// instead.
			var edittedproxy = ExternalOperation.ConstObject as SplineJoint;
			if (edittedproxy != null)
			{
				proxy.DeepAssign(edittedproxy, true);
			}
			return proxy;
		}

		protected override void OnOk()
		{
			var changeHandler = Object.DocumentChangeHandler;
			changeHandler?.BeginChanges();

			var splineJoint = _dialogHandler.SplineJoint;
			var obj = splineJoint.Input;

			var extOp = _dialogHandler.Context.Owner;
			// Here the intermediate calculation is cleaned before base OnOk, whereas the create
			// command cleans it after.
			_dialogHandler.IntermediateCalculation.Cleanup();
			base.OnOk();
			_dialogHandler.Context.Run();

			var volatileExtOp = extOp?.VolatileObject as SplineJoint;
			volatileExtOp?.DeepAssign(splineJoint, true);
			if (!Plugin.IsSubcommand)
			{
				GearingAndJointHelper.UpdateLinkedExternalOperations(extOp, _document, changeHandler);
			}

			changeHandler?.EndChanges(extOp);
			Document.FileLinks.RefreshAll();
		}

		protected override SplineJointDialogHandler CreateDialogHandler()
		{
			var context = _dialogHandler?.Context ?? new EditSplineJointContext(Document, Object, ExternalOperation);
			var dialogMode = _dialogHandler?.DialogMode ?? DialogMode.Geometry;
			return new SplineJointDialogHandler(this, _dialog, context, dialogMode);
		}

		protected override void OnCancel()
		{
			base.OnCancel();
			Object.DocumentChangeHandler.CancelChanges();
		}
	}
}
