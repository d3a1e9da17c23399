/*
 * Command that creates a new spline joint: the object is built from settings and then overwritten
 * with default input, and the dialog handler gets a creation context. OK runs that context inside
 * one document change batch. The resulting operation's volatile object then receives the edited
 * joint, linked operations are updated outside subcommand mode, and file links are refreshed.
 * Cancel discards the pending changes.
 */
using System;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;

namespace TFlex.Gears.Plugin.SplineJoints
{
	internal class CreateSplineJointCommand : BaseSplineJointCommand
	{
		public CreateSplineJointCommand(Document document)
			: base(LorroRex.CurrentInstance, document)
		{
		}

		protected override SplineJoint CreateNewObject()
		{
			var proxy = base.CreateNewObject();

			// Иначе будет задан радиус цилиндра вписанного, а не описанного
			//параметры заданы по дефолту, т.к.значения из настроек добавляют сюда уже другие значения
			try
			{
				// Any exception from default initialization is swallowed, leaving the
				// settings-based values in place.
				Spline.SplineGeometry.InitializeDefaultInput(proxy.Input);
			}
			catch (Exception)
			{
			}

			return proxy;
		}

		protected override SplineJointDialogHandler CreateDialogHandler()
		{
			// An existing context and mode are reused when the properties window is rebuilt, so
			// the dialog keeps its state.
			var context = _dialogHandler?.Context ?? new SplineJointCreateContext(Document, Object);
			var dialogMode = _dialogHandler?.DialogMode ?? DialogMode.Geometry;
			return new SplineJointDialogHandler(this, _dialog, context, dialogMode);
		}

		protected override void OnOk()
		{
			var changeHandler = Object.DocumentChangeHandler;
			changeHandler?.BeginChanges();

			var splineJoint = _dialogHandler.SplineJoint;
			//Здесь вызывается OnOk самого предка
			base.OnOk();
			//------- Завершение макроса -------------
			_dialogHandler.IntermediateCalculation.Cleanup();
			_dialogHandler.Context.Run();
			if (Plugin.IsSubcommand)
			{
				// In subcommand mode, Object is switched to the const object of the operation
				// produced by the run.
				Object = _dialogHandler.Context.Owner.ConstObject as SplineJoint;
			}

			var extOp = _dialogHandler.Context.Owner;
			var volatileExtOp = extOp?.VolatileObject as SplineJoint;
			volatileExtOp?.DeepAssign(splineJoint, true);
			if (!Plugin.IsSubcommand)
			{
				GearingAndJointHelper.UpdateLinkedExternalOperations(extOp, Document, changeHandler);
			}

			changeHandler?.EndChanges(extOp);
			Document.FileLinks.RefreshAll();
		}

		protected override void OnCancel()
		{
			base.OnCancel();
			Object.DocumentChangeHandler.CancelChanges();
		}
	}
}
