/*
 * Creates and positions coordinate nodes in an assembly document, each placed relative to a base
 * LCS taken from a gearing, wheel or shaft operation, or from a model plane. Each creator derived
 * from CoordinateNodeCreatorBase supplies a node name, a base LCS, a leading axis and a scalar
 * coordinate along that axis. UpdateNode finds an existing node by id or creates one, then
 * LocateNode clears its base transformations, maps it onto the base LCS and translates it by
 * GetCoordinate. The gearing creator gets its coordinate from MainCoordinateFromShaftStep, which
 * picks an offset by operation type ID and connected side. The model-plane creator instead places
 * the node where the plane meets the LCS X axis.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.Shaft;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using static TFlex.Gears.Plugin.Machinery.GearingAndJointHelper;

namespace TFlex.Gears.Plugin.Shaft
{
	/// <summary>
	/// Base for objects that report an offset along the leading axis; the default throws, so any
	/// subclass used as an owner object must override GetOffsetFromBaseLCS.
	/// </summary>
	public abstract class MainCoordianteObject : IGetMainLocation
	{
		public virtual double GetOffsetFromBaseLCS()
		{
			throw new System.NotSupportedException();
		}
	}

	/// <summary>
	/// Captures the step, operation, side and entity number once, but reads the step's modification
	/// data anew on every call, so offsets follow later changes to the step.
	/// </summary>
	internal class MainCoordinateFromShaftStep : MainCoordianteObject
	{
		#region fild
		protected ShaftStepInput _bindingOwnerStep;
		protected ExternalOperation _externalOperation;
		private SideOfConnected _side;
		private int _entityNumber;
		#endregion

		public MainCoordinateFromShaftStep(ShaftStepInput bindingOwnerStep, ExternalOperation externalOperation, SideOfConnected side, int entityNumber)
		{
			_bindingOwnerStep = bindingOwnerStep;
			_externalOperation = externalOperation;
			_side = side;
			_entityNumber = entityNumber;

		}
		/// <summary>
		/// Offset in mm chosen by operation TypeID. Types 1, 100 and 101 give 0 at Start and the
		/// full length at End. Type 5 centres the length, so a full length of 40 gives -20 at Start
		/// and +20 at End. Type 130 always gives 0, and type 4 uses the bevel contour. Types 2 and
		/// 3, any other type, a null operation, or a side outside Start/End all reach the
		/// exception.
		/// </summary>
		public override double GetOffsetFromBaseLCS()
		{
			// The length is fetched for the stored entity number and converted to mm before the
			// switch, so it is evaluated for every type.
			var fullLength = GearingAndJointHelper.GetLength(_entityNumber, _externalOperation).In_mm();
			switch (_externalOperation?.TypeID)
			{
				case 1:
				case 100:
				case 101:
					switch (_side)
					{
						case SideOfConnected.Start: return 0;
						case SideOfConnected.End: return fullLength;
					}
					break;
				case 4:
					{
						var modi = _bindingOwnerStep.Modification;
						var bevel = modi.BevelGearCalculator?.BevelGearData;
						// A type-4 step whose body is not a bevel workpiece breaks to the
						// exception, while missing bevel gear data yields 0 instead.
						if (!(_bindingOwnerStep.Body is BevelWorpieceStepInput bevelStep)) break;
						if (bevel == null) return 0.0;
						var bevelConeHeight = modi.BevelContour.BevelPitchConeHeight;
						var bevelShift = modi.BevelContour.BevelShift;
						var bevelheight = modi.BevelContour.Height.In_mm();
						var height = bevelStep.Length.In_mm();
						switch (_side)
						{
							// Example: pitch cone height 30, back cone height 5, shift 2 and step
							// length 20 give -33 at Start and -13 at End; the two sides always
							// differ by the step length.
							case SideOfConnected.Start: return -bevelConeHeight - bevelStep.BackConeHeight.In_mm() + bevelShift;
							case SideOfConnected.End: return  - bevelConeHeight + height - bevelStep.BackConeHeight.In_mm() + bevelShift;
						}
						break;
					}
				case 5:
					return (_side == SideOfConnected.Start ? -1 : 1) * fullLength / 2;
				case 130:
					return 0.0;
				case 2: break;
				case 3: break;
			}
			throw new System.Exception("Incorrect Operation in GearingNodeCreator");
		}
	}

	public abstract class CoordinateNodeCreatorBase : INodeCreator
	{
		public static string BaseName = "BaseGearingNodeBinding_";
		protected MainCoordianteObject _ownerObject;
		protected abstract string NodeName { get; }
		protected abstract LeadingAxis Axis { get; }
		protected abstract LCS BaseLCS { get; }
		protected ExternalOperation _externalOperation;
		protected Document _assembly;


		public CoordinateNodeCreatorBase(Document doc, ExternalOperation externalOper)
		{
			_externalOperation = externalOper;
			_assembly = doc;
		}
		public abstract double GetCoordinate();

		/// <summary>
		/// The id may point to a deleted or different object; anything that is not a Node3D
		/// triggers creation. CreateNode can return null, which LocateNode tolerates. The Auxiliary
		/// flag is reapplied from settings on every update.
		/// </summary>
		public Node3D UpdateNode(ulong id)
		{
			var node = _assembly.GetObjectById(id) as Node3D;

			if (node == null)
				node = this.CreateNode();

			LocateNode(node);

			if (node != null) node.Auxiliary = Settings.Instance.SystemLCSIsNonVisible;
			return node;
		}
		/// <summary>
		/// Old base groups are deleted first so repeated updates do not stack transforms. The node
		/// is then mapped onto the LCS, and the translation along Axis is applied within that same
		/// group.
		/// </summary>
		public virtual void LocateNode(Node3D node)
		{
			var lcs = BaseLCS;

			if (lcs == null || node == null) return;

			if (lcs == null) return;

			node.Transformations.DeleteAllBaseTransfGroups();

			var gr = node.Transformations.AddBaseTransfGroup();

			var map = lcs != null ? lcs.GetAffineTransformation() : null;
			gr.AddMap(map);

			var tr = new Transformations();
			var coord = GetCoordinate();

			tr.AddTranslation(coord, Axis);

			gr.ApplyTransformations(TFlexExtensions.TransformationSequience.RotationsFirst, tr);
		}
		/// <summary>
		/// Returns null when IsValid fails; otherwise the new node is tagged with a text attribute
		/// made from BaseName plus NodeName.
		/// </summary>
		public virtual Node3D CreateNode()
		{
			if (!IsValid()) return null;

			var node = new CoordinateNode3D(_assembly);

			var name = BaseName + this.NodeName;
			TFlexUtils.SetTextAttribute(ref node, name, "DefaultValue");

			return node;
		}
		public virtual bool IsValid()
		{
			return _externalOperation != null && _assembly != null;
		}
	}

	/// <summary>
	/// The entity number selects both the base LCS and the leading axis through the helper, and the
	/// side selects which end of the entity the node marks.
	/// </summary>
	public class GearingNodeCreator : CoordinateNodeCreatorBase
	{
		protected override string NodeName => $"{_externalOperation.ObjectId} {_entityNumber} {_externalOperation.Name}";
		protected override LCS BaseLCS => GearingAndJointHelper.GetBaseLCS(_entityNumber, _externalOperation);
		protected override LeadingAxis Axis => GearingAndJointHelper.GetLeadingAxis(_entityNumber, _externalOperation);

		private SideOfConnected _side;
		private int _entityNumber;

		internal GearingNodeCreator(SideOfConnected side, int entityNumber,
			Document doc, ShaftStepInput step, ExternalOperation externalOper) : base(doc, externalOper)
		{
			_side = side;
			_ownerObject = new MainCoordinateFromShaftStep(step, _externalOperation, _side, entityNumber);
			_entityNumber = entityNumber;
		}

		public override double GetCoordinate()
		{
			return _ownerObject.GetOffsetFromBaseLCS();
		}

		/// <summary>
		/// Returns a nonzero length only for a type-4 operation whose constant object is a
		/// BevelGearPair; every other case yields 0.
		/// </summary>
		internal static double FindLength(ShaftStepInput step, ExternalOperation exOper, int entityNumberOrIndex)
		{
			var fullLength = 0.0;

			var modi = step.Modification;
			switch (exOper?.TypeID)
			{
				case 4:
					if (exOper?.ConstObject is BevelGearPair)
						fullLength = modi.EntityLength.In_mm();
					break;
			}
			return fullLength;
		}

		/// <summary>
		/// Same type and side rules as the instance method in MainCoordinateFromShaftStep, but the
		/// step, operation and full length are passed in rather than stored.
		/// </summary>
		internal static double GetOffsetFromBaseLCS(ShaftStepInput step, ExternalOperation exOper, SideOfConnected side, double fullLength)
		{
			switch (exOper?.TypeID)
			{
				case 1:
				case 100:
				case 101:
					switch (side)
					{
						case SideOfConnected.Start: return 0;
						case SideOfConnected.End: return fullLength;
					}
					break;
				case 4:
					{
						var modi = step.Modification;
						var bevel = modi.BevelGearCalculator?.BevelGearData;
						if (!(step.Body is BevelWorpieceStepInput bevelStep)) break;
						if (bevel == null) return 0.0;
						var bevelConeHeight = modi.BevelContour.BevelPitchConeHeight;
						var bevelShift = modi.BevelContour.BevelShift;
						var bevelheight = modi.BevelContour.Height.In_mm();
						var height = bevelStep.Length.In_mm();
						switch (side)
						{
							case SideOfConnected.Start: return -bevelConeHeight - bevelStep.BackConeHeight.In_mm() + bevelShift;
							case SideOfConnected.End: return  - bevelConeHeight + height - bevelStep.BackConeHeight.In_mm() + bevelShift;
						}
						break;
					}
				case 5:
					return (side == SideOfConnected.Start ? -1 : 1) * fullLength / 2;
				case 130:
					return 0.0;
				case 2: break;
				case 3: break;
			}
			throw new System.Exception("Incorrect Operation in GearingNodeCreator");
		}
	}

	/// <summary>
	/// Places a node along the X axis of the base LCS of the selected hub: at 0 for Start and at
	/// that hub's length for End.
	/// </summary>
	public class WheelNodeCreator : CoordinateNodeCreatorBase
	{
		private WheelOperation _wheelOperation;
		private SideOfConnected _side;
		private int _selectedHubIndex { get; set; }
		protected override LeadingAxis Axis => LeadingAxis.X;
		protected override LCS BaseLCS => GearingAndJointHelper.GetBaseLCS(_selectedHubIndex, _externalOperation);
		protected override string NodeName => $"{_externalOperation.ObjectId} {_selectedHubIndex} {_externalOperation.Name}";
		/// <summary>
		/// Casts the operation's constant object lazily; the result is cached only once the cast
		/// succeeds, so a null result is retried on the next access.
		/// </summary>
		private WheelOperation WheelOperation
		{
			get
			{
				if (_wheelOperation == null)
					_wheelOperation = _externalOperation.ConstObject as WheelOperation;
				return _wheelOperation;
			}
		}

		internal WheelNodeCreator(SideOfConnected side, int selectedHub,
			Document doc, ShaftStepInput step, ExternalOperation externalOper) : base(doc, externalOper)
		{
			_ownerObject = new MainCoordinateFromShaftStep(step, _externalOperation, _side, -1);
			_side = side;
			_selectedHubIndex = selectedHub;

		}
		public override double GetCoordinate()
		{
			if (_side != SideOfConnected.End)
				return 0.0;

			return FindLength(_selectedHubIndex);
		}
		/// <summary>
		/// A null length entry gives 0, and a missing wheel operation throws. The hub index is not
		/// range-checked here.
		/// </summary>
		public double FindLength(int hubIndex)
		{
			if (WheelOperation != null)
				return WheelOperation?.Input.Hub.Lengths[hubIndex]?.In_mm() ?? 0;

			throw new System.Exception("Incorrect WheelOperation in WheelNodeCreator");
		}

	}

	/// <summary>
	/// Uses the shaft's base LCS, passing -1 as the entity number, and takes the coordinate
	/// directly from a step looked up by id within the list chosen by location.
	/// </summary>
	public class ShaftNodeCreator : CoordinateNodeCreatorBase
	{
		private ShaftOperation _shaftOperation;
		private int _selectedStepId { get; set; }
		private SideOfConnected _side;
		private StepLocation _selectedStepLocation;

		private ShaftOperation ShaftOperation
		{
			get
			{
				if (_shaftOperation == null)
					_shaftOperation = _externalOperation.ConstObject as ShaftOperation;
				return _shaftOperation;
			}
		}

		protected override LeadingAxis Axis => LeadingAxis.X;
		protected override string NodeName => $"{_externalOperation.ObjectId} {_selectedStepId} {_externalOperation.Name}";
		protected override LCS BaseLCS => GearingAndJointHelper.GetBaseLCS(-1, _externalOperation);

		internal ShaftNodeCreator(SideOfConnected side, Document doc,
			StepLocation location, int selectedShaftStepId, ShaftStepInput step, ExternalOperation externalOper) : base(doc, externalOper)
		{
			_ownerObject = new MainCoordinateFromShaftStep(step, _externalOperation, this._side, -1);
			_side = side;
			_selectedStepId = selectedShaftStepId;
			_selectedStepLocation = location;
		}
		public override double GetCoordinate()
		{
			if (ShaftOperation != null)
			{
				// A step id not found in the selected list places the node at 0 instead of
				// failing.
				var step = ShaftOperation.Input.Geometry.SelectHandledList(_selectedStepLocation).GetById(_selectedStepId);
				if (step == null) return 0.0;
				return _side == SideOfConnected.Start ? step.Body.StartCoordinate : step.Body.EndCoordinate;
			}
			throw new System.Exception("Incorrect ShaftOperation in ShaftNodeCreator");
		}
	}

	/// <summary>
	/// Built with a null operation, so validity depends on the plane instead, and the base name
	/// comes from the plane's owner.
	/// </summary>
	public class ModelPlaneNodeCreator : CoordinateNodeCreatorBase
	{
		#region override
		protected override string NodeName => $"{_mPlane.Owner.DisplayName} {_mPlane.Owner.ObjectId}";
		protected override LeadingAxis Axis => LeadingAxis.X;
		protected override LCS BaseLCS => _assembly.GetObjectById(_baseLCSId) as LCS;
		#endregion
		#region fild
		private ulong _baseLCSId;
		private ModelPlane _mPlane;
		#endregion
		public ModelPlaneNodeCreator(Document doc, ShaftStepInput step, ModelPlane mPlane, ulong baseLCSId) : base(doc, null)
		{
			_ownerObject = new MainCoordinateFromShaftStep(step, _externalOperation, SideOfConnected.Start, -1);
			_mPlane = mPlane;
			_baseLCSId = baseLCSId;
		}

		public override bool IsValid()
		{
			return _mPlane != null && _assembly != null;
		}

		/// <summary>
		/// Creates the node without consulting IsValid, unlike the base implementation.
		/// </summary>
		public override Node3D CreateNode()
		{
			var node = new CoordinateNode3D(_assembly);
			var name = BaseName + this.NodeName;
			TFlexUtils.SetTextAttribute(ref node, name, "DefaultValue");
			return node;
		}
		/// <summary>
		/// The node is placed at the absolute point where the plane meets the LCS X axis, with no
		/// LCS map applied. If there is no intersection, it returns before deleting anything, so
		/// the node keeps its previous placement.
		/// </summary>
		public override void LocateNode(Node3D node)
		{
			var lcs = BaseLCS;

			if (lcs == null || node == null) return;

			if (lcs == null) return;

			var axisX = BaseLCS.GetAxis(AxisIndex.X);
			var point = _mPlane?.LineIntersection(axisX);

			if (point == null) return;

			node.Transformations.DeleteAllBaseTransfGroups();

			// Intersection coordinates are divided by the document's linear unit coefficient to
			// express them in document units.
			var k = _assembly.Properties.LinearUnit.CoefficientToBase;

			var gr = node.Transformations.AddBaseTransfGroup();

			var tr = new Transformations()
			{
				XAxisTranslation = point.X / k,
				YAxisTranslation = point.Y / k,
				ZAxisTranslation = point.Z / k
			};

			gr.ApplyTransformations(TFlexExtensions.TransformationSequience.RotationsFirst, tr);
		}

		/// <summary>
		/// Unused by this class's LocateNode; it exists only to satisfy the abstract contract.
		/// </summary>
		public override double GetCoordinate()
		{
			return 0.0;
		}
	}
}
