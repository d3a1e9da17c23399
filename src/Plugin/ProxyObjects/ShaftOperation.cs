/*
 * Represents a shaft in an assembly document as a proxy operation. It keeps reference holders for
 * the shaft fragment, its preview, the binding LCS and the base LCS, and a ShaftInput that carries
 * the geometry, binding and strength parameters and is what gets serialized and compared. Geometry
 * is rebuilt by refreshing references against Assembly and recalculating the input, unless the
 * input reports a calculation lock. Step coordinates along the shaft are worked out in millimetres
 * on the X axis of the base LCS: steps are grouped around edges bound to outside objects, and
 * bound points are projected onto that axis. The class also gathers ids of connected, dependent
 * and mated external operations, and handles deletion, editor creation and a regenerate command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Properties;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;
using Point3D = TFlex.Model.Model3D.Geometry.Point3D;

namespace TFlex.Gears.Plugin.ProxyObjects
{
	/// <summary>
	/// Proxy operation for a shaft. Most state lives in Input, which Read replaces wholesale, so
	/// callers should read Input again after loading rather than keep an older instance.
	/// </summary>
	internal class ShaftOperation : BaseProxyOperation
	{
		/// <summary>
		/// Номера ссылочных объектов
		/// </summary>
		internal enum References
		{
			/// <summary>
			/// Each member's integer value is passed as a holder id in Init, so reordering or
			/// inserting members changes the ids given to the holders.
			/// </summary>
			ShaftFragment,

			OuterToMerge,
			OuterToSubtract,
			InternalToSubtract,
			OuterProxies,
			InternalProxies,
			Binding,
			BaseLCS,

			LCSPointsOnSteps,
			StepPointStartsExternal,
			StepPointEndExternal,
			StepPointStartsInternal,
			StepPointEndInternal,
			ShaftPreview,
		}

		/// <summary>
		/// Has a single member, ConnectedProxy, with value 0.
		/// </summary>
		internal enum ReferenceArraySelectionOption
		{
			ConnectedProxy,
		}

		public ReferenceHolder<Fragment3D> ShaftFragment { get; private set; }

		public ReferenceHolder<Fragment3D> ShaftPreview { get; private set; }

		public ReferenceHolder<LCS> Binding { get; set; }
		public ReferenceHolder<LCS> BaseLCS { get; set; }

		/// <summary>
		/// Forwards to Input, so after Read replaces Input this property reflects the loaded value.
		/// </summary>
		internal override bool IsBodyPrototypeMode
		{
			get => Input.IsBodyPrototypeMode;
			set => Input.IsBodyPrototypeMode = value;
		}

		protected override int Version => 12;

		protected override int TypeID => 103;

		protected override string TypeName => Resources.IDS_ProxyObjectNames_Shaft;

		protected override int IconID => 0;

		protected override Commands CommandId => Commands.Shaft;

		/// <summary>
		/// The step currently selected in the geometry input, read live on each access.
		/// </summary>
		internal TFlex.Gears.Plugin.Shaft.ShaftStepInput CurrentStep => Input.Geometry.SelectedStep;

		public TFlex.Gears.Plugin.Shaft.ShaftInput Input { get; private set; }
		/// <summary>
		/// Set by the document constructor, by UpdateReferences(Document) and by
		/// OnDeleteRecalculation. It stays null after the parameterless constructor until one of
		/// those runs, and several methods below dereference it without a check.
		/// </summary>
		internal Document Assembly { get; private set; }

		public string RelativePath { get; set; } = string.Empty;

		/// <summary>
		/// Used by CreateEditor to build a scratch copy that gets its state through DeepAssign; no
		/// Assembly is set here.
		/// </summary>
		public ShaftOperation()
		{
			Init();
		}

		public ShaftOperation(IntPtr ownerHandle, Document doc) : base(ownerHandle)
		{
			Assembly = doc;
			Init();
		}

		/// <summary>
		/// Both constructors call this, so the four holders exist before any other member runs.
		/// Each holder gets the integer of its References member, and Input starts as a fresh
		/// instance owned by this operation.
		/// </summary>
		private void Init()
		{
			ShaftFragment = new ReferenceHolder<Fragment3D>((int)References.ShaftFragment , this);
			ShaftPreview = new ReferenceHolder<Fragment3D>((int)References.ShaftPreview, this);

			Binding = new ReferenceHolder<LCS>((int)References.Binding, this);
			BaseLCS = new ReferenceHolder<LCS>((int)References.BaseLCS, this);

			Input = new TFlex.Gears.Plugin.Shaft.ShaftInput(this);
		}

		/// <summary>
		/// Chooses between the external and internal array by step location and returns null for
		/// any other location value, so callers must handle null.
		/// </summary>
		public ReferenceArrayHolder<T> SelectReferenceArray<T>(StepLocation location, ReferenceArrayHolder<T> externalArray, ReferenceArrayHolder<T> internalArray)
			where T : Object3D
		{
			switch (location)
			{
				case StepLocation.External:
					return externalArray;
				case StepLocation.Internal:
					return internalArray;
				default:
					return null;
			}
		}

		/// <summary>
		/// Releases only the base LCS and binding LCS holders; the fragment and preview holders
		/// keep their references.
		/// </summary>
		internal void ReleaseReferences()
		{
			BaseLCS.ReleaseReference();
			Binding.ReleaseReference();
		}

		protected override bool OnDelete()
		{
			return base.OnDelete();
		}

		/// <summary>
		/// Equality covers only the serialized parameters of Input. Reference holders and
		/// RelativePath do not affect the result.
		/// </summary>
		protected override bool Equals(ProxyObject obj)
		{
			if (!(obj is ShaftOperation other))
				return false;

			return ParameterSerializer<TFlex.Gears.Plugin.Shaft.ShaftInput>.AreParametersEqual(Input, other.Input);
		}

		/// <summary>
		/// References are refreshed against Assembly before Recalculate so the recalculation sees
		/// current objects. If the recalculation sets IsLockCalculation, the base build is skipped
		/// and false is returned.
		/// </summary>
		protected override bool MakeGeometry()
		{
			UpdateReferences(Assembly);
			Input.Geometry.Recalculate();
			return !Input.Geometry.HintsAndLimits.IsLockCalculation ? base.MakeGeometry() : false;
		}

		/// <summary>
		/// Returns true when, while picking a step start or end point, the object is an LCS whose
		/// id equals the binding's LCS id. It also returns true when the object is the current base
		/// LCS, in any state. Everything else returns false.
		/// </summary>
		internal bool IsBindingObjectAlreadyUsed(ModelObject obj, InputState state)
		{
			var id = TFlexUtils.GetObjectId(obj);
			var binding = Input.BindingInformation;
			var lastStep = Input.Geometry.SelectedStep;

			if (obj is LCS)
				if ((state == InputState.StepEndPoint || state == InputState.StepStartPoint) && binding.LCSObjectId == id)
					return true;

			if (TFlexUtils.GetObjectId(BaseLCS.Value) == id)
				return true;

			var outerSteps = Input.Geometry.OuterShaftSteps.List;
			var innerSteps = Input.Geometry.InternalShaftSteps.List;

			return false;
		}

		/// <summary>
		/// The non-short-circuit | is used both between the base result and the aggregate and
		/// inside Aggregate. Every non-null parameter's Regenerate therefore runs even after an
		/// earlier one reported a change, which matters when shouldRewrite is true.
		/// </summary>
		internal override bool CheckVariablesChanged(bool shouldRewrite)
		{
			int changed = 0;
			var parameters = Input.Geometry.Parameters;
			changed |= (base.CheckVariablesChanged(shouldRewrite) | parameters.GetInputParameters().Where(param => param != null).Aggregate(false,
				(current, param) => current | param.Regenerate(shouldRewrite))) ? 1 : 0;
			return changed != 0;
		}

		/// <summary>
		/// The Input built in Init is discarded here; the deserialized instance is created with
		/// this operation as owner and receives the stored version.
		/// </summary>
		protected override void Read(System.IO.Stream stream, int version)
		{
			Input = new ParameterSerializer<TFlex.Gears.Plugin.Shaft.ShaftInput>().Deserialize(stream, this, version);
		}

		protected override void Write(System.IO.Stream stream)
		{
			// Refreshes references without touching Assembly, so the ids held in the geometry and
			// strength input are current before they are written.
			UpdateReferences();
			new ParameterSerializer<TFlex.Gears.Plugin.Shaft.ShaftInput>().Serialize(stream, Input);
		}

		/// <summary>
		/// The check runs with shouldRewrite false, so this operation's variables are not
		/// rewritten. When something changed, a scratch ShaftOperation copies the editor's external
		/// operation and rewrites its variables. Its regeneration flags are cleared and the copy
		/// goes to the generator with new options; otherwise the original options are used.
		/// </summary>
		internal override IProxyOperEditor CreateEditor(EditorOptions options)
		{
			if (CheckVariablesChanged(false))
			{
				var rewrittenVarOper = new ShaftOperation();
				var wheelOper = options.ExternalOperation.ConstObject as ShaftOperation;
				rewrittenVarOper.DeepAssign(wheelOper);
				rewrittenVarOper.CheckVariablesChanged(true);
				rewrittenVarOper.ClearRegenerationFlags();

				return new ShaftGenerator(new EditorOptions(
					options.Document, Operation, rewrittenVarOper));
			}
			else
				return new ShaftGenerator(options);
		}

		/// <summary>
		/// The base part is always copied first. If the other operation is not a shaft, copying
		/// stops there. With references, the Binding, BaseLCS and ShaftFragment holders are copied,
		/// but ShaftPreview is not.
		/// </summary>
		internal override void DeepAssign(BaseProxyOperation otherOper, bool withReferences = true)
		{
			base.DeepAssign(otherOper, withReferences);

			ShaftOperation shaftOper;
			if (!(otherOper is ShaftOperation))
				return;

			shaftOper = otherOper as ShaftOperation;

			if (withReferences)
			{
				Binding.Assign(shaftOper.Binding);
				BaseLCS.Assign(shaftOper.BaseLCS);
				ShaftFragment.Assign(shaftOper.ShaftFragment);
			}

			Input.Assign(shaftOper.Input);
			Input.Geometry.Parameters.Assign(shaftOper.Input.Geometry.Parameters, withReferences);
			// Runs after the input and its parameters have been copied, so the copied state is
			// what gets marked as built.
			Input.SetAsBuild();

			this.RelativePath = shaftOper.RelativePath;
		}

		/// <summary>
		/// Resolves the external ids of both step lists through Assembly, outer list first. Ids
		/// that do not resolve to an ExternalOperation are dropped, and duplicates across the two
		/// lists are kept.
		/// </summary>
		internal List<ExternalOperation> GetAllConnectedExternalOperatons()
		{
			IEnumerable<ExternalOperation> GetExternalOperations(StepLocation location)
			{
				var result = new List<ExternalOperation>();
				var ids = location == StepLocation.External ? Input.Geometry.OuterShaftSteps.GetExternalIds() : Input.Geometry.InternalShaftSteps.GetExternalIds();
				return ids.Select(it => Assembly.GetObjectById((ObjectId)it) as ExternalOperation).Where(it => it != null);
			}

			var all = new List<ExternalOperation>();
			var external = GetExternalOperations(StepLocation.External);
			var internan = GetExternalOperations(StepLocation.Internal);
			all.AddRange(external);
			all.AddRange(internan);

			return all;
		}

		/// <summary>
		/// For each step whose modification binds a gear to the shaft along the axis, takes the
		/// connected proxy id. Steps with other relations map to 0, and every 0 is filtered out, so
		/// unset ids are dropped as well. Outer ids come before internal ones.
		/// </summary>
		internal List<ulong> GetAllDependentExternalOperatonIds()
		{
			IEnumerable<ulong> GetGearingOrJointIds(StepLocation location)
			{
				return (location == StepLocation.External ? Input.Geometry.OuterShaftSteps.List : Input.Geometry.InternalShaftSteps.List)
					.Select(it =>
					{
						var modification = it.Modification;
						return (modification.RelationByBindingAlongAxis == ShaftGearRelations.BindGearToShaft) ? modification.ConnectedProxyObjectId : 0;
					}).Where(it => it != 0);
			}

			var all = new List<ulong>();
			var external = GetGearingOrJointIds(StepLocation.External);
			var internan = GetGearingOrJointIds(StepLocation.Internal);

			all.AddRange(external);
			all.AddRange(internan);

			return all;
		}

		/// <summary>
		/// Only steps whose start edge binds to a shaft or a wheel and that have a nonzero
		/// displayed id at either edge are used. Their nonzero start and end ids are collected and
		/// made distinct within each list, but not across the two lists. For example, outer steps
		/// with ids (5, 7) and (7, 0) give [5, 7].
		/// </summary>
		internal List<ulong> GetAllMatedExternalOperatonIds()
		{
			IEnumerable<ulong> GetMatedIds(StepLocation location)
			{
				var steps = (location == StepLocation.External ? Input.Geometry.OuterShaftSteps.List : Input.Geometry.InternalShaftSteps.List)
					.Where(it => it.Body.StartBindingInfo.Type == EdgeBindType.ToShaft || it.Body.StartBindingInfo.Type == EdgeBindType.ToWheel)
					.Where(it => it.Body.StartBindingInfo.DisplayedObjectId != 0 || it.Body.EndBindingInfo.DisplayedObjectId != 0).ToList();

				var allIds = new List<ulong>();

				foreach (var step in steps)
				{
					if (step.Body.StartBindingInfo.DisplayedObjectId != 0)
						allIds.Add(step.Body.StartBindingInfo.DisplayedObjectId);
					if (step.Body.EndBindingInfo.DisplayedObjectId != 0)
						allIds.Add(step.Body.EndBindingInfo.DisplayedObjectId);
				}

				return allIds.Distinct();
			}

			var all = new List<ulong>();
			var external = GetMatedIds(StepLocation.External);
			var internan = GetMatedIds(StepLocation.Internal);
			all.AddRange(external);
			all.AddRange(internan);

			return all;
		}

		/// <summary>
		/// Returns a new empty list on every call.
		/// </summary>
		internal List<ulong> GetAllConnectedPArrentOperatonIds()
		{
			return new List<ulong>();
		}

		/// <summary>
		/// Offers the shaft fragment and the binding LCS for selection, skipping nulls; the doc
		/// argument is not consulted.
		/// </summary>
		internal override IEnumerable<ModelObject> GetSelectableObjects(Document doc)
		{
			return new ReferenceHolder[] 
			{
				ShaftFragment,
				Binding
			}.Select(it => it?.GetValue()).Where(it => it != null);
		}

		/// <summary>
		/// Projects the binding LCS origin onto the X axis of the base LCS and returns its
		/// coordinate in the base LCS. When no coordinate is produced, the nullable result falls
		/// back to 0.
		/// </summary>
		internal double GetBindingCoordinateOnShaftBaseLCS()
		{
			var obj = Binding?.Value?.Geometry.Origin;

			var lcs = BaseLCS.Value;
			Point3D projectPoint = TFlexUtils.ProjectionOnAxis(lcs, obj, LeadingAxis.X);
			var res = TFlexUtils.GetProjectionCoordinate(lcs, projectPoint);

			return res.GetValueOrDefault();
		}

		#region StepCoordinatesRecalculation

		/// <summary>
		/// Both step lists are recalculated with bindings before the internal free step is
		/// recalculated, so that step sees final coordinates of both lists.
		/// </summary>
		public void UpdateStepCoodinates(Document assembly, bool calculateTillBinding)
		{
			RecalculateShaftStepsCoordinates(assembly, StepLocation.External, calculateTillBinding);
			RecalculateShaftStepsCoordinates(assembly, StepLocation.Internal, calculateTillBinding);
			Input.Geometry.RecalculateInternalFreeStep();
		}

		/// <summary>
		/// Same order as UpdateStepCoodinates, but coordinates come from step lengths alone and
		/// bound objects are ignored.
		/// </summary>
		public void RecalculateCoordinatesByLengths()
		{
			RecalculateShaftStepsCoordinates(StepLocation.External);
			RecalculateShaftStepsCoordinates(StepLocation.Internal);
			Input.Geometry.RecalculateInternalFreeStep();
		}

		/// <summary>
		/// The fragment's transformation is captured before any change. A missing base LCS, or one
		/// that is not a PointsLCS, is replaced by a newly created one stored in the holder. With a
		/// fragment, the base LCS takes the fragment's transformation. Without one, the binding
		/// sets the initial transformation, changes are applied and non-actual file links are
		/// refreshed. The change handler is optional, and changes are applied on both paths.
		/// </summary>
		public LCS UpdateShaftBaseLCS(Document assembly, DocumentChangesHandler docHandler)
		{
			Fragment3D shaftFragment = ShaftFragment.Value;
			var baseLCSRef = BaseLCS;
			PointsLCS baseShaftLCS = baseLCSRef.Value as PointsLCS;
			ShaftBindingInfo binding = Input.BindingInformation;

			var hasFragmentValue = shaftFragment != null;
			var hasBaseLCSValue = baseShaftLCS != null;

			docHandler?.BeginChanges();

			AffineTransformation originalLCS = shaftFragment?.GetTransformationMatrix() is TransformationMatrix matrix ? TFlexUtils.GetAffineTransformation(matrix) : null;

			if (!hasBaseLCSValue)
			{
				var newLCS = CreateBaseShaftLCS(assembly);
				baseLCSRef.SetValue(newLCS);
				baseShaftLCS = newLCS;
			}
			else
			{
				baseShaftLCS.Auxiliary = Settings.Instance.SystemLCSIsNonVisible;
				baseShaftLCS.ClearSwitch();
			}

			if (hasFragmentValue)
			{
				baseShaftLCS.ApplyAffineTransformations(originalLCS);
			}
			else
			{
				binding.InitialBaseLCSTransfomation(ref baseShaftLCS, assembly);

				docHandler?.ApplyChanges();
				assembly.FileLinks.RefreshNonActual();

				return baseShaftLCS;
			}

			docHandler?.ApplyChanges();
			return baseShaftLCS;
		}

		/// <summary>
		/// The new LCS name is the generated name prefixed with "Base_", and its scene visibility
		/// follows the SystemLCSIsNonVisible setting.
		/// </summary>
		private PointsLCS CreateBaseShaftLCS(Document doc)
		{
			var shaftLCS = new PointsLCS(doc);
			shaftLCS.ClearSwitch();
			shaftLCS.Name = "Base_" + shaftLCS.Name;
			shaftLCS.VisibleInScene = Settings.Instance.SystemLCSIsNonVisible;

			return shaftLCS;
		}

		/// <summary>
		/// The fragment's default LCS is fixed to the leading LCS only when one is given; base
		/// transformation groups are deleted in either case.
		/// </summary>
		private void SetFragmentsOriginAndDirection(PointsLCS leadingLCS, Fragment3D fragment3D)
		{
			if (leadingLCS != null)
				fragment3D.FixByFragmentLCS(fragment3D.GetDefaultLCS(), leadingLCS);

			fragment3D.Transformations.DeleteAllBaseTransfGroups(); //папка с перемещением детали
		}

		/// <summary>
		/// Coordinates are in millimetres along the X axis of the base LCS. Steps are split into
		/// three parts: leading steps before the first step whose start edge is bound; groups that
		/// each end at a step whose end edge is bound; and trailing steps after the last such
		/// group. With calculateTillBinding, steps at or beyond the binding step's index are
		/// skipped and keep the coordinates from the length-only pass.
		/// </summary>
		internal void RecalculateShaftStepsCoordinates(Document assembly, StepLocation location, bool calculateTillBinding)
		{
			// The length-only pass runs first, so skipped steps still have chained coordinates and
			// every previousStep.Body.EndCoordinate read below holds a value.
			RecalculateShaftStepsCoordinates(location);
			StepList leftFromAnyLCS, rightFromLCS;
			List<StepList> betweenLCS;

			EditedEdge? lastSelectedEdge = null;

			var currentShaft = location == StepLocation.Internal ? Input.Geometry.InternalShaftSteps : Input.Geometry.OuterShaftSteps;
			var binding = Input.BindingInformation;

			// Holds the binding step's index, -1 when that step id is not in this list, or null
			// for other binding kinds. A lifted comparison with null or -1 makes !(indx > Index)
			// true, so with calculateTillBinding every step is skipped. With indx 3, steps 0 to 2
			// are recalculated and 3 onward skipped.
			double? indx = null;
			if (binding is ShaftBindingToGearing toGear)
			{
				var bindShId = toGear.ShaftStepId;
				var bindShStep = currentShaft.GetById(bindShId);
				indx = bindShStep?.Index ?? -1;
				// Only a gearing binding sets this, and it steers the first single-step group into
				// its first branch.
				lastSelectedEdge = EditedEdge.Left;
			}
			else if (binding is ShaftStepBindingToLCS toLCS)
			{
				var bindShId = toLCS.ShaftStepId;
				var bindShStep = currentShaft.GetById(bindShId);
				indx = bindShStep?.Index ?? -1;
			}
			else if (binding is ShaftBindingToPart mainBind)
			{
				var bindShId = mainBind.ShaftStepId;
				var bindShStep = currentShaft.GetById(bindShId);
				indx = bindShStep?.Index ?? -1;
			}

			// An empty list returns before grouping, so PrepareShaftSteps does not run and no
			// relation tags change.
			if (currentShaft.List.Count == 0)
				return;

			leftFromAnyLCS = new StepList();
			betweenLCS = new List<StepList>();
			rightFromLCS = new StepList();
			ModelObject pointBind = null;
			int currentId;
			// Collects leading steps until the first step whose start edge has a bind object; that
			// step is left out and begins the next part.
			for (currentId = 0; currentId < currentShaft.List.Count; currentId++)
			{
				var current = currentShaft.List[currentId];
				var next = current.Next;
				var mod = next?.Modification.RelationByBindingAlongAxis;
				if (next != null)
					next.Modification.IsEmpty();

				if (current?.Body.StartBindingInfo.ObjectUsedAsBindOfEdge != null)
					break;

				leftFromAnyLCS.List.Add(current);
			}

			leftFromAnyLCS.List.ForEach((it) => it.StepRelationToLCS = StepRelatedToLCS.BeforeAnyLCS);

			// Scanning resumes at the last leading step's Index plus one, used as a list position,
			// or at 0 when there are no leading steps.
			currentId = 0;
			if (leftFromAnyLCS.List.Count != 0)
				currentId = leftFromAnyLCS.List.Last().Index + 1;

			var rights = new StepList();
			// A step with a bound end edge closes the current group, itself included. Steps left
			// open when the last step is reached become the trailing part. For example, five steps
			// where step 1 has a bound start and step 2 a bound end give leading [0], group [1, 2]
			// and trailing [3, 4]. If the last step's end is bound, the trailing part stays empty.
			for (var i = currentId; i < currentShaft.List.Count; i++)
			{
				if (currentId >= currentShaft.List.Count)
					break;

				var current = currentShaft.List[i];
				rights.List.Add(current);

				if (current?.Body.EndBindingInfo.ObjectUsedAsBindOfEdge != null)
				{
					betweenLCS.Add(rights);
					rights = new StepList();
				}
				else if (i == currentShaft.List.Count - 1 && rights.List.Count > 0)
				{
					rightFromLCS = rights;
					rightFromLCS.List.ForEach((it) => it.StepRelationToLCS = StepRelatedToLCS.AfterAnyLCS);
				}
			}

			Direction leadingDirect = null;
			Point3D originPoint = null;

			// Origin and direction stay null without a base LCS, and then every projected
			// coordinate below evaluates to 0.
			GetShaftAxis(ref leadingDirect, ref originPoint);
			
			if (originPoint != null)
			{
				var wbOrigin = TFlexUtils.FindPoint3D(originPoint);
			}
			else
			{
				var point = new TFlex.Gears.Plugin.Geometry.Point3D(0, 0, 0);
			}
			var coordBind = TFlexUtils.FindPointFromBind(pointBind);

			double step_0_X = 0;
			if (leftFromAnyLCS.List.Count != 0)
				step_0_X = leftFromAnyLCS.List.Last().Id;
			

			// A leading step is also skipped under calculateTillBinding when its end edge is the
			// binding source. Step 0 starts at 0; others start at the previous step's end, or at
			// their start offset when there is no previous step. A bound end lands at the
			// projected point plus the end offset, for example 55 + 5 = 60 mm.
			foreach (var item in leftFromAnyLCS.List)
			{
				if ((!(indx > item.Index) && calculateTillBinding) || (binding.IsBindingSource(item.Body.EndBindingInfo) && calculateTillBinding))
					continue;

				item.UpdateReferences(Input.Geometry, currentShaft);
				var previousStep = item.Previous;
				var nextStep = item.Next;
				item.UpdateReferences(Input.Geometry, currentShaft);

				var endBind = item.Body.EndBindingInfo.ObjectUsedAsBindOfEdge;
				var pointProject = TFlexUtils.FindPointFromBind(endBind);

				var coordinate = GetProjectionCoordinate(originPoint, leadingDirect, pointProject);

				var bindExists = (endBind is null) ? false : true;

				var bind = item.Body.EndBindingInfo;
				var off = bind.CalculateOffsetValue;

				if (item.Index != 0)
				{
					var currentInRight = previousStep != null;

					item.Body.StartCoordinate = !currentInRight ? item.Body.StartBindingInfo.CalculateOffsetValue : previousStep.Body.EndCoordinate;

					item.Body.EndCoordinate = bindExists ? coordinate + off
						: item.Body.StartCoordinate + UnitExtensions.In_mm(item.Body.Length);
				}
				else
				{
					item.Body.StartCoordinate = 0;
					item.Body.EndCoordinate = bindExists ? coordinate + off 
						: item.Body.StartCoordinate + UnitExtensions.In_mm(item.Body.Length);
				}

				// Only a step with a bound end has its length parameter rewritten from
				// coordinates, converted from mm to the parameter's unit. Start 20 and end 60 give
				// 40 mm.
				if (endBind != null)
				{
					var lenght = item.Body.EndCoordinate - item.Body.StartCoordinate;
					item.Body.Length.Value = Unit.Convert(StandardUnits.Length.Millimeter, item.Body.Length.Unit, lenght);
				}
			}

			currentId = 0;
			// For each group, the left bound comes from the first step's start edge and the right
			// bound from the last step's end edge. Both are projected onto the shaft axis before
			// any step is placed.
			foreach (var betweenLCSSteps in betweenLCS)
			{
				var firstChild = betweenLCSSteps.List.First();
				var leftEndBind = firstChild.Body.StartBindingInfo.ObjectUsedAsBindOfEdge;
				var pointLeftBind = TFlexUtils.FindPointFromBind(leftEndBind);
				var coordinateLeftBind = GetProjectionCoordinate(originPoint, leadingDirect, pointLeftBind);

				var lastChild = betweenLCSSteps.List.Last();
				var rightEndBind = lastChild.Body.EndBindingInfo.ObjectUsedAsBindOfEdge;
				var pointRightBind = TFlexUtils.FindPointFromBind(rightEndBind);
				var coordinateRightBind = GetProjectionCoordinate(originPoint, leadingDirect, pointRightBind);

				// currentId advances only inside multi-step groups. A single-step group that
				// follows only single-step groups therefore still takes the currentId == 0
				// branches.
				if (betweenLCSSteps.List.Count == 1)
				{
					var item = betweenLCSSteps.List.First();
					if (!(indx > item.Index) && calculateTillBinding)
						continue;

					item.UpdateReferences(Input.Geometry, currentShaft);
					var previousStep = item.Previous;
					var nextStep = item.Next;

					var coordStep = item.Body.EndBindingInfo.ObjectUsedAsBindOfEdge != null;

					if (currentId == 0 && lastSelectedEdge != null)
					{
						if (lastSelectedEdge == EditedEdge.Left)
						{
							item.Body.StartCoordinate = previousStep == null ? 0 : previousStep.Body.EndCoordinate;

							item.Body.EndCoordinate = coordStep ? coordinateRightBind + item.Body.EndBindingInfo.CalculateOffsetValue
								: item.Body.StartCoordinate + UnitExtensions.In_mm(item.Body.Length);
						}
						else if (lastSelectedEdge == EditedEdge.Right)
						{
							item.Body.StartCoordinate = previousStep == null ? 0 : previousStep.Body.EndCoordinate;
							item.Body.EndCoordinate = coordStep ? coordinateRightBind + item.Body.EndBindingInfo.CalculateOffsetValue
								: item.Body.StartCoordinate + UnitExtensions.In_mm(item.Body.Length);
						}
					}
					else if (item.Index != 0 && currentId != 0)
					{
						var currentNotFirstInBetween = previousStep != null;
						item.Body.StartCoordinate = !currentNotFirstInBetween ? coordinateLeftBind + item.Body.StartBindingInfo.CalculateOffsetValue
							: previousStep.Body.EndCoordinate;

						item.Body.EndCoordinate = coordStep ? coordinateRightBind + item.Body.EndBindingInfo.CalculateOffsetValue
							: item.Body.StartCoordinate + UnitExtensions.In_mm(item.Body.Length);
					}
					else
					{
						var currentAfterLCS = previousStep != null;
						item.Body.StartCoordinate = !currentAfterLCS ? coordinateLeftBind + item.Body.StartBindingInfo.CalculateOffsetValue
							: previousStep.Body.EndCoordinate;

						item.Body.EndCoordinate = coordStep ? coordinateRightBind + item.Body.EndBindingInfo.CalculateOffsetValue
							: item.Body.StartCoordinate + UnitExtensions.In_mm(item.Body.Length);
					}

					// Every recalculated single-step group has its length rewritten from the
					// resulting coordinates.
					var lenght = item.Body.EndCoordinate - item.Body.StartCoordinate;
					item.Body.Length.Value = Unit.Convert(StandardUnits.Length.Millimeter, item.Body.Length.Unit, lenght);
				}
				else
				{
					// currentId rises after each recalculated step and again after the group. Only
					// the first recalculated step of the first multi-step group is placed by
					// length alone. Later steps with a nonzero Index can snap a bound end to the
					// right bound plus its offset.
					foreach (var item in betweenLCSSteps.List)
					{
						if (!(indx > item.Index) && calculateTillBinding)
							continue;

						item.UpdateReferences(Input.Geometry, currentShaft);
						var previousStep = item.Previous;
						var nextStep = item.Next;

						var coordStepFromGearing = item.Body.EndBindingInfo.ObjectUsedAsBindOfEdge != null;

						if (currentId == 0)
						{
							item.Body.StartCoordinate = previousStep == null ? 0 : previousStep.Body.EndCoordinate;

							item.Body.EndCoordinate = item.Body.StartCoordinate + UnitExtensions.In_mm(item.Body.Length);
						}
						else if (item.Index != 0 && currentId != 0)
						{
							var currentInAllBetween = previousStep != null;
							item.Body.StartCoordinate = !currentInAllBetween ? coordinateLeftBind + item.Body.StartBindingInfo.CalculateOffsetValue
								: previousStep.Body.EndCoordinate;

							item.Body.EndCoordinate = coordStepFromGearing ? coordinateRightBind + item.Body.EndBindingInfo.CalculateOffsetValue
								: item.Body.StartCoordinate + UnitExtensions.In_mm(item.Body.Length);
						}
						else
						{
							// Reached only by a step with Index 0 once currentId is nonzero; it
							// starts at 0.
							item.Body.StartCoordinate = 0;
							item.Body.EndCoordinate = coordStepFromGearing ? coordinateRightBind + item.Body.EndBindingInfo.CalculateOffsetValue
								: item.Body.StartCoordinate + UnitExtensions.In_mm(item.Body.Length);
						}
						var lenght = item.Body.EndCoordinate - item.Body.StartCoordinate;
						// The conversion arguments here run in the same order as the other
						// length updates, mm to the parameter unit.
						item.Body.Length.Value = Unit.Convert(StandardUnits.Length.Millimeter, item.Body.Length.Unit, lenght);
						currentId++;
					}
					currentId++;
				}
			}

			currentId = 0;
			// Trailing steps do not get their lengths rewritten. The end offset is added after the
			// length, so start 100, length 30 and offset 2 give an end of 132.
			foreach (var item in rightFromLCS.List)
			{
				if (!(indx > item.Index) && calculateTillBinding)
					continue;

				item.UpdateReferences(Input.Geometry, currentShaft);
				var previousStep = item.Previous;
				var nextStep = item.Next;

				var endBind = rightFromLCS.List.First()?.Body.StartBindingInfo.ObjectUsedAsBindOfEdge;

				if (item.Index != 0)
				{
					var pointProject = TFlexUtils.FindPointFromBind(item.Body.EndBindingInfo.ObjectUsedAsBindOfEdge);

					var coordinate = GetProjectionCoordinate(originPoint, leadingDirect, pointProject);

					// With no previous step, the start is the projection of the step's own end
					// bind plus its end offset.
					item.Body.StartCoordinate = previousStep == null ? coordinate + item.Body.EndBindingInfo.CalculateOffsetValue : previousStep.Body.EndCoordinate;
				}
				else
				{
					item.Body.StartCoordinate = 0;
				}
				item.Body.EndCoordinate = item.Body.StartCoordinate + UnitExtensions.In_mm(item.Body.Length) + item.Body.EndBindingInfo.CalculateOffsetValue;
				currentId = 0;
			}

			// Runs after all coordinates are set and refines the relation tags given to leading
			// and trailing steps above.
			PrepareShaftSteps();

			// Leaves both arguments unchanged when there is no base LCS.
			void GetShaftAxis(ref Direction direct, ref Point3D point)
			{
				int axisIndex = TFlexUtils.SelectAxisIndex(LeadingAxis.X);
				var baseLCS = BaseLCS.Value;
				if (baseLCS != null)
				{
					var transformation = TFlexUtils.GetAffineTransformation(baseLCS);
					point = TFlexUtils.GetOrigin(transformation);
					direct = TFlexUtils.GetOrt(transformation, axisIndex);
				}
			}

			// Returns the distance from the origin to the point's projection on the axis,
			// converted from metres to millimetres. A projection 0.045 m away gives 45, and a null
			// point or origin gives 0. The value carries no sign along the axis.
			double GetProjectionCoordinate<T>(Point3D leadingPoint, Direction shaftAxis, T point) where T : BasePoint3D
			{
				if (point == null || leadingPoint == null)
					return 0;

				double distance = new TFlex.Model.Model3D.Geometry.Axis(leadingPoint, shaftAxis).PointProjection(point).Distance(leadingPoint);
				return Unit.Convert(StandardUnits.Length.Meter, StandardUnits.Length.Millimeter, distance);
			}

			// Group steps are tagged here for the first time. In a multi-step group all steps are
			// tagged BetweenLCS first, then the first and last are overwritten, so this order
			// decides the final tags.
			void PrepareShaftSteps()
			{
				var last = leftFromAnyLCS?.List?.Count > 0 ? leftFromAnyLCS.List.Last() : null;
				if (last != null)
					last.StepRelationToLCS = StepRelatedToLCS.BeforeAnyLCSLast;

				var first = rightFromLCS?.List?.Count > 0 ? rightFromLCS.List.First() : null;
				if (first != null)
					first.StepRelationToLCS = StepRelatedToLCS.AfterAnyLCSFirst;

				betweenLCS?.ForEach(it =>
				{
					if (it.List.Count == 1)
						it.List.First().StepRelationToLCS = StepRelatedToLCS.BetweenLCSSingle;
					else if (it.List?.Count > 1)
					{
						it.List?.ForEach(step => step.StepRelationToLCS = StepRelatedToLCS.BetweenLCS);

						var firstInBetween = it.List.Count > 0 ? it.List.First() : null;
						if (firstInBetween != null)
							firstInBetween.StepRelationToLCS = StepRelatedToLCS.BetweenLCSFirst;

						var lastInBetween = it.List.Count > 0 ? it.List.Last() : null;
						if (lastInBetween != null)
							lastInBetween.StepRelationToLCS = StepRelatedToLCS.BetweenLCSLast;
					}
				});
			}
		}

		/// <summary>
		/// Chains steps from 0 by length in mm. Lengths 10 and 25 give [0, 10] and [10, 35].
		/// </summary>
		private void RecalculateShaftStepsCoordinates(StepLocation location)
		{
			var currentShaft = location == StepLocation.Internal ? Input.Geometry.InternalShaftSteps : Input.Geometry.OuterShaftSteps;
			foreach (var item in currentShaft.List)
			{
				var previousStep = item.Previous;
				item.Body.StartCoordinate = previousStep == null ? 0 : previousStep.Body.EndCoordinate;
				item.Body.EndCoordinate = item.Body.StartCoordinate + UnitExtensions.In_mm(item.Body.Length);
			}
		}

		/// <summary>
		/// Stores the document first, so later calls that read Assembly use it. The overload below
		/// refreshes references without changing Assembly.
		/// </summary>
		internal void UpdateReferences(Document document)
		{
			Assembly = document;
			Input.Geometry.UpdateReferences(this);
			Input.Strength.Updatereferences(this);	
		}
		internal void UpdateReferences()
		{
			Input.Geometry.UpdateReferences(this);
			Input.Strength.Updatereferences(this);
		}

		#endregion

		/// <summary>
		/// Only the shaft fragment is deleted with the operation; the base and binding LCS are not
		/// listed.
		/// </summary>
		internal override IEnumerable<ModelObject> GetObjectsToDelete()
		{
			return new ReferenceHolder[]
			{
				ShaftFragment
			}.Select(it => it?.GetValue()).Where(it => it != null);
		}

		/// <summary>
		/// Each step modification, outer list first, has its external fragment returned to the
		/// assembly for the given operation within one change session. That session is closed
		/// against that operation.
		/// </summary>
		internal override void OnDeleteRecalculation(Document doc, ExternalOperation exOper)
		{
			DocumentChangesHandler docHandler = new DocumentChangesHandler(doc, DocumentChangesHandler.Options.BackByRemoval);
			docHandler?.BeginChanges();
			Assembly = doc;
			UpdateReferences(Assembly);
			void toRemoveFragment(StepLocation location)
			{
				(location == StepLocation.External ?
				Input.Geometry.OuterShaftSteps.List :
				Input.Geometry.InternalShaftSteps.List).ForEach(it =>
				{
					GearingAndJointHelper.ExternalFragmentBackToAssembly(it.Modification, exOper, doc, docHandler);
				});
			}
			toRemoveFragment(StepLocation.External);
			toRemoveFragment(StepLocation.Internal);

			docHandler?.EndChanges(exOper);
		}

		/// <summary>
		/// While a document change is in progress, each step's edge binding info is refreshed
		/// before the binding objects of every step are checked. After that, the main binding's
		/// objects are looked up by type.
		/// </summary>
		internal void CheckBindingObjectPresence()
		{
			if (DocumentChangeHandler?.IsChanging == true)
			{
				UpdateProxyNodes(StepLocation.External, Assembly);
				UpdateProxyNodes(StepLocation.Internal, Assembly);
			}

			CheckBindingObjectPresence(StepLocation.External, Assembly);
			CheckBindingObjectPresence(StepLocation.Internal, Assembly);

			var binding = Input.BindingInformation;
			var allBindingObjectIds = ShaftBindingManager.FindAllBindingObjects(this);
			if (binding is ShaftBindingToGearing toGear)
			{
				var _ = ShaftBindingManager.IsConnectedOperationPresent(toGear.GearingObjectId, this);
				var __ = allBindingObjectIds.Exists(it => it == toGear.LCSObjectId);
				Assembly.GetObjectById((ObjectId)toGear.GearingObjectId);
				Assembly.GetObjectById((ObjectId)toGear.LCSObjectId);
			}
			else if (binding is ShaftBindingToWheel toWheel)
			{
				var _ = allBindingObjectIds.Exists(it => it == toWheel.LCSObjectId);
				Assembly.GetObjectById((ObjectId)toWheel.WheelObjectId);
				Assembly.GetObjectById((ObjectId)toWheel.LCSObjectId);
			}
			else if (binding is ShaftStepBindingToLCS toLCS)
			{
				var _ = allBindingObjectIds.Exists(it => it == toLCS.LCSObjectId);
				Assembly.GetObjectById((ObjectId)toLCS.LCSObjectId);
			}
			else if (binding is ShaftMainBindingToLCS mainBind)
			{
				var _ = allBindingObjectIds.Exists(it => it == mainBind.LCSObjectId);
				Assembly.GetObjectById((ObjectId)mainBind.LCSObjectId);
			}
		}

		private void CheckBindingObjectPresence(StepLocation location, Document doc)
		{
			// Without a document, no step is checked.
			if (doc == null)
				return;

			((location == StepLocation.External) ?
				Input.Geometry.OuterShaftSteps.List :
				Input.Geometry.InternalShaftSteps.List
			).ForEach(it =>
				{
					ShaftStepEdgeBindingManager.CheckBindingObjects(it);
				});
		}

		/// <summary>
		/// Refreshes the start and end binding info of every step in the chosen list.
		/// </summary>
		private void UpdateProxyNodes(StepLocation location, Document doc)
		{
			foreach (var item in ((location == StepLocation.External) ?
				Input.Geometry.OuterShaftSteps.List :
				Input.Geometry.InternalShaftSteps.List))
			{
				var startBind = item.Body.StartBindingInfo;
				var endBind = item.Body.EndBindingInfo;

				startBind.Update();
				endBind.Update();
			}
		}

		protected override bool OnCommand(int commandId, View view)
		{
			// Commands the base class handles take priority. Only command 184 is handled here, and
			// anything else returns false.
			bool result = base.OnCommand(commandId, view);

			if (result)
				return result;
			else if (commandId == 184)
			{
				var shaft = Operation;
				var doc = shaft.Document;
				InitChangeHandler(doc, shaft);
				var docHandler = DocumentChangeHandler;
				docHandler?.BeginChanges();

				var updater = new ShaftUpdater();
				// Passes SetPrototypeMode as the callback that toggles the prototype mode before
				// the generator runs in the same change session.
				updater.SaveToShaftProxy(SetPrototypeMode, shaft, doc);
				updater.RunShaftGenerator(shaft, doc, docHandler);

				docHandler.EndChanges(shaft?.Name ?? "");

				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the first modification whose connected proxy id matches, searching outer steps
		/// before internal ones, or null if none matches.
		/// </summary>
		internal ShaftStepModificationInput GetConnectedModification(ulong exOperId)
		{
			var outerMods = Input.Geometry.OuterShaftSteps.List.Select(it => it.Modification);
			var innerMods = Input.Geometry.InternalShaftSteps.List.Select(it => it.Modification);

			foreach (var mod in outerMods)
				if (mod.ConnectedProxyObjectId == exOperId)
					return mod;

			foreach (var mod in innerMods)
				if (mod.ConnectedProxyObjectId == exOperId)
					return mod;

			return null;
		}

		internal ShaftStepModificationInput GetConnectedModification(ExternalOperation exOper)
		{
			var id = TFlexUtils.GetObjectId(exOper);
			return GetConnectedModification(id);
		}

		/// <summary>
		/// Sums outer step lengths in mm up to and including the step whose end edge is the binding
		/// source. It returns 0 when the first step's start edge is the source, and the sum of all
		/// lengths when no step matches. Lengths 10, 20 and 30 with the source at the end of the
		/// second step give 30. First() throws on an empty outer list.
		/// </summary>
		internal double GetLengthTillBinding()
		{
			var binding = Input.BindingInformation;
			var outers = Input.Geometry.OuterShaftSteps.List;
			var firstOuterStep = outers.First();

			if (binding.IsBindingSource(firstOuterStep.Body.StartBindingInfo.DisplayedInstance))
				return 0;

			var bindingLength = 0d;

			foreach (var o in outers)
			{
				bindingLength += UnitExtensions.In_mm(o.Body.Length);

				if (binding.IsBindingSource(o.Body.EndBindingInfo.DisplayedInstance))
					break;
			}

			return bindingLength;
		}

		/// <summary>
		/// Inverts the prototype mode of the given shaft through its property, which writes to that
		/// shaft's Input.
		/// </summary>
		private void SetPrototypeMode(ref ShaftOperation shaft)
		{
			var mode = shaft.Input.IsBodyPrototypeMode;
			shaft.IsBodyPrototypeMode = !mode;
		}

		/// <summary>
		/// True when the list chosen for the location contains a step with this id.
		/// </summary>
		internal bool HasStep(StepLocation location, int id) => Input.Geometry.SelectHandledList(location).HasId(id);
	}
}
