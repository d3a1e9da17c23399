/*
 * Represents a pinion and gear pair as one proxy operation, keeping typed references to 3D and 2D
 * fragments, binding objects, coordinate systems and construction circles, plus a DialogData
 * parameter set that alone is written to and read from the stream. MakeGeometry compares the
 * document variables and the measured center distance with the stored parameters, and OnUndoAction
 * may set a third flag; ShouldRegenerate combines all three flags. When a dialog is accepted, Edit
 * and EditProperties build a new GearPair: DeepAssign moves the references, LoadOnlyParameters
 * loads the parameters, and the pair goes to CylindricalGearGenerator. Context menu commands
 * refresh, convert to full gearing, freeze geometry or toggle prototype mode, most of them between
 * BeginChanges and EndChanges on the document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Cylindrical;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.ProxyObjects;

using Type = TFlex.Gears.GeneralUtils.Type;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin
{
	internal class GearPair : ProxyOperation, ILongRunningOperation, IMaterialParamsHolder
	{
		public static readonly int ParametersOffset = 1000;

		#region References
		
		/// <summary>
		/// Members after BindingNode take consecutive values by position, and Init passes each one
		/// as a holder index, so inserting or reordering a member shifts the index of every later
		/// holder.
		/// </summary>
		internal enum References
		{
			BindingNode = 0,
			PinionFragment,
			GearFragment,
			PinionObject,
			PinionLCS,
			GearObject,
			GearLCS,
			Pinion2DFragment,
			Gear2DFragment,
			PinionBasicDiameter,
			PinionPitchDiameter,
			PinionWorkingDiameter,
			GearBasicDiameter,
			GearPitchDiameter,
			GearWorkingDiameter,
			GearingLine,
			IntersectionCircle,
			IntersectionArea,
			ContactPoint,
			PinionBaseLSC,
			GearBaseLSC
		}

		public ReferenceHolder<Fragment3D> Pinion;
		public ReferenceHolder<Fragment3D> Gear;

		public ReferenceHolder<TFlex.Model.Model2D.Fragment> Pinion2D;
		public ReferenceHolder<TFlex.Model.Model2D.Fragment> Gear2D;

		public ReferenceHolder<Object3D> PinionObject;
		public ReferenceHolder<TFlex.Model.Model3D.LCS> PinionLCS;

		public ReferenceHolder<Object3D> GearObject;
		public ReferenceHolder<TFlex.Model.Model3D.LCS> GearLCS;

		public ReferenceHolder<CircleOutline> PinionPitchDiameter;
		public ReferenceHolder<CircleOutline> PinionBasicDiameter;
		public ReferenceHolder<CircleOutline> PinionWorkingDiameter;

		public ReferenceHolder<CircleOutline> GearPitchDiameter;
		public ReferenceHolder<CircleOutline> GearBasicDiameter;
		public ReferenceHolder<CircleOutline> GearWorkingDiameter;

		public ReferenceHolder<ConstructionOutline> GearingLine;

		public ReferenceHolder<CircleOutline> IntersectionCircle;
		public ReferenceHolder<Area> IntersectionArea;

		public ReferenceHolder<CircleOutline> ContactPoint;

		public ReferenceHolder<PointsLCS> PinionBaseLSC;
		public ReferenceHolder<PointsLCS> GearBaseLSC;

		#endregion

		/// <summary>
		/// Set in MakeGeometry from Parameters.CheckVariablesChanged, read by ShouldRegenerate and
		/// reset by ClearRegenerationFlags, like the two flags below.
		/// </summary>
		bool _variablesChanged = false;
		bool _centerDistanceChanged = false;
		/// <summary>
		/// Set by OnUndoAction only when the RebuildGearingOnUndo setting is off.
		/// </summary>
		bool _undoTriggered = false;

		/// <summary>
		/// Copies the parameters and two of the three flags; _centerDistanceChanged and the
		/// reference holders are not copied, so Clone produces a pair with no references of its
		/// own.
		/// </summary>
		internal void Assign(GearPair source)
		{
			Parameters.Assign(source.Parameters);
			_variablesChanged = source._variablesChanged;
			_undoTriggered = source._undoTriggered;
		}

		/// <summary>
		/// After this call the references held by the other pair's parameters belong to this pair's
		/// parameters, and the other pair's parameters hold none; the pair-level holders are left
		/// untouched.
		/// </summary>
		internal void LoadOnlyParameters(GearPair other)
		{
			Assign(other);
			Parameters.ApplyReferences(other.Parameters);
			other.Parameters.ReleaseReferences();
		}

		/// <summary>
		/// Moves ownership of every pair-level and parameter reference to this pair and then
		/// releases them on the source, so the source must not be used to reach geometry
		/// afterwards.
		/// </summary>
		internal void DeepAssign(GearPair other)
		{
			Assign(other);
			ApplyReferences(other);

			other.RevokeReferences();
		}

		#region Gearing properties

		protected override int TypeID { get { return 1; } }
		protected override string TypeName { get { return Resources.IDS_ProxyObjectNames_GearPair; } }
		protected override int IconID { get { return 0; } }
		/// <summary>
		/// FromBase64String passes this value to Read, so base64 text is always treated as the
		/// current format version.
		/// </summary>
		protected override int Version { get { return 12; } }
		public override bool CanBeSuppressed { get { return false; } }

		#endregion
		
		#region Parameters

		public DialogData Parameters { get; set; }

		/// <summary>
		/// True only for the PinionAndGear 3D build type with both coordinate systems set; with a
		/// single body or a missing LCS it is false.
		/// </summary>
		public bool IsLcsBound
		{
			get
			{
				return Parameters.BuildType3D == BuildType3D.PinionAndGear &&
					   PinionLCS.Value != null && GearLCS.Value != null;
			}
		}

		/// [true] - Геометрия заморожена.		<br/>
		/// [false] - Можно перестраивать.		<br/>
		public bool IsGeometryFrozen
		{
			get => Parameters.IsGeometryFrozen;
			set => Parameters.IsGeometryFrozen = value;
		}

		/// [true] - Тела дорисованы до прототипа.	<br/>
		/// [false] - Сгенерированы новые тела.		<br/>
		public bool IsBodyPrototypeMode
		{
			get => Parameters.IsBodyPrototypeMode;
			set => Parameters.IsBodyPrototypeMode = value;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Both constructors run Init, so the holders and Parameters are never null after
		/// construction.
		/// </summary>
		public GearPair() => Init();
		public GearPair(IntPtr OwnerHandle)	: base(OwnerHandle) => Init();

		#endregion

		/// <summary>
		/// Host of Document mandatory events.
		/// </summary>
		internal DocumentChangesHandler DocumentChangeHandler { get; set; }

		internal void UpdateChangeHandler(DocumentChangesHandler changeHandler)
			=> DocumentChangeHandler = changeHandler;

		/// <summary>
		/// Инициализация обработчика событий операции перестроения с необходимыми настройками.
		/// </summary>
		/// <param name="forEdit">Задавать ли механизм отложенных событий для диалога, плагина.</param>
		internal void InitChangeHandler(Document doc, bool forEdit)
		{
			// forEdit selects ProxyEdited, otherwise ProxyCreated; OnCommand passes true when it
			// toggles prototype mode on an existing operation.
			DocumentChangeHandler = new DocumentChangesHandler(doc,
				forEdit ? DocumentChangesHandler.Options.ProxyEdited : DocumentChangesHandler.Options.ProxyCreated);
		}

		/// <summary>
		/// Initial field state.
		/// </summary>
		private void Init()
		{
			// Each holder is tied to this operation and to its References index; Parameters is
			// created last with this pair as owner.
			Pinion				 = new ReferenceHolder<Fragment3D>((int)References.PinionFragment, this);
			Gear				 = new ReferenceHolder<Fragment3D>((int)References.GearFragment, this);

			Pinion2D			 = new ReferenceHolder<TFlex.Model.Model2D.Fragment>((int)References.Pinion2DFragment, this);
			Gear2D				 = new ReferenceHolder<TFlex.Model.Model2D.Fragment>((int)References.Gear2DFragment, this);
			
			PinionObject		 = new ReferenceHolder<Object3D>((int)References.PinionObject, this);
			PinionLCS			 = new ReferenceHolder<TFlex.Model.Model3D.LCS>((int)References.PinionLCS, this);

			GearObject			 = new ReferenceHolder<Object3D>((int)References.GearObject, this);
			GearLCS				 = new ReferenceHolder<TFlex.Model.Model3D.LCS>((int)References.GearLCS, this);

			PinionBasicDiameter	 = new ReferenceHolder<CircleOutline>((int)References.PinionBasicDiameter, this);
			PinionPitchDiameter	 = new ReferenceHolder<CircleOutline>((int)References.PinionPitchDiameter, this);
			PinionWorkingDiameter= new ReferenceHolder<CircleOutline>((int)References.PinionWorkingDiameter, this);

			GearPitchDiameter	 = new ReferenceHolder<CircleOutline>((int)References.GearPitchDiameter, this);
			GearBasicDiameter	 = new ReferenceHolder<CircleOutline>((int)References.GearBasicDiameter, this);
			GearWorkingDiameter	 = new ReferenceHolder<CircleOutline>((int)References.GearWorkingDiameter, this);
			
			GearingLine			 = new ReferenceHolder<ConstructionOutline>((int)References.GearingLine, this);

			IntersectionCircle	 = new ReferenceHolder<CircleOutline>((int)References.IntersectionCircle, this);
			IntersectionArea	 = new ReferenceHolder<Area>((int)References.IntersectionArea, this);

			ContactPoint		 = new ReferenceHolder<CircleOutline>((int)References.ContactPoint, this);

			PinionBaseLSC        = new ReferenceHolder<PointsLCS>((int)References.PinionBaseLSC, this);
			GearBaseLSC          = new ReferenceHolder<PointsLCS>((int)References.GearBaseLSC, this);

			Parameters			 = new DialogData(this);
		}

		/// <summary>
		/// Points each holder at the same object the source pair holds, then does the same for the
		/// parameter references; the source keeps its references until RevokeReferences is called,
		/// as DeepAssign does.
		/// </summary>
		internal void ApplyReferences(GearPair gearPair)
		{
			Pinion.SetReference(gearPair.Pinion.Value);
			Gear.SetReference(gearPair.Gear.Value);
			Pinion2D.SetReference(gearPair.Pinion2D.Value);
			Gear2D.SetReference(gearPair.Gear2D.Value);
			PinionObject.SetReference(gearPair.PinionObject.Value);
			PinionLCS.SetReference(gearPair.PinionLCS.Value);
			GearObject.SetReference(gearPair.GearObject.Value);
			GearLCS.SetReference(gearPair.GearLCS.Value);
			PinionBasicDiameter.SetReference(gearPair.PinionBasicDiameter.Value);
			PinionPitchDiameter.SetReference(gearPair.PinionPitchDiameter.Value);
			PinionWorkingDiameter.SetReference(gearPair.PinionWorkingDiameter.Value);
			GearPitchDiameter.SetReference(gearPair.GearPitchDiameter.Value);
			GearBasicDiameter.SetReference(gearPair.GearBasicDiameter.Value);
			GearWorkingDiameter.SetReference(gearPair.GearWorkingDiameter.Value);
			GearingLine.SetReference(gearPair.GearingLine.Value);
			IntersectionCircle.SetReference(gearPair.IntersectionCircle.Value);
			IntersectionArea.SetReference(gearPair.IntersectionArea.Value);
			ContactPoint.SetReference(gearPair.ContactPoint.Value);
			PinionBaseLSC.SetReference(gearPair.PinionBaseLSC.Value);
			GearBaseLSC.SetReference(gearPair.GearBaseLSC.Value);
			
			Parameters.ApplyReferences(gearPair.Parameters);
		}

		internal void RevokeReferences()
		{
			Pinion.ReleaseReference();
			Gear.ReleaseReference();
			Pinion2D.ReleaseReference();
			Gear2D.ReleaseReference();
			PinionObject.ReleaseReference();
			PinionLCS.ReleaseReference();
			GearObject.ReleaseReference();
			GearLCS.ReleaseReference();
			PinionBasicDiameter.ReleaseReference();
			PinionPitchDiameter.ReleaseReference();
			PinionWorkingDiameter.ReleaseReference();
			GearPitchDiameter.ReleaseReference();
			GearBasicDiameter.ReleaseReference();
			GearWorkingDiameter.ReleaseReference();
			GearingLine.ReleaseReference();
			IntersectionCircle.ReleaseReference();
			IntersectionArea.ReleaseReference();
			ContactPoint.ReleaseReference();
			PinionBaseLSC.ReleaseReference();
			GearBaseLSC.ReleaseReference();
			
			Parameters.ReleaseReferences();
		}

		/// <summary>
		/// Yields the non-null items in a fixed order: pinion object, gear object, pinion LCS, gear
		/// LCS. After SetPinionBindingInPluginCommand the same LCS fills both pinion holders and is
		/// yielded twice.
		/// </summary>
		internal IEnumerable<Object3D> GetBindingObjects()
		{
			if (PinionObject.Value != null)
				yield return PinionObject.Value;

			if (GearObject.Value != null)
				yield return GearObject.Value;

			if (PinionLCS.Value != null)
				yield return PinionLCS.Value;

			if (GearLCS.Value != null)
				yield return GearLCS.Value;
		}

		#region Base class virtual methods intercepts

		public void ClearRegenerationFlags()
		{
			 _variablesChanged = _undoTriggered = _centerDistanceChanged = false;
		}

		/// <summary>
		/// True if any of the three flags is set; MakeGeometry inverts this for its result.
		/// </summary>
		public bool ShouldRegenerate()
		{
			return _variablesChanged || _undoTriggered || _centerDistanceChanged;
		}

		// Flag is set to false after modal dialog closing.
		// Because dialog updates product parameters, that we cannot catch by events.
		internal bool CheckCenterDistanceChanged(bool overwrite)
		{
			// An LCS takes precedence over the plain object on each side, so the distance is
			// measured between coordinate systems whenever they are bound.
			var pinionObject = PinionLCS.Value ?? PinionObject.Value;
			var gearObject = GearLCS.Value ?? GearObject.Value;

			if (pinionObject != null && gearObject != null)
			{
				// Measures in the unit of the stored center distance, or in millimeters if none is
				// set, so the two values compare in the same unit.
				var unit = Parameters.CenterDistance.Unit ?? StandardUnits.Length.Millimeter;
				var centerDistance = TFlexUtils.CalcDistanceByYParallel(pinionObject, gearObject, unit);

				// Uses a tolerance comparison. For example, a measured 102.5 against a stored 100
				// reports a change, and with overwrite the stored value becomes 102.5; a measured
				// 100 against a stored 100 reports none.
				if (!TFlex.Gears.GeneralUtils.Utils.DoublesAreEqual(centerDistance, Parameters.CenterDistance.Value))
				{
					if (overwrite)
						Parameters.UpdateCenterDistance(centerDistance);

					return true;
				}
				else
					return false;
			}

			// If either side has no binding, no change can be measured and false is returned.
			return false;
		}

		/// <summary>
		/// Pairs are equal when their serialized parameters match; references and regeneration
		/// flags are not compared.
		/// </summary>
		protected override bool Equals(ProxyObject obj)
		{
			GearPair other = obj as GearPair;
			if (other == null)
				return false;

			return ParameterSerializer<DialogData>.AreParametersEqual(Parameters, other.Parameters);
		}

		/// <summary>
		/// Replaces Parameters with a newly deserialized object bound to this pair; the previous
		/// parameter object is dropped rather than updated.
		/// </summary>
		protected override void Read(Stream stream, int version)
		{
			Parameters = new ParameterSerializer<DialogData>().Deserialize(stream, this, version);
		}

		/// <summary>
		/// Only the parameters are written, so a round trip through ToBase64String and
		/// FromBase64String restores settings but not references.
		/// </summary>
		protected override void Write(Stream stream)
		{
			new ParameterSerializer<DialogData>().Serialize(stream, Parameters);
		}

		public string ToBase64String()
		{
			using (var stream = new MemoryStream())
			{
				Write(stream);

				var byteArr = stream.ToArray();
				return Convert.ToBase64String(byteArr);
			}
		}

		public void FromBase64String(string base64String)
		{
			// Text that is not valid base64 throws FormatException here, before Read runs.
			var byteArr = Convert.FromBase64String(base64String);
			using (var stream = new MemoryStream(byteArr))
				Read(stream, Version);
		}

		protected override bool Edit(View v)
		{
			// Without a license for the gearing command, nothing is opened and false is returned.
			if (!LorroRex.CheckLicenseByRun((int)Commands.Gearing))
				return false;

			var op = Operation;
			var doc = op.Document;
			var pair = op.ConstObject as GearPair;
			if (pair != null)
			{
				// Pending variable or center-distance changes are applied by a refresh before the
				// editor opens, so the dialog starts from current geometry.
				if (pair._centerDistanceChanged || pair._variablesChanged)
				{
					var refresher = new GearingsRefresher(Plugin, Owner.Document);
					refresher.Refresh(new [] { Operation }, false);
				}

				// Full mode opens the gearing editor; single-gear mode opens the pinion editor for
				// the pair's internal or external type.
				if (pair.Parameters.GearEditMode == GearEditMode.Full)
				{
					var command = new EditGearCommand((LorroRex)Plugin, op, doc);
					command.Run(v);
				}
				else
				{
					var command = new EditPinionCommand((LorroRex)Plugin, op, doc, pair.Parameters.Type);
					command.Run(v);
				}
			}

			return true;
		}

		/// <summary>
		/// Редактирование параметров операции перестроения
		/// </summary>
		protected override ProxyObject.PropertyChange EditProperties()
		{
			// Without a license, the base class behavior is used.
			if (!LorroRex.CheckLicenseByRun((int)Commands.Gearing))
				return base.EditProperties();

			var part = Operation.ConstObject as GearPair;
			var doc = Operation.Document;

			#region Dialog creating
			var docParams = new GearPairDocumentDefault(doc);
			if (part.Parameters.GearEditMode == GearEditMode.Full)
			{
				var constructTime = new MainProgress(1, 2);
				constructTime.Step(Resources.IDS_OpenModalWindowMessage);

				var dialog = new GeneralDialog(
					((LorroRex)Plugin).GetCommandPrompt(Commands.Gearing),
					doc);
				var modalControls = dialog.ModalDialogControls.Controls;

				// Locks the modal dialog's controls for edit mode on this pair before the handlers
				// are built.
				modalControls.LockControlsForEditMode(this);
			
				constructTime.Step(Resources.IDS_PreviewBuildingMessage);
				var handlers = ControlsHandler.NewInstance(
					null,
					this,
					modalControls,
					Plugin,
					doc,
					docParams);

				// The progress display is disposed before the null check, so it closes even when
				// handler setup fails.
				constructTime.Dispose();

				// With no handlers, the dialog is not shown and no change is reported.
				if (handlers == null)
					return ProxyObject.PropertyChange.None;

				dialog.ModalDialogControls.SetupHandlers(handlers);
				handlers.SetupDefaultParametersControl(dialog);

				if (dialog.ShowDialog())
				{
					// Copies the accepted control values into the handlers' pair. The new pair
					// then takes the geometry references from the current pair, which loses them,
					// and its parameters from the dialog's pair.
					dialog.UpdateGearPairFromControls(handlers.GearPair);

					var newPair = new GearPair();
					newPair.DeepAssign(part);
					newPair.LoadOnlyParameters(handlers.GearPair);

					var generator = new CylindricalGearGenerator(newPair, doc, Operation, false);
					generator.Run(false);
				}

				// Cleanup and EndChanges run whether the dialog was accepted or cancelled.
				handlers.Cleanup();
				handlers.DocHandler.EndChanges(Operation);
			}
			else
			{
				var dlgInterface = new CreatePinionCommandInterface(
					doc,
					StandardValuesLoader.Instance,
					part,
					part.Parameters.Type == Type.Internal ? Commands.InternalPinionParameters : Commands.ExternalPinionParameters);
				var dialog = dlgInterface.SetupModalDialog();

				MaterialLoader materialLoader = new MaterialLoader(doc);
				BackgroundOperationHandler backgroundHandler = new BackgroundOperationHandler();

				CreatePinionHandler pinionHandler = new CreatePinionHandler(
					null,
					backgroundHandler,
					doc,
					part,
					materialLoader,
					dlgInterface,
					true);

				dlgInterface.LoadData(part);
				dlgInterface.UpdateAvailability();

				if (dialog.ShowDialog())
				{
					var newPair = new GearPair();
					newPair.DeepAssign(part);
					newPair.LoadOnlyParameters(part);

					// Saves the control values into the new pair, then loads that pair back into
					// the dialog before generation.
					dlgInterface.SaveFromControls(newPair);
					dlgInterface.LoadData(newPair);

					var generator = new CylindricalGearGenerator(newPair, doc, Operation, false);
					generator.Run(false);
				}
			}
			#endregion

			// Always reports no property change; any rebuild was already done by the generator
			// above.
			return ProxyObject.PropertyChange.None;
		}

		protected override bool MakeGeometry()
		{
			// Both checks run without overwriting, so stored parameters stay unchanged during a
			// normal rebuild and only the flags record the difference.
			_variablesChanged = Parameters.CheckVariablesChanged(false);
			_centerDistanceChanged = CheckCenterDistanceChanged(false);

			// Check changes immediately in optimization iterations
			var document = Operation?.Document;
			// During an optimization run, variable changes are applied at once instead of waiting
			// for a later refresh.
			if (_variablesChanged == true && document != null && document.IsOptimizationRunning)
			{
				// Use copy not to destroy pair in PA3
				var copyPair = new GearPair();
				var sourcePinion = Operation.ConstObject as GearPair;
				// The copy takes the references from the constant object, leaving that object
				// without them; the generator then works on the copy.
				copyPair.DeepAssign(sourcePinion);

				// Some changes (CD, etc) are not detected in base class
				copyPair.Parameters.CheckVariablesChanged(true);
				copyPair.CheckCenterDistanceChanged(true);
				copyPair.ClearRegenerationFlags();

				new CylindricalGearGenerator(copyPair, document, Operation, false).Run(false);
			}

			// The result is true only when no flag is set and the parameters report acceptable
			// geometry.
			var ret = !ShouldRegenerate();

			// Подавление регенерации
			if (!Parameters.IsGeometryAcceptable)
				ret = false;
			
			return ret;
		}

		protected override bool GetContextMenu(Menu menu)
		{
			LorroRex.CurrentInstance.SetupObjectContextMenu(menu, IsGeometryFrozen, IsBodyPrototypeMode);

			// Conversion to full gearing is offered only for a single-gear operation when the
			// plugin allows editing gears.
			if (Parameters.GearEditMode == GearEditMode.SingleGear && ((LorroRex)Plugin).CanEditGears)
				menu.Append((int)ObjectCommands.ConvertToGearing,
					"&" + Resources.IDS_ConvertToGearing, Plugin);

			return true;
		}

		protected override bool OnCommand(int commandID, View view)
		{
			var id = (ObjectCommands)commandID;
			switch (id)
			{
				case ObjectCommands.ForceRefresh:
					var handler = new GearingsRefresher(Plugin, Owner.Document);
					handler.Refresh(new[] { Operation }, false);
					return true;

				case ObjectCommands.ConvertToGearing:
					var op = Operation;
					var doc = op.Document;
					doc.BeginChanges(Resources.IDS_ConvertToGearing);
					// The mode change is made on the volatile object inside its own undo step, and
					// then the full gearing editor opens on the same operation.
					var pair = op.VolatileObject as GearPair;
					pair.Parameters.GearEditMode = GearEditMode.Full;
					doc.EndChanges();
					var command = new EditGearCommand((LorroRex)Plugin, op, doc);
					command.Run(view);
					return true;

				case ObjectCommands.FreezeGeometry:
					return OnFreezeGeometry();

				case ObjectCommands.ChangePrototypeMode:
					// Reuses op and doc declared in the ConvertToGearing case, since all cases of
					// a switch share one scope.
					op = Operation;
					doc = op.Document;
					// A new edit-mode change handler wraps the update, so the prototype toggle is
					// recorded through it rather than through the document directly.
					InitChangeHandler(doc, true);
					DocumentChangeHandler.BeginChanges();

					var updater = new GearUpdater();
					updater.UpdateCylindricalGear(SetGearingPrototypeMode, op, doc, DocumentChangeHandler);

					DocumentChangeHandler.EndChanges(op?.Name ?? "");
					return true;
			}

			return false;
		}

		/// <summary>
		/// Toggles between modes: a pair in body prototype mode switches to full gearing with the
		/// flag cleared, and any other pair switches to body mode with the flag set.
		/// </summary>
		private void SetGearingPrototypeMode(ref GearPair gearPair)
		{
			if (gearPair.Parameters.IsBodyPrototypeMode == true)
			{
				gearPair.Parameters.PrototypeMode.SetGearingMode(GearPrototypeMode.Full);
				gearPair.Parameters.IsBodyPrototypeMode = false;
			}
			else
			{
				gearPair.Parameters.PrototypeMode.SetGearingMode(GearPrototypeMode.Body);
				gearPair.Parameters.IsBodyPrototypeMode = true;
			}
		}

		private bool OnFreezeGeometry()
		{
			Owner.Document.BeginChanges(
				Resources.IDS_ContextMenu_FreezeGearingUndo + " " + Operation.Name);
			(Operation.VolatileObject as GearPair).IsGeometryFrozen = !IsGeometryFrozen;
			Owner.Document.EndChanges();
			return true;
		}

		protected override void OnUndoAction(ProxyObject.UndoActionType type)
		{
			base.OnUndoAction(type);
			// Stays null for EditProperties, ChangeName and RebuildGeometry, and in those cases
			// null is what gets passed to AddChanged.
			IOperationUndoRedoHandler handler = null;

			switch (type)
			{
				case UndoActionType.ChangeObject:
					handler = new OperationChanged(Operation);
					break;

				case UndoActionType.NewObject:
					handler = new OperationCreated(Operation);
					break;

				case UndoActionType.DeleteObject:
					handler = new OperationDeleted(Operation);
					break;

				case UndoActionType.EditProperties:	// Invoked on EditProperties(), not triggered by PA
					break;

				case UndoActionType.ChangeName:		// Handled by ModelObject.Name setter
					break;

				case UndoActionType.RebuildGeometry: // No awareness what for
					break;
			}

			FragmentBuildManager.Instance.AddChanged(handler);
			// When the setting is off, the undo marks the pair for regeneration, so the next
			// MakeGeometry returns false.
			if (!Settings.Instance.RebuildGearingOnUndo)
				_undoTriggered = true;
		}

		protected override ProxyObject Clone(IntPtr OwnerHandle)
		{
			// The base clone is filled through Assign, so it carries the parameters and the
			// variable and undo flags but no references.
			var gearPair = base.Clone(OwnerHandle) as GearPair;
			gearPair.Assign(this);
			return gearPair;
		}

		protected override IEnumerable<ModelObject> GetMarkObjects()
			=> TFlexUtils.GetSelectObjects(this, Operation.Document).Where(it => it != null);

		#endregion
		
		public ElementsBindings GetElementsBindings(bool editMode = true)
		{
			return new ElementsBindings(this, editMode);
		}

		public bool IsLongRunning()
		{
			if (Parameters == null)
				return false;

			// Counts above 100 teeth on either side mark the operation as long running; for
			// example, 20 and 101 gives true, while 100 and 100 gives false.
			return Parameters.PinionTeethNumber > 100 || Parameters.GearTeethNumber > 100;
		}

		public void LoadMaterialParams(Document document)
		{
			Parameters.OperatingCharacteristics.LoadMaterialParams(document);
		}

		/// <summary>
		///  Setting LCS id of pinion LCS of currently dialog geared pair.
		///  Currently may be used only by plugin commands since does not sets bindings in product parameters. Since this method needed to create geared pair not iterating doc objects.
		/// </summary>
		public void SetPinionBindingInPluginCommand(TFlex.Model.Model3D.LCS inputLCS)
		{
			// Both the object holder and the LCS holder point to the same LCS, and its id is
			// stored in the parameters so it is serialized with them.
			PinionObject.SetReference(inputLCS);
			PinionLCS.SetReference(inputLCS);
			Parameters.PinionBindingLcsId = TFlexUtils.GetObjectId(inputLCS);
		}


		/// <summary>
		/// Setting LCS id of gear LCS of currently dialog geared pair.
		/// Currently may be used only by plugin commands since does not sets bindings in product parameters. Since this method needed to create geared pair not iterating doc objects.
		/// </summary>
		public void SetGearBindingInPluginCommand(TFlex.Model.Model3D.LCS inputLCS)
		{
			// Mirrors the pinion method: both gear holders take the LCS, and its id goes into the
			// parameters.
			GearObject.SetReference(inputLCS);
			GearLCS.SetReference(inputLCS);
			Parameters.GearBindingLcsId = TFlexUtils.GetObjectId(inputLCS);
		}
	}
}
