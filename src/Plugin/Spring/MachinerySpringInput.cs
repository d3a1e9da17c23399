/*
 * Holds the serializable inputs of a machinery spring: its type, standard, document and fragment
 * info, and a polymorphic Data object derived from SpringInputBase. For compression springs,
 * CompressionSpringInput mirrors its geometry into a native SpringOperation inside the fragment
 * document. It creates that operation and two coordinate nodes when they are missing and stores
 * their object ids so later updates reuse them. Recalculate derives two of the outer, mean and
 * inner diameters from the third one and the wire diameter. The Assign methods copy only part of
 * the state, as the comments at each one note.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Spring
{
	/// <summary>
	/// The serializer needs these types listed to write and read the concrete objects held in Data,
	/// which is declared as the abstract SpringInputBase.
	/// </summary>
	[XmlInclude(typeof(CompressionSpringInput))]
	[XmlInclude(typeof(ExtensionSpringGeometryInput))]
	[XmlInclude(typeof(LegSpringGeometryInput))]
	[XmlInclude(typeof(PlateSpringGeometryInput))]
	[XmlInclude(typeof(SpiralCoilGeometryInput))]
	[XmlInclude(typeof(FlatSpringGeometryInput))]
	[XmlInclude(typeof(RotationSpringGeometryInput))]
	public class MachinerySpringInput : IVariableHolder
	{
		#region Properties
		public SpringType Type { get; set; }

		public CompressionSpringStandard Standard { get; set; }

		public DocumentAndFragmentData SpringDocumentInfo { get; set; } = new DocumentAndFragmentData();

		/// <summary>
		/// Stays null after the parameterless constructor until InitializeHolders creates it.
		/// </summary>
		public MachinerySpringParameters Parameters { get; private set; }

		public SpringInputBase Data { get; set; } = new CompressionSpringGost13765Input();
		/// <summary>
		/// Internal, so XmlSerializer does not write it; it is set only by the owner constructor.
		/// </summary>
		internal ProxyOperation Proxy;
		#endregion Properties

		public MachinerySpringInput()
		{
		}

		public MachinerySpringInput(ProxyOperation owner)
		{
			Proxy = owner;
			Parameters = new MachinerySpringParameters(Proxy);
		}

		/// <summary>
		/// Does nothing unless the owner is a ShaftOperation. Otherwise it refreshes the owner's
		/// references against its assembly, creates Parameters if needed and then creates holders.
		/// </summary>
		public void InitializeHolders(ProxyOperation owner)
		{
			var oper = owner as ShaftOperation;
			if (oper == null)
				return;

			oper.UpdateReferences(oper.Assembly);
			if (Parameters == null)
				Parameters = new MachinerySpringParameters(owner);
			Parameters.CreateHolder(-1, owner);
		}

		public void UpgradeFromOldToLatestVersion(GearProxyVersion oldVersion, ProxyUpgradeArgs deserializerEvents)
		{

		}

		/// <summary>
		/// Lazily yields Data's parameters, so the Data instance current at enumeration time is the
		/// one read.
		/// </summary>
		public IEnumerable<IInputParameter> GetInputParameters()
		{
			var basePars = Data.GetInputParameters();
			foreach(var par in basePars)
				yield return par;
		}
		/// <summary>
		/// Copies only Data and SpringDocumentInfo; Type, Standard and Parameters keep their
		/// values. Data keeps its own runtime type and only receives values from other.Data.
		/// </summary>
		public void Assign(MachinerySpringInput other)
		{
			Data.Assign(other.Data);
			SpringDocumentInfo.Assign(other.SpringDocumentInfo);
		}
	}

	public class GostSelectedSpring
	{
		public int Number { get; set; }
		public GostSpringClass Class { get; set; }
		public GostSpringGrade Grade { get; set; }

		public void Assign(GostSelectedSpring other)
		{
			Number = other.Number;
			Class = other.Class;
			Grade = other.Grade;
		}
	}


	/// <summary>
	/// Base defaults do nothing, and FindLinkedOperation returns null, so only subclasses that
	/// override these link to a document operation.
	/// </summary>
	public abstract class SpringInputBase
	{
		public abstract void Assign(SpringInputBase other);

		public abstract IEnumerable<IInputParameter> GetInputParameters();

		protected StandardOptions _calculation { get; set; }

		public virtual void UpdateLinkedOperations(Document doc)
		{
		}

		public virtual T FindLinkedOperation<T>(Document doc) where T : Operation
		{
			return null;
		}

		public virtual void Recalculate()
		{
		}
	}

	public abstract class CompressionSpringInput : SpringInputBase
	{
		#region SpringInfo
		/// <summary>
		/// Conical forms switch on the end distance of the native operation in UpdateOperation.
		/// </summary>
		public abstract CompressSpringType FormType { get; }
		/// <summary>
		/// Длина свивания
		/// </summary>
		public DoubleDefaultUnitParameter LooseLength { get; set; } =
			new DoubleDefaultUnitParameter(35, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter MaxLoadLength { get; set; } =
			new DoubleDefaultUnitParameter(35, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter MinLoadLength { get; set; } =
			new DoubleDefaultUnitParameter(41, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter WorkingLoadLength { get; set; } =
			new DoubleDefaultUnitParameter(45, StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter CustomMaintanceLength { get; set; } =
			new DoubleDefaultUnitParameter(40, StandardUnits.Length.Millimeter);

		/// <summary>
		/// Object id of the native SpringOperation in the fragment document; 0 means none has been
		/// created yet.
		/// </summary>
		public ulong CADNativeCompressionSpringOperationId { get; set; }

		/// <summary>
		/// Ids of the coordinate nodes at the two ends of the spring axis, created on demand in
		/// UpdateOperation.
		/// </summary>
		public ulong StartNodeId { get; set; }

		public ulong EndNodeId { get; set; }

		/// <summary>
		/// Свободная длина без обжатия
		/// </summary>
		public DoubleUnitParameter LooseSpringLength { get; set; } = new DoubleUnitParameter(15,
			StandardUnits.Length.Millimeter);

		/// <summary>
		/// Длина согласно анализу нагрузок
		/// </summary>
		public DoubleDefaultUnitParameter MaintanceSpringLength => SelectCurrentMaintanceLength();

		public DoubleParameter TurnsNumber { get; set; } = new DoubleParameter(3);
		public DoubleUnitParameter Pitch { get; set; } = new DoubleUnitParameter(2, StandardUnits.Length.Millimeter);
		public DoubleParameter StartClosedCoils { get; set; } = new DoubleParameter(1);
		public DoubleParameter EndClosedCoils { get; set; } = new DoubleParameter(1);
		public DoubleParameter StartGroundCoils { get; set; } = new DoubleParameter(0.5);
		public DoubleParameter EndGroundCoils { get; set; } = new DoubleParameter(0.5);

		/// <summary>
		/// Переходные витки
		/// </summary>
		public DoubleParameter StartTransitionCoils { get; set; } = new DoubleParameter(3);
		public DoubleParameter EndTransitionCoils { get; set; } = new DoubleParameter(3);
		public DoubleDefaultUnitParameter StartDiameter { get; set; } = new DoubleDefaultUnitParameter(12,
			StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter EndDiameter { get; set; } = new DoubleDefaultUnitParameter(25,
			StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter OuterDiameter { get; set; } = new DoubleDefaultUnitParameter(10,
			StandardUnits.Length.Millimeter);

		public DoubleDefaultUnitParameter MeanDiameter { get; set; } = new DoubleDefaultUnitParameter(12,
			StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter InnerDiameter { get; set; } = new DoubleDefaultUnitParameter(15,
			StandardUnits.Length.Millimeter);
		public DoubleDefaultUnitParameter WireDiameter { get; set; } = new DoubleDefaultUnitParameter(2,
			StandardUnits.Length.Millimeter);
		public DoubleUnitParameter StartAngle { get; set; } = new DoubleUnitParameter(0,
			StandardUnits.Angle.Deg);

		public GeometryInputMode InputMode { get; set; }
		public MaintanceLengthMode MaintanceLengthMode { get; set; }
		public CompressionSpringThreadDirecton Directon { get; set; }
		public SpringDiameterInput DiameterInputMode { get; set; }
		#endregion
		/// <summary>
		/// Recreates the native operation when the stored id is 0 or no object with that id exists,
		/// stores the new id, then pushes all parameters into it.
		/// </summary>
		public override void UpdateLinkedOperations(Document doc)
		{
			base.UpdateLinkedOperations(doc);

			if (CADNativeCompressionSpringOperationId == 0 ||
				doc.GetObjectById(CADNativeCompressionSpringOperationId) == null)
			{
				var newOperation = new SpringOperation(doc);
				CADNativeCompressionSpringOperationId = newOperation.GetObjectId();
			}

			UpdateOperation(doc);
		}

		public override T FindLinkedOperation<T>(Document doc)
		{
			return doc.GetObjectById(CADNativeCompressionSpringOperationId) as T;
		}

		private void UpdateOperation(Document doc)
		{
			var operation = FindLinkedOperation<SpringOperation>(doc);
			UpdateOperation(operation, doc);
		}

		private void UpdateOperation(SpringOperation operation, Document doc)
		{
			// Nothing is written unless the operation exists and the document reports changes in
			// progress.
			if (operation == null || doc.IsChanging() == false)
				return;

			// End distance is used only for conical (progressive) springs.
			operation.UseEndDistance = FormType == CompressSpringType.Conical;

			// Length follows MaintanceLengthMode; for example, WorkingLoad with the defaults gives
			// 45 mm.
			var mSpringLength = MaintanceSpringLength;

			operation.Length = new Parameter(mSpringLength.Value, mSpringLength.Unit);
			operation.StartAngle = new Parameter(StartAngle.Value, StartAngle.Unit);

			operation.DistanceMode = SpringOperation.DistanceType.TwoDistances;
			operation.StartDistance = new Parameter(StartDiameter.Value, StartDiameter.Unit);
			operation.EndDistance = new Parameter(EndDiameter.Value, EndDiameter.Unit);
			operation.CompressStart = new Parameter(StartClosedCoils.Value);
			operation.CompressEnd = new Parameter(EndClosedCoils.Value);
			operation.CutStart = new Parameter(StartGroundCoils.Value);
			operation.CutEnd = new Parameter(EndGroundCoils.Value);

			// Left winding maps to 1; every other direction maps to 0.
			operation.Winding = Directon == CompressionSpringThreadDirecton.Left
				? 1
				: 0;
			operation.Turns = new Parameter(TurnsNumber.Value);
			// Nodes are reused by stored id; a missing node is recreated and its new id saved so
			// the next update finds it.
			var node = doc.GetObjectById(StartNodeId) as CoordinateNode3D;
			if (node == null)
			{
				node = new CoordinateNode3D(doc);
				StartNodeId = node.GetObjectId();
			}

			var nodeEnd = doc.GetObjectById(EndNodeId) as CoordinateNode3D;
			if (nodeEnd == null)
			{
				nodeEnd = new CoordinateNode3D(doc);
				EndNodeId = nodeEnd.GetObjectId();
			}
			Transformations transformations = new Transformations();

			// The end node is offset along X by the length converted to millimetres; for example,
			// 4.5 cm becomes 45, placing the end 45 mm from the start.
			double totalLength =
				mSpringLength.Unit.ConvertTo(StandardUnits.Length.Millimeter, mSpringLength.Value);
			transformations.AddTranslation(totalLength, Connector.Wheel.LeadingAxis.X);
			nodeEnd.AddTransformations(TFlexExtensions.TransformationSequience.TranslationFirst, true,
				transformations);

			// The axis runs from the start node's point to the translated end node's point.
			operation.SetAxisElement(0, node.Geometry.Point);
			operation.SetAxisElement(1, nodeEnd.Geometry.Point);

			operation.Regenerate(true);
			// File links are refreshed after regeneration so dependent links pick up the rebuilt
			// spring.
			doc.FileLinks.RefreshNonActual();
		}

		/// <summary>
		/// The returned object is the stored parameter itself, so edits through
		/// MaintanceSpringLength change it. An unknown mode yields a new 0 mm parameter that is not
		/// kept.
		/// </summary>
		private DoubleDefaultUnitParameter SelectCurrentMaintanceLength()
		{
			switch (MaintanceLengthMode)
			{
				case MaintanceLengthMode.MinLoad:
					return MinLoadLength;
				case MaintanceLengthMode.MaxLoad:
					return MaxLoadLength;
				case MaintanceLengthMode.WorkingLoad:
					return WorkingLoadLength;
				case MaintanceLengthMode.CustomLength:
					return CustomMaintanceLength;
				default:
					return new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
			}
		}

		public override void Recalculate()
		{
			RecalculateDiameters();
		}

		private void RecalculateDimensions()
		{
			switch (InputMode)
			{
				case GeometryInputMode.PitchNumber:
				{
					break;
				}
				case GeometryInputMode.LengthPitch:
				{
				}break;
				case GeometryInputMode.LengthTurns:
				{
					break;
				}
			}
		}
		/// <summary>
		/// All diameters are read in millimetres, and each result is converted back to the unit of
		/// the parameter it is written to.
		/// </summary>
		private void RecalculateDiameters()
		{
			double d2 = WireDiameter.In_mm();

			//Начальное значение диаметра пружины
			double d0 = MeanDiameter.In_mm();
			double d1 = InnerDiameter.In_mm();
			double d3 = OuterDiameter.In_mm();
			Unit mm = StandardUnits.Length.Millimeter;

			switch (DiameterInputMode)
			{
				case SpringDiameterInput.Outer:
				{
					// Outer input: for d3 = 10 and d2 = 2, the mean becomes 8 and the inner
					// becomes 6.
					var meanDiameter = d3 - d2;
					MeanDiameter.Value = mm.ConvertTo(MeanDiameter.Unit, meanDiameter);

					var innerDiameter = d3 - 2 * d2;
					InnerDiameter.Value = mm.ConvertTo(InnerDiameter.Unit, innerDiameter);
					break;
				}
				case SpringDiameterInput.Mean:
				{
					// Mean input: for d0 = 12 and d2 = 2, the inner becomes 10 and the outer
					// becomes 14.
					var innerDiameter = d0 - d2;
					InnerDiameter.Value = mm.ConvertTo(InnerDiameter.Unit, innerDiameter);

					var outerDiameter = d0 + d2;
					OuterDiameter.Value = mm.ConvertTo(OuterDiameter.Unit, outerDiameter);
					break;
				}
				case SpringDiameterInput.Inner:
				{
					// Inner input: for d1 = 15 and d2 = 2, the mean becomes 17 and the outer
					// becomes 19.
					var meanDiameter = d1 + d2;
					MeanDiameter.Value = mm.ConvertTo(MeanDiameter.Unit, meanDiameter);

					var outerDiameter = d1 + 2 * d2;
					OuterDiameter.Value = mm.ConvertTo(OuterDiameter.Unit, outerDiameter);
					break;
				}
				// An unknown input mode leaves all diameters unchanged.
				default:
					return;
			}

		}
		/// <summary>
		/// Copies only the linked operation and node ids, not the geometry. Input that is not a
		/// compression spring is ignored.
		/// </summary>
		public override void Assign(SpringInputBase other)
		{
			var compInput = other as CompressionSpringInput;

			if (compInput == null)
				return;

			CADNativeCompressionSpringOperationId = compInput.CADNativeCompressionSpringOperationId;
			StartNodeId = compInput.StartNodeId;
			EndNodeId = compInput.EndNodeId;
		}
	}
}
