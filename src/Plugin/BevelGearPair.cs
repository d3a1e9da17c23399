/*
 * Represents a bevel gear pair inside a 3D model operation. It holds eight reference slots (pinion
 * and wheel fragments, binding objects and LCSs, pitch cone tip LCSs) and a GearingInput parameter
 * set that drives the geometry. MakeGeometry reports success only when no regeneration flag is set
 * and the parameters are acceptable; while a document optimization runs, it first rebuilds the
 * gearing from a deep copy. Edits, freezing and prototype-mode switching work on copies or on the
 * volatile object inside document change blocks. Persistence and equality go through
 * ParameterSerializer and cover only the parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TFlex.Model;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.ProxyObjects;
using Properties = TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
	internal class BevelGearPair : ProxyOperation, ILongRunningOperation, IMaterialParamsHolder
	{
		/// <summary>
		/// Each value is the integer id passed to the matching ReferenceHolder in Init, so
		/// renumbering a value changes which slot that holder uses.
		/// </summary>
		internal enum References
		{
			PinionFragment,
			WheelFragment,
			PinionBindingObject,
			PinionBindingLCS,
			WheelBindingObject,
			WheelBindingLCS,
			PinionPitchConeTipLSC,
			WheelPitchConeTipLSC,
		}

		public ReferenceHolder<Fragment3D> PinionFragment;
		public ReferenceHolder<Fragment3D> WheelFragment;
		public ReferenceHolder<Object3D> PinionBindingObject;
		public ReferenceHolder<LCS> PinionBindingLCS;
		public ReferenceHolder<Object3D> WheelBindingObject;
		public ReferenceHolder<LCS> WheelBindingLCS;
		public ReferenceHolder<PointsLCS> PinionPitchConeTipLSC;
		public ReferenceHolder<PointsLCS> WheelPitchConeTipLSC;

		public static readonly int ParametersOffset = 1000;
		/// <summary>
		/// Set from Parameters.CheckVariablesChanged in MakeGeometry and cleared only by
		/// ClearRegenerationFlags; Assign copies it along with _undoTriggered.
		/// </summary>
		private bool _variablesChanged = false;
		/// <summary>
		/// Set by OnUndoAction when rebuilding on undo is switched off; while true,
		/// ShouldRegenerate is true and MakeGeometry reports failure.
		/// </summary>
		private bool _undoTriggered = false;

		public GearingInput Parameters { get; set; }

		/// <summary>
		/// Passed to Parameters.CheckVersion in Init and used as the object's serialization
		/// version.
		/// </summary>
		protected override int Version => 12;

		protected override int TypeID => 4;

		protected override string TypeName => Properties.Resources.IDS_ProxyObjectNames_BevelGearPair;

		protected override int IconID => 0;

		public override bool CanBeSuppressed => false;
		public bool IsGeometryFrozen
		{
			get => Parameters.IsGeometryFrozen;
			set => Parameters.IsGeometryFrozen = value;
		}

		public bool IsBodyPrototypeMode
		{
			get => Parameters.IsBodyPrototypeMode;
			set => Parameters.IsBodyPrototypeMode = value;
		}

		public BevelGearPair()
		{
			Init();
		}

		public BevelGearPair(IntPtr ownerHandle) : base(ownerHandle)
		{
			Init();
		}

		internal DocumentChangesHandler DocumentChangeHandler { get; private set; }

		internal void UpdateChangeHandler(DocumentChangesHandler changeHandler)
		{
			DocumentChangeHandler = changeHandler;
		}

		internal void InitChangeHandler(Document doc, TFlex.Model.Model3D.ExternalOperation exOper)
		{
			DocumentChangeHandler = new DocumentChangesHandler(doc, exOper);
		}

		/// <summary>
		/// The holders are created before Parameters, because GearingInput receives this object and
		/// is then version-checked against Version.
		/// </summary>
		private void Init()
		{
			PinionFragment = new ReferenceHolder<Fragment3D>((int)References.PinionFragment,
				this);
			WheelFragment = new ReferenceHolder<Fragment3D>((int)References.WheelFragment,
				this);
			PinionBindingObject = new ReferenceHolder<Object3D>((int)References.PinionBindingObject,
				this);
			PinionBindingLCS = new ReferenceHolder<LCS>((int)References.PinionBindingLCS,
				this);
			WheelBindingObject = new ReferenceHolder<Object3D>((int)References.WheelBindingObject,
				this);
			WheelBindingLCS = new ReferenceHolder<LCS>((int)References.WheelBindingLCS,
				this);
			PinionPitchConeTipLSC = new ReferenceHolder<PointsLCS>((int)References.PinionPitchConeTipLSC,
				this);
			WheelPitchConeTipLSC = new ReferenceHolder<PointsLCS>((int)References.WheelPitchConeTipLSC,
				this);

			Parameters = new GearingInput(this);
			Parameters.CheckVersion(Version);
		}

		internal void LoadIntermediate(BevelGearData data)
		{
			Parameters.LoadIntermediate(data);
		}

		/// <summary>
		/// Uses the module as the only measure of cost, so a module of 120 counts as long-running
		/// and a module of 100 does not. A missing parameter set counts as not long-running.
		/// </summary>
		public bool IsLongRunning()
		{
			if (Parameters == null)
				return false;
			return (double)Parameters.GeometryCalcInput.Module > 100;
		}

		/// <summary>
		/// Copies parameters and flags, then takes over other's references and releases them on
		/// other, so afterwards only this object holds them.
		/// </summary>
		public void DeepAssign(BevelGearPair other)
		{
			Assign(other);
			ApplyReferences(other);
			other.RevokeReferences();
		}

		private void Assign(BevelGearPair other)
		{
			Parameters.Assign(other.Parameters);
			_variablesChanged = other._variablesChanged;
			_undoTriggered = other._undoTriggered;
		}

		/// <summary>
		/// Points every holder and the parameter references at the same objects other uses, without
		/// releasing anything on other.
		/// </summary>
		internal void ApplyReferences(BevelGearPair other)
		{
			PinionFragment.SetReference(other.PinionFragment.Value);
			WheelFragment.SetReference(other.WheelFragment.Value);
			PinionBindingObject.SetReference(other.PinionBindingObject.Value);
			PinionBindingLCS.SetReference(other.PinionBindingLCS.Value);
			WheelBindingObject.SetReference(other.WheelBindingObject.Value);
			WheelBindingLCS.SetReference(other.WheelBindingLCS.Value);
			PinionPitchConeTipLSC.SetReference(other.PinionPitchConeTipLSC.Value);
			WheelPitchConeTipLSC.SetReference(other.WheelPitchConeTipLSC.Value);

			Parameters.ApplyReferences(other.Parameters);
		}

		internal void RevokeReferences()
		{
			PinionFragment.ReleaseReference();
			WheelFragment.ReleaseReference();
			PinionBindingObject.ReleaseReference();
			PinionBindingLCS.ReleaseReference();
			WheelBindingObject.ReleaseReference();
			WheelBindingLCS.ReleaseReference();
			PinionPitchConeTipLSC.ReleaseReference();
			WheelPitchConeTipLSC.ReleaseReference();

			Parameters.ReleaseReferences();
		}

		/// <summary>
		/// Only Change, Create and Delete produce a handler; any other undo type passes null to
		/// FragmentBuildManager.
		/// </summary>
		protected override void OnUndoAction(UndoActionType type)
		{
			base.OnUndoAction(type);

			IOperationUndoRedoHandler undoHandler = null;
			switch (type)
			{
				case UndoActionType.Change:
					undoHandler = new OperationChanged(Operation);
					break;
				case UndoActionType.Create:
					undoHandler = new OperationCreated(Operation);
					break;
				case UndoActionType.Delete:
					undoHandler = new OperationDeleted(Operation);
					break;
			}
			FragmentBuildManager.Instance.AddChanged(undoHandler);
			if (!Settings.Instance.RebuildGearingOnUndo)
			{
				_undoTriggered = true;
			}
		}

		public bool ShouldRegenerate()
		{
			return _variablesChanged || _undoTriggered;
		}

		/// <summary>
		/// If variables changed during an optimization run, a copy of the const object is built
		/// into the operation. The copy's flags are reset first so it counts as clean. This
		/// object's _variablesChanged stays set, so this call still returns false.
		/// </summary>
		protected override bool MakeGeometry()
		{
			_variablesChanged = Parameters.CheckVariablesChanged(false);
			Document document = (Operation as ModelObject)?.Document;
			if (_variablesChanged && document != null && document.IsOptimizationRunning)
			{
				BevelGearPair tmpBevelPair = Operation.ConstObject as BevelGearPair;
				var backUpGearPair = new BevelGearPair();
				backUpGearPair.DeepAssign(tmpBevelPair);
				// The backup copy runs the check with true, unlike the check with false on this
				// object above.
				backUpGearPair.Parameters.CheckVariablesChanged(true);
				backUpGearPair.ClearRegenerationFlags();
				var bevelGearPlugin = (LorroRex)tmpBevelPair.Plugin;
				var builder = new BevelGearsBuilder(backUpGearPair, document, bevelGearPlugin);
				builder.EditGearing(Operation);
			}
			// Regeneration flags and unacceptable geometry each independently turn the result to
			// false.
			bool geometryGenerated = !ShouldRegenerate();
			if (!Parameters.IsGeometryAcceptable)
				geometryGenerated = false;
			return geometryGenerated;
		}

		/// <summary>
		/// Only the parameter sets are compared; references and regeneration flags are ignored.
		/// </summary>
		protected override bool Equals(ProxyObject obj)
		{
			BevelGearPair other = obj as BevelGearPair;
			if (other == null)
				return false;
			return ParameterSerializer<GearingInput>.AreParametersEqual(Parameters, other.Parameters);
		}

		/// <summary>
		/// Replaces the whole parameter set with the deserialized one, dropping the instance built
		/// in Init.
		/// </summary>
		protected override void Read(Stream stream, int version)
		{
			Parameters = new ParameterSerializer<GearingInput>().Deserialize(stream, this, version);
		}

		protected override void Write(Stream stream)
		{
			new ParameterSerializer<GearingInput>().Serialize(stream, Parameters);
		}

		/// <summary>
		/// Assign copies parameters and flags but not references, so the clone's reference slots
		/// come only from base.Clone.
		/// </summary>
		protected override ProxyObject Clone(IntPtr OwnerHandle)
		{
			BevelGearPair newGear = base.Clone(OwnerHandle) as BevelGearPair;
			newGear.Assign(this);
			return newGear;
		}

		protected override IEnumerable<ModelObject> GetMarkObjects()
		{
			return new BevelGearsSelection().GetSelection(this, Operation.Document);
		}

		/// <summary>
		/// Returns false only when the license check fails; otherwise it returns true even if the
		/// const object is not a BevelGearPair and no command runs.
		/// </summary>
		protected override bool Edit(View v)
		{
			if (!LorroRex.CheckLicenseByRun(2))
				return false;

			ExternalOperation operation = Operation;
			Document doc = operation.Document;

			if (operation.ConstObject is BevelGearPair)
			{
				var editBevelCommand = new EditBevelGearingCommand((LorroRex)Plugin, operation, doc);
				editBevelCommand.Run(v);
			}
			return true;
		}

		/// <summary>
		/// The dialog edits a deep copy of the const object, so the operation changes only when the
		/// dialog is confirmed and the builder applies the copy. DeepAssign moves the const
		/// object's references onto the copy.
		/// </summary>
		protected override PropertyChange EditProperties()
		{
			if (!LorroRex.CheckLicenseByRun(2))
				return base.EditProperties();

			var tmpObject = new BevelGearPair();

			BevelGearPair operationParameters = Operation.ConstObject as BevelGearPair;

			tmpObject.DeepAssign(operationParameters);

			var gearingDialog = new GearingDialog();
			gearingDialog.LockForEditMode();
			Document doc = Operation.Document;
			var bevelControls = new BevelControlsHandler(gearingDialog, tmpObject, Operation.Document,
				new EditBevelGearingCommand((LorroRex)Plugin, Operation, doc));
			if (gearingDialog.MakeDialog().ShowDialog())
			{
				bevelControls.SaveInput();
				var builder = new BevelGearsBuilder(tmpObject, doc, Plugin as LorroRex);
				builder.EditGearing(Operation);
				tmpObject?.DocumentChangeHandler.EndChanges((TFlex.Model.Model3D.ExternalOperation)null);
			}
			// Runs whether the dialog was confirmed or cancelled.
			bevelControls.Cleanup();
			return 0;
		}

		public void ClearRegenerationFlags()
		{
			_variablesChanged = false;
			_undoTriggered = false;
		}

		protected override bool GetContextMenu(Menu Menu)
		{
			LorroRex.CurrentInstance.SetupObjectContextMenu(Menu, IsGeometryFrozen, IsBodyPrototypeMode);
			return true;
		}

		/// <summary>
		/// Unknown command ids return false so the caller can handle them.
		/// </summary>
		protected override bool OnCommand(int commandID, View view)
		{
			var command = (ObjectCommands)commandID;
			switch (command)
			{
				case ObjectCommands.ForceRefresh:
					// Refresh is passed only this operation, so other gearings in the document are
					// left alone.
					var refresher = new GearingsRefresher(Plugin, Owner.Document);
					refresher.Refresh(new TFlex.Model.Model3D.ExternalOperation[] { Operation }, false);
					return true;
				case ObjectCommands.FreezeGeometry:
					return OnFreezeGeometry();
				case ObjectCommands.ChangePrototypeMode:
					TFlex.Model.Model3D.ExternalOperation operation = Operation;
					Document document = operation.Document;
					// A fresh change handler is created for every toggle. The update runs between
					// BeginChanges and EndChanges, and the change is named after the operation, or
					// left empty when it has no name.
					InitChangeHandler(document, operation);
					DocumentChangeHandler?.BeginChanges();
					var updater = new GearUpdater();
					updater.UpdateBevelGear(SetGearingPrototypeMode, operation, document, DocumentChangeHandler);
					DocumentChangeHandler.EndChanges(operation?.Name ?? "");
					return true;
			}
			return false;
		}

		/// <summary>
		/// Toggles between Full and Body, setting the prototype mode and the IsBodyPrototypeMode
		/// flag together so they stay in step.
		/// </summary>
		private void SetGearingPrototypeMode(ref BevelGearPair bevelGearPair)
		{
			if (bevelGearPair.Parameters.IsBodyPrototypeMode)
			{
				bevelGearPair.Parameters.PrototypeMode.SetGearingMode(GearPrototypeMode.Full);
				bevelGearPair.Parameters.IsBodyPrototypeMode = false;
			}
			else
			{
				bevelGearPair.Parameters.PrototypeMode.SetGearingMode(GearPrototypeMode.Body);
				bevelGearPair.Parameters.IsBodyPrototypeMode = true;
			}
		}

		/// <summary>
		/// Reads the current state from this object but writes the inverse onto the operation's
		/// volatile object, inside a change block labelled with the operation name.
		/// </summary>
		private bool OnFreezeGeometry()
		{
			Owner.Document.BeginChanges(Properties.Resources.IDS_ContextMenu_FreezeGearingUndo + " " + Operation.Name);
			BevelGearPair bevelGearPair = Operation.VolatileObject as BevelGearPair;
			bevelGearPair.IsGeometryFrozen = !IsGeometryFrozen;
			Owner.Document.EndChanges();
			return true;
		}

		public void LoadMaterialParams(Document document)
		{
			Parameters.OperatingInput.LoadMaterialParams(document);
		}

		public BevelBindingInfo GetBevelBindingInfo(Document document)
		{
			BevelBindingAngleCalculation bindingInfoGetter = new BevelBindingAngleCalculation(this, document);
			return bindingInfoGetter.GetBevelBindingInfo();
		}

		/// <summary>
		/// A side counts as bound if either its LCS or its object reference is set. For example, a
		/// pinion LCS with no wheel references gives ByPinion, and neither side bound gives
		/// NonBinding.
		/// </summary>
		public BevelBindingType BevelBindingType
		{
			get
			{
				bool isPinionHaveBinding = PinionBindingLCS.Value != null || PinionBindingObject.Value != null;
				bool isWheelHaveBinding = WheelBindingLCS.Value != null || WheelBindingObject.Value != null;
				if (isPinionHaveBinding && isWheelHaveBinding)
					return BevelBindingType.ByTwoAxis;
				if (isPinionHaveBinding && !isWheelHaveBinding)
					return BevelBindingType.ByPinion;
				if (!isPinionHaveBinding && isWheelHaveBinding)
					return BevelBindingType.ByWheel;
				return BevelBindingType.NonBinding;
			}
		}

		/// <summary>
		/// Fills both the object and LCS slots with the same LCS and records its id in the
		/// parameters, so BevelBindingType sees the pinion as bound.
		/// </summary>
		public void SetPinionBindingInPluginCommand(LCS inputLCS)
		{
			PinionBindingObject.SetReference(inputLCS);
			PinionBindingLCS.SetReference(inputLCS);
			Parameters.PinionBindingLcsId = TFlexUtils.GetObjectId(inputLCS);
		}

		/// <summary>
		/// Wheel counterpart of the pinion setter: both wheel slots get the LCS and its id goes to
		/// WheelBindingLcsId.
		/// </summary>
		public void SetWheelBindingInPluginCommand(LCS inputLCS)
		{
			WheelBindingObject.SetReference(inputLCS);
			WheelBindingLCS.SetReference(inputLCS);
			Parameters.WheelBindingLcsId = TFlexUtils.GetObjectId(inputLCS);
		}

	}
}
