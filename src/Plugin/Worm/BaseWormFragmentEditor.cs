/*
 * Sets up the 3D model of a worm gearing fragment document from computed gear data: one editor
 * handles the worm and the other the worm wheel. Each editor finds the existing model objects,
 * first by attribute and then by object name. It writes new geometry into them, such as axis
 * nodes, body contours, profile paths, a tooth sweep or loft and a circular teeth array. It also
 * turns operations on or off according to the prototype mode. Each bool step returns false when
 * data or an object is missing, and the first false ends the chain. The worm editor does most of
 * its work in SetElementsParameters after the base chain has called SetProfilePoints, while the
 * wheel editor does all of it inside SetProfilePoints and later checks document diagnostics for
 * its loft.
 */
using System;
using System.Linq;
using TFlex.Gears.Plugin.Bevel;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Gears.Worm;
using TFlex.Gears.Worm.Calculation;
using TFlex.Gears.GeneralUtils;
using System.Collections.Generic;
using Document = TFlex.Model.Document;

namespace TFlex.Gears.Plugin.Worm
{
	/// <summary>
	/// Базовый класс редакторов червячного зацепления.
	/// </summary>
	internal abstract class BaseWormFragmentEditor : BaseGearFragmentEditor
	{
		/// <summary>
		/// Путь контура радиального сечения червяка.
		/// </summary>
		protected readonly PrototypePath WormPath;

		/// <summary>
		/// Kept alongside the fragment document used by the derived editors; both are set once in
		/// the constructor.
		/// </summary>
		protected readonly Document _document;

		#region Static data

		/// <summary>
		/// Attribute key that MarkCreatedModelObject writes onto objects this code creates in the
		/// fragment, so they can later be recognised by the presence of the key alone.
		/// </summary>
		private const string BevelGeneratedElemAttribName = "LorroRexWormToothElement";

		// Локальная модель фрагмента

		// червяк
		internal const string WormAxisNode1Name = "WormAxisNode1";
		/// <summary>
		/// Object names used as the fallback lookup when an object carries none of the attributes
		/// below; each lookup tries the attribute first and the name second.
		/// </summary>
		internal const string WormAxisNode2Name = "WormAxisNode2";
		internal const string WormTeethArrayName = "WormTeethArray";
		internal const string WormBodyContourName = "WormBodyContour";
		internal const string WormToothPathName = "WormToothPath";
		internal const string WormBooleanName = "WormBoolean";
		internal const string WormBodyName = "WormBody";
		// колесо
		internal const string WormWheelAxisNode1Name = "WormWheelAxisNode1";
		internal const string WormWheelAxisNode2Name = "WormWheelAxisNode2";
		internal const string WormWheelTeethArrayName = "WormWheelTeethArray";
		internal const string WormWheelBodyContourPathName = "WormWheelBodyContour";
		internal const string WheelBooleanName = "WheelBoolean";
		internal const string WheelBodyName = "WheelBody";

		// Атрибуты, соответствующие локальной модели фрагмента

		// червяк
		internal const string WormPathAttrName = "LorroRexWormWormPath";
		/// <summary>
		/// Attribute keys are the primary way every editor method finds its model object; a match
		/// here wins over a match by object name.
		/// </summary>
		internal const string WormToothPathAttrName = "LorroRexWormWromToothPath";
		internal const string WormBodyContourAttrName = "LorroRexWormWormBodyContour";
		internal const string WormTeethArrayAttrName = "LorroRexWormWormTeethArray";
		internal const string WormAxisNode1AttrName = "LorroRexWormWormAxisNode1";
		internal const string WormAxisNode2AttrName = "LorroRexWormWormAxisNode2";
		internal const string WormBooleanAttrName = "LorroRexWormWormBoolean";
		internal const string WormBodyAttrName = "LorroRexWormWormBody";
		internal const string WormSpiralAttrName = "LorroRexWormWromSpiral";
		internal const string WormAxisAttrName = "LorroRexWormWromAxis";
		// колесо
		internal const string WormWheelBodyContourAttrName = "LorroRexWormWheelBodyContour";
		/// <summary>
		/// Wheel counterparts of the worm keys, used by WormGearingGearFragmentEditor in the same
		/// attribute-then-name lookup.
		/// </summary>
		internal const string WormWheelAxisNode1AttrName = "LorroRexWormWheelAxisNode1";
		internal const string WormWheelAxisNode2AttrName = "LorroRexWormWheelAxisNode2";
		internal const string WormWheelTeethArrayAttrName = "LorroRexWormWheelTeethArray";
		internal const string WormWheelBooleanAttrName = "LorroRexWormWheelBoolean";
		internal const string WormWheelBodyAttrName = "LorroRexWormWheelBody";

		#endregion

		/// <summary>
		/// Установить параметры.
		/// </summary>
		/// <returns>true - все операции выполнены успешно, false - ошибка.</returns>
		protected abstract bool SetProfilePoints();

		/// <summary>
		/// Set only by the wheel editor when the document diagnostics contain a message that refers
		/// to the tooth loft; callers can read it after the result check.
		/// </summary>
		public bool LoftError { get; protected set; }

		/// <summary>
		/// The same path is handed to the base editor and also kept as WormPath for this class
		/// hierarchy.
		/// </summary>
		protected BaseWormFragmentEditor(Document document, PrototypePath path) : base(path)
		{
			WormPath = path;
			_document = document;
		}

		/// <summary>
		/// Установить параметры элементов фрагмента.
		/// </summary>
		/// <returns>true - все операции выполнены успешно, false - ошибка.</returns>
		protected override bool SetElementsParameters()
		{
			// The base gear editor runs first; if it fails, the worm-specific profile step is
			// never attempted.
			if (!base.SetElementsParameters())
			{
				return false;
			}

			// Profile writing comes after the base parameters so the derived editor works on a
			// fragment the base chain has already prepared.
			if (!SetProfilePoints())
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Tags an object with the generated-element attribute and the text value "1"; used for
		/// wheel section paths created or reused in AddWheelSections.
		/// </summary>
		protected static void MarkCreatedModelObject(ModelObject modelObject)
        {
			modelObject.GetAttributes().SetTextAttribute(BevelGeneratedElemAttribName, "1");
        }

		/// <summary>
		/// Only the presence of the attribute is tested, not its value.
		/// </summary>
		private static bool IsCreatedModelObject(ModelObject modelObject)
        {
			return modelObject.GetAttributes().HaveAttribute(BevelGeneratedElemAttribName);
        }
	}

	/// <summary>
	/// Подготовка фрагмента для червяка.
	/// </summary>
	internal class WormGearingWormFragmentEditor : BaseWormFragmentEditor
	{
		#region Properties

		/// <summary>
		/// The worm editor takes the first object of the prototype mode pair; the wheel editor
		/// takes the second.
		/// </summary>
		private readonly GearPrototypeMode _prototypeMode;
		private readonly WormFragmentEditorInput Input;
		private bool isGloboid = false;

		#endregion

		#region Constructor

		public WormGearingWormFragmentEditor(Document document, WormFragmentEditorInput input) : base(document,
			input.Path)
		{
			_prototypeMode = input.GearInput.PrototypeMode.FirstObject;
			Input = input;
			// Fixed at construction; it chooses the spline or polyline spiral, the lock settings
			// of the tooth sweep and the twist law interpretation.
			isGloboid = input.GearData.WormStandardGeometricalParameters.CylOrGloboid == WormType.Globoid;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Установить параметры элементов фрагмента.
		/// </summary>
		/// <returns>true - все операции выполнены успешно, false - ошибка.</returns>
		protected override bool SetElementsParameters()
		{
			// The base chain has already written the worm radial section through SetProfilePoints
			// before any of the steps below run.
			if (!base.SetElementsParameters())
			{
				return false;
			}

			// Operands and suppression are set before geometry is edited, so the Boolean matches
			// the prototype mode even if a later step fails.
			SuppressOperations();

			if (!SetNodes())
			{
				return false;
			}

			// Body contour is only needed when the worm body is built, that is in Full and Body
			// modes.
			if (_prototypeMode == GearPrototypeMode.Full || _prototypeMode == GearPrototypeMode.Body)
			{
				if (!SetWormBodyContour())
				{
					return false;
				}
			}

			if (_prototypeMode == GearPrototypeMode.Full || _prototypeMode == GearPrototypeMode.ToothCavities)
			{
				// SetWormSpiralPath is always called first; its failure stops the chain only for a
				// globoid worm. A cylindrical worm continues even if the spiral object or points
				// are missing.
				if (!(SetWormSpiralPath() || !isGloboid))
				{
					return false;
				}

				if (!SetTeethArray())
                {
					return false;
				}
				if (!SetWormToothPath())
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Replaces the single segment of the spiral pipe path with the computed spiral points. A
		/// globoid worm uses an opened spline and a cylindrical worm a polyline.
		/// </summary>
		private bool SetWormSpiralPath()
		{
			var spiralPoints = Input.GearData?.WormOutParameters?.ThreadParameters.SpiralePoints;
			if (spiralPoints == null)
			{
				return false;
			}

			var wormSpiralPath =
				FragmentDocument.GetObjectByAttribute<PipePath3D>(WormSpiralAttrName);

			if (wormSpiralPath != null)
			{
				var editor = new PipePathEditor(wormSpiralPath);
				editor.BeginEdit();
				// The spiral path must hold exactly one segment before editing; any other count is
				// treated as a fragment that does not match.
				if (editor.GetNumSegments() != 1)
				{
					return false;
				}

				try
				{
					// All segments are dropped and one new segment of the chosen type is added, so
					// index 0 is the only segment that exists afterwards.
					editor.DeleteAllSegments();
					if (isGloboid)
					{
						editor.AddSegments(SegmentPipePathType.OpenedSpline);
					}
					else
					{
						editor.AddSegments(SegmentPipePathType.Polyline);
					}
					// RightEvol has value 0 in the nested enum, so this writes the spiral points
					// into the one segment just added.
					editor.EditSegment((int)WormSegmentType.RightEvol, spiralPoints);

				}
				finally
				{
					// EndEdit runs even if a segment call throws.
					editor.EndEdit();
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Configures the tooth sweep: twist by a discrete rotation table, tolerance, complex
		/// topology, and direction lock and twist law that depend on the worm type.
		/// </summary>
		private bool SetWormToothPath()
		{
			var outParams = Input.GearData?.WormOutParameters;
			if (outParams == null)
			{
				return false;
			}

			var path =
				FragmentDocument.GetObjectByAttribute<SweptSingleOperation>(WormToothPathAttrName)
				?? FragmentDocument.GetObjectByName(WormToothPathName) as SweptSingleOperation;
			if (path == null)
			{
				return false;
			}

			// Only a sweep aligned by its first path is edited; any other alignment makes the step
			// fail without changes.
			if (path.Alignment != SweptSingleOperation.AlignmentType.FirstPath)
			{
				return false;
			}

			path.Transform = SweptSingleOperation.TransformType.TwistScale;

			// Walks from the last index down to 0, which clears every existing twist entry before
			// the new table is added.
			var countTwistDiscrete = path.CountTwistDiscrete();
			for (int i = countTwistDiscrete - 1; i >= 0; i--)
			{
				path.RemoveTwistDiscrete(i);
			}

			// Sweep precision from the input is converted to the document's units before it is
			// used as the tolerance.
			path.Tolerance = new Parameter(TFlexUtils.ConvertToDocUnits(FragmentDocument, Input.GearInput.PrecisionInput.SweepPrecision));

			path.Topology = SweptSingleOperation.TopologyType.Complex;

			// Each table row adds one twist point: PositionPercent gives where along the path, and
			// Value gives the rotation there.
			foreach (var wormAngle in outParams.ThreadParameters.WormProfileRotationTable)
			{
				path.AddTwistDiscrete(new Parameter(wormAngle.PositionPercent), new Parameter(wormAngle.Value));
			}

			if (isGloboid)
			{
				// For a globoid worm the sweep direction is locked by the segment between the two
				// worm axis nodes, so both nodes must exist; these are the nodes SetNodes has
				// already moved.
				var wormAxisNode1 =
					FragmentDocument.GetObjectByAttribute<CoordinateNode3D>(WormAxisNode1AttrName);
				var wormAxisNode2 =
					FragmentDocument.GetObjectByAttribute<CoordinateNode3D>(WormAxisNode2AttrName);
				if (wormAxisNode1 == null || wormAxisNode2 == null)
				{
					return false;
				}
				path.Lock = SweptSingleOperation.LockType.LockBySegment;
				path.LockDir = SweptSingleOperation.LockDirType.Segment;
				path.SetLockByDirectionPoint1(((Node3D)wormAxisNode1).Geometry.Point);
				path.SetLockByDirectionPoint2(((Node3D)wormAxisNode2).Geometry.Point);
			
			}
			else
			{
				// For a cylindrical worm any lock direction elements are removed, second before
				// first, and locking is turned off.
				if (path.GetLockByDirectionPoint2() != null)
				{
					path.RemoveLockByDirectionElement((int)SweptSingleOperation.OperandIndex.SecondPath);
				}
				if (path.GetLockByDirectionPoint1() != null)
				{
					path.RemoveLockByDirectionElement((int)SweptSingleOperation.OperandIndex.FirstPath);
				}
				path.Lock = SweptSingleOperation.LockType.None;

			}

			// The globoid sweep interprets its twist law as depending on zero twist, the
			// cylindrical one uses the standard interpretation.
			if (isGloboid)
			{
				path.TwistLawInt = SweptSingleOperation.LawInterpretationType.DependingOfZeroTwist;
			}
			else
			{
				path.TwistLawInt = SweptSingleOperation.LawInterpretationType.Standard;
			}

			return true;
		}

		/// <summary>
		/// Writes the computed worm body outline into a pipe path that must have exactly one
		/// segment; the outline replaces segment 0 as a whole.
		/// </summary>
		private bool SetWormBodyContour()
		{
			var bodyContour = Input.GearData?.WormOutParameters?.WormBodyContour;
			if (bodyContour == null)
			{
				return false;
			}

			var worm3DContour =
				FragmentDocument.GetObjectByAttribute<PipePath3D>(WormBodyContourAttrName)
				?? FragmentDocument.GetObjectByName(WormBodyContourName) as PipePath3D;
			if (worm3DContour == null)
			{
				return false;
			}

			var editor = new PipePathEditor(worm3DContour);
			
			editor.BeginEdit();
			if (editor.GetNumSegments() != 1)
			{
				return false;
			}
			try
			{
				editor.EditSegment(0, bodyContour);
			}
			finally
			{
				editor.EndEdit();
			}
			return true;
		}

		/// <summary>
		/// Sets the worm teeth array to a circular step of 360 divided by the number of worm
		/// threads, for example 2 threads give a step of 180 degrees.
		/// </summary>
		private bool SetTeethArray()
		{
			if (Input.GearData == null)
			{
				return false;
			}

			var teethArray =
				FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(WormTeethArrayAttrName)
				?? FragmentDocument.GetObjectByName(WormTeethArrayName) as CircularArrayOperation;
			if (teethArray == null)
			{
				return false;
			}

			// A thread count equal to zero within the utility's tolerance is rejected before the
			// division.
			double wormTeethNumber = Input.GearData.WormStandardGeometricalParameters.TeethNumber_z.Worm;
			if  (GeneralUtils.Utils.DoublesAreEqual(wormTeethNumber, 0))
			{
				return false;
			}

			teethArray.RotateType = ArrayDirectionType.Circular;
			teethArray.RotateStep = new Parameter(360 / wormTeethNumber);
			return true;
		}

		/// <summary>
		/// Установить координаты рабочих узлов.
		/// </summary>
		/// <returns>true - все операции выполнены успешно, false - ошибка.</returns>
		private bool SetNodes()
		{
			// Copies the computed worm axis end points into the two coordinate nodes. Both nodes
			// must exist, and if the first is found but the second is not, the first has already
			// been changed.
			var axis = Input.GearData?.WormOutParameters?.WormAxis;
			if (axis == null)
			{
				return false;
			}

			var node = FragmentDocument.GetObjectByAttribute<CoordinateNode3D>(WormAxisNode1AttrName)
				?? FragmentDocument.GetObjectByName(WormAxisNode1Name) as CoordinateNode3D;
			if (node == null)
			{
				return false;
			}
			node.X = new Parameter(axis.AxisNode1.X);
			node.Y = new Parameter(axis.AxisNode1.Y);
			node.Z = new Parameter(axis.AxisNode1.Z);

			node = FragmentDocument.GetObjectByAttribute<CoordinateNode3D>(WormAxisNode2AttrName)
				?? FragmentDocument.GetObjectByName(WormAxisNode2Name) as CoordinateNode3D;
			if (node == null)
			{
				return false;
			}
			node.X = new Parameter(axis.AxisNode2.X);
			node.Y = new Parameter(axis.AxisNode2.Y);
			node.Z = new Parameter(axis.AxisNode2.Z);
			return true;
		}

		/// <summary>
		/// Called from the base SetElementsParameters. It writes the four segments of the worm
		/// radial section: right flank, tip, left flank and root.
		/// </summary>
		protected override bool SetProfilePoints()
		{
			var outParams = Input.GearData?.WormOutParameters?.WormSection;
			if (outParams == null)
			{
				return false;
			}

			var path = FragmentDocument.GetObjectByAttribute<PipePath3D>(WormPathAttrName)
				?? FragmentDocument.GetObjectByName("WormPath") as PipePath3D;
			if (path == null)
			{
				return false;
			}

			var editor = new PipePathEditor(path);
			
			editor.BeginEdit();
			// The section path must already have exactly WormSegmentType.Total (4) segments,
			// because segments are edited by index and never added here.
			if (editor.GetNumSegments() != (int)WormSegmentType.Total)
			{
				return false;
			}
			try
			{
				// Spline degree is rounded to the nearest integer with Math.Round's default
				// midpoint rule, so 3.4 gives 3, 3.5 gives 4 and 2.5 gives 2. Only the two flank
				// segments get this degree.
				int segmentDegree = (int)Math.Round(Input.GearInput.PrecisionInput.WormProfileSplineDegree);
				editor.EditSegment((int) WormSegmentType.RightEvol, outParams.WormRightEvolSegment1);
				editor.SetSegmentDegree((int) WormSegmentType.RightEvol, segmentDegree);
				editor.EditSegment((int) WormSegmentType.TipSegmentPolyline, outParams.TipSegment2);
				editor.EditSegment((int) WormSegmentType.WormLeftEvol, outParams.WormLeftEvolSegment3);
				editor.SetSegmentDegree((int) WormSegmentType.WormLeftEvol, segmentDegree);
				editor.EditSegment((int) WormSegmentType.RootSegmentPolyline, outParams.RootSegment4);
			}
			finally
			{
				editor.EndEdit();
			}
			return true;
		}

		/// <summary>
		/// Rebuilds the worm Boolean operands for the prototype mode and switches the body, tooth
		/// sweep and teeth array on or off. If any of the four objects is not found, nothing is
		/// changed.
		/// </summary>
		private void SuppressOperations()
		{
			var wormBoolean =
				FragmentDocument.GetObjectByAttribute<BooleanOperation>(WormBooleanAttrName)
				?? FragmentDocument.GetObjectByName(WormBooleanName) as BooleanOperation;
			if (wormBoolean == null)
			{
				return;
			}

			var wormBody =
				FragmentDocument.GetObjectByAttribute<Rotation>(WormBodyAttrName)
				?? FragmentDocument.GetObjectByName(WormBodyName) as Rotation;
			if (wormBody == null)
			{
				return;
			}

			var teethArray =
				FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(WormTeethArrayAttrName)
				?? FragmentDocument.GetObjectByName(WormTeethArrayName) as CircularArrayOperation;
			if (teethArray == null)
			{
				return;
			}

			var wormToothPath =
				FragmentDocument.GetObjectByAttribute<SweptSingleOperation>(WormToothPathAttrName)
				?? FragmentDocument.GetObjectByName(WormToothPathName) as SweptSingleOperation;
			if (wormToothPath == null)
			{
				return;
			}

			// Both operand lists are cleared first so that switching modes never leaves operands
			// from an earlier run.
			wormBoolean.FirstOperands.Clear();
			wormBoolean.SecondOperands.Clear();
			switch (_prototypeMode)
			{
				// Full: body as first operand and teeth array as second, with everything active.
				case GearPrototypeMode.Full:
					wormBoolean.FirstOperands.Add(wormBody);
					wormBoolean.SecondOperands.Add(teethArray);
					wormBody.Suppression = Suppression.Off;
					wormToothPath.Suppression = Suppression.Off;
					teethArray.Suppression = Suppression.Off;
					break;
				// ToothCavities: the teeth array alone is the first operand and the body is
				// suppressed.
				case GearPrototypeMode.ToothCavities:
					wormBoolean.FirstOperands.Add(teethArray);
					wormBody.Suppression = Suppression.On;
					wormToothPath.Suppression = Suppression.Off;
					teethArray.Suppression = Suppression.Off;
					break;
				// Body: the body alone, with the tooth sweep and array suppressed.
				case GearPrototypeMode.Body:
					wormBoolean.FirstOperands.Add(wormBody);
					wormBody.Suppression = Suppression.Off;
					wormToothPath.Suppression = Suppression.On;
					teethArray.Suppression = Suppression.On;
					break;
			}
		}

		#endregion

		/// <summary>
		/// Типы сегментов.
		/// </summary>
		private enum WormSegmentType
		{
			/// <summary>
			/// Indices of the segments in the worm section path, in the order they are written;
			/// Total is the segment count the path must have.
			/// </summary>
			RightEvol = 0,
			TipSegmentPolyline = 1,
			WormLeftEvol = 2,
			RootSegmentPolyline = 3,
			Total = 4
		}
	}

	/// <summary>
	/// Подготовка фрагмента для колеса.
	/// </summary>
	internal class WormGearingGearFragmentEditor : BaseWormFragmentEditor
	{
		#region Properties

		/// <summary>
		/// Taken from the second object of the prototype mode pair, which is the wheel.
		/// </summary>
		private readonly GearPrototypeMode _prototypeMode;
		private readonly WormFragmentEditorInput Input;
		private bool isGloboid = false;


		/// <summary>
		/// Префикс имён контуров сечений
		/// </summary>
		private readonly string SectionPathPrefix = "WormPath_";

		#endregion

		#region Constructor

		public WormGearingGearFragmentEditor(Document document, WormFragmentEditorInput input) : base(document,
			input.Path)
		{
			// Same construction as the worm editor, but reads the wheel's prototype mode.
			_prototypeMode = input.GearInput.PrototypeMode.SecondObject;
			Input = input;
			isGloboid = input.GearData.WormStandardGeometricalParameters.CylOrGloboid == WormType.Globoid;

		}

		#endregion

		#region Methods

        /// <summary>
        /// For the wheel all model updates happen here. Nodes are set first, then suppression, the
        /// body contour, the sections, the teeth array and finally the loft built from those
        /// sections.
        /// </summary>
        protected override bool SetProfilePoints()
        {
            #region Установка координат рабочих узлов

            if (!SetNodes())
            {
	            return false;
            }

            #endregion

            // Suppression does not return a result; a fragment without the Boolean, body, loft or
            // array simply keeps its current operands.
            SuppressOperations();
			if (_prototypeMode == GearPrototypeMode.Full || _prototypeMode == GearPrototypeMode.Body)
			{
				if (!EditBodyContourPath())
				{
					return false;
				}
			}

			if (_prototypeMode == GearPrototypeMode.Full || _prototypeMode == GearPrototypeMode.ToothCavities)
			{
				// Sections must be written before the loft, because EditLoft builds the tooth
				// surface from them.
				if (!AddWheelSections())
				{
					return false;
				}

				if(!SetTeethArray())
				{
					return false;
				}

				if (!EditLoft())
				{
					return false;
				}
			}
			return true;
        }

        /// <summary>
        /// Получить и проверить результаты выполнения плагина в сборке
        /// </summary>
        /// <param name="changesResult">Результат выполнения плагина.</param>
        /// <returns>
        /// true - Построение фрагментов завершено успешно.
        /// false - Построение фрагментов завершено с ошибкой.
        /// </returns>
        protected override bool GetResultFromDocumentErrors(ChangesResult changesResult)
        {
	        // After the base check passes, a missing fragment document counts as success and so
	        // does Body mode, which builds no loft.
	        if (!base.GetResultFromDocumentErrors(changesResult))
		        return false;

	        if (FragmentDocument == null) return true;
	        if (_prototypeMode == GearPrototypeMode.Body)
				return true;

	        // In the other modes the loft must exist, and LoftError becomes true when any
	        // diagnostic message points at it; the result is then false.
	        var loft = FragmentDocument.GetObjectByAttribute<LoftOperation>(WormLoftEditor.WormWheelToothPathAttrName) ??
	                   FragmentDocument.GetObjectByName(WormLoftEditor.WormLoftOperationName) as LoftOperation;
	        if (loft == null)
				return false;
	        LoftError = FragmentDocument.Diagnostics.AsEnumerable().Any(message => message.Object == loft);
	        return !LoftError;
        }

		/// <summary>
		/// Установить координаты рабочих узлов.
		/// </summary>
		/// <returns>true - все операции выполнены успешно, false - ошибка.</returns>
		private bool SetNodes()
		{
			// Wheel version of SetNodes: it reads the wheel axis and writes the two wheel axis
			// nodes, with the same all-or-fail rule as the worm version.
			var axis = Input.GearData?.WormOutParameters?.WheelAxis;
			if (axis == null)
			{
				return false;
			}

			var node = FragmentDocument.GetObjectByAttribute<CoordinateNode3D>(WormWheelAxisNode1AttrName)
				?? FragmentDocument.GetObjectByName(WormWheelAxisNode1Name) as CoordinateNode3D;
			if (node == null)
			{
				return false;
			}
			node.X = new Parameter(axis.AxisNode1.X);
			node.Y = new Parameter(axis.AxisNode1.Y);
			node.Z = new Parameter(axis.AxisNode1.Z);

			node = FragmentDocument.GetObjectByAttribute<CoordinateNode3D>(WormWheelAxisNode2AttrName)
				?? FragmentDocument.GetObjectByName(WormWheelAxisNode2Name) as CoordinateNode3D;
			if (node == null)
			{
				return false;
			}
			node.X = new Parameter(axis.AxisNode2.X);
			node.Y = new Parameter(axis.AxisNode2.Y);
			node.Z = new Parameter(axis.AxisNode2.Z);
			return true;
		}

		/// <summary>
		/// Circular step is 360 divided by the wheel tooth count, for example 40 teeth give 9
		/// degrees; a count of zero is rejected.
		/// </summary>
		private bool SetTeethArray()
		{
			if (Input.GearData == null)
			{
				return false;
			}

			var teethArray =
				FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(WormWheelTeethArrayAttrName)
				?? FragmentDocument.GetObjectByName(WormWheelTeethArrayName) as CircularArrayOperation;
			if (teethArray == null)
			{
				return false;
			}

			double wheelTeethNumber = Input.GearData.WormStandardGeometricalParameters.TeethNumber_z.Wheel;
			if (GeneralUtils.Utils.DoublesAreEqual(wheelTeethNumber, 0))
			{
				return false;
			}

			teethArray.RotateType = ArrayDirectionType.Circular;
			teethArray.RotateStep = new Parameter(360 / wheelTeethNumber);
			return true;
		}

		/// <summary>
		/// Получить список путей для сечений поверхности зуба колеса.
		/// </summary>
		/// <returns>Список путей для сечений поверхности зуба колеса.</returns>
		private List<PipePath3D> GetExistingSectionPaths()
		{
			// With no fragment document there is nothing to reuse, so an empty list is returned
			// rather than null.
			if (FragmentDocument == null)
			{
				return new List<PipePath3D>();
			}

			// Picks pipe paths whose name starts with the section prefix; the OfType call turns
			// the filtered objects into typed paths.
			return FragmentDocument.GetObjects()
				.Where(it => (it is PipePath3D) && (it as PipePath3D).Name.StartsWith(SectionPathPrefix))
				.OfType<PipePath3D>()
				.ToList();
		}

		/// <summary>
		/// Задать сечения поверхности зуба колеса.
		/// </summary>
		/// <returns>true - все операции выполнены успешно, false - ошибка.</returns>
		private bool AddWheelSections()
		{
			// A missing or empty section list is an error, since the loft needs at least one
			// section.
			var sections = Input.GearData?.WormOutParameters?.WheelSections;
			if (sections == null || sections.Any() == false)
			{
				return false;
			}

			// Existing paths are reused by name; each one that is reused is taken out of this
			// list, and what is left at the end is scheduled for deletion.
			var existingSectionPaths = GetExistingSectionPaths();

			int pathIndex = 0;
			foreach (var section in sections)
			{
				// Names follow the section order. For example, with 3 sections and existing
				// WormPath_0 to WormPath_4, paths 0 to 2 are rewritten and paths 3 and 4 are
				// deleted.
				string pathName = $"{SectionPathPrefix}{pathIndex++}";
				var sectionPath = existingSectionPaths.FirstOrDefault(it => it.Name == pathName);
				if (sectionPath != null)
				{
					existingSectionPaths.Remove(sectionPath);
				}
				else
				{
					// When no path has that name a new one is created. pathIndex is passed by
					// reference, so the index the naming call settles on carries into the
					// following names.
					sectionPath = new PipePath3D(FragmentDocument) { Name = FragmentDocument.GetAvailableObjectName(SectionPathPrefix, ref pathIndex) };
				}
				// Both reused and new paths are tagged as generated.
				MarkCreatedModelObject(sectionPath);

				var editor = new PipePathEditor(sectionPath);
				editor.BeginEdit();
				// Segments are rebuilt from scratch, always six opened splines, which match
				// indices 0 to 5 of the nested enum.
				editor.DeleteAllSegments();
				editor.AddSegments(SegmentPipePathType.OpenedSpline, SegmentPipePathType.OpenedSpline, SegmentPipePathType.OpenedSpline,
					SegmentPipePathType.OpenedSpline, SegmentPipePathType.OpenedSpline, SegmentPipePathType.OpenedSpline);

				// Rounded the same way as the worm degree, and applied only to the two involute
				// flank segments.
				int segmentDegree = (int)Math.Round(Input.GearInput.PrecisionInput.WheelProfileSplineDegree);

				try
				{
					editor.EditSegment((int)WormSegmentType.RightThrohoid, section.RightTrochSegment1);
					editor.EditSegment((int)WormSegmentType.RightEvol, section.RightEvolSegment2);
					editor.SetSegmentDegree((int)WormSegmentType.RightEvol, segmentDegree);
					editor.EditSegment((int)WormSegmentType.Tip, section.TipSegment3);
					editor.EditSegment((int)WormSegmentType.LeftEvol, section.LeftEvolSegment4);
					editor.SetSegmentDegree((int)WormSegmentType.LeftEvol, segmentDegree);
					editor.EditSegment((int)WormSegmentType.LeftThrohoid, section.LeftTrochSegment5);
					editor.EditSegment((int)WormSegmentType.Root, section.RootSegment6);
				}
				finally
				{
					editor.EndEdit();
				}
			}

			// Leftover section paths from a run that had more sections are handed to the base
			// editor's deletion list rather than removed here.
			ObjectsToDelete.AddRange(existingSectionPaths);
			return true;
		}

		/// <summary>
		/// Задать контур тела колеса.
		/// </summary>
		/// <returns>true - все операции выполнены успешно, false - ошибка.</returns>
		private bool EditBodyContourPath()
		{
			// Writes the computed wheel body outline into a one-segment pipe path, as the worm
			// body contour step does.
			var bodyContour = Input.GearData?.WormOutParameters?.WormWheelBodyContour;
			if (bodyContour == null)
			{
				return false;
			}

			var wheel3DContour =
				FragmentDocument.GetObjectByAttribute<PipePath3D>(WormWheelBodyContourAttrName)
				?? FragmentDocument.GetObjectByName(WormWheelBodyContourPathName) as PipePath3D;
			if (wheel3DContour == null)
			{
				return false;
			}

			var editor = new PipePathEditor(wheel3DContour);
			editor.BeginEdit();
			if (editor.GetNumSegments() != 1)
			{
				return false;
			}

			try
			{
				editor.EditSegment(0, bodyContour);
			}
			finally
			{
				editor.EndEdit();
			}
			return true;
		}

		/// <summary>
		/// Построить поверхность зуба колеса по сечениям.
		/// </summary>
		/// <returns>true - все операции выполнены успешно, false - ошибка.</returns>
		private bool EditLoft()
		{

            // The loft editor builds or updates the tooth loft from the section paths; objects it
            // marks for deletion are merged into this editor's list.
            WormLoftEditor loftEditor = new WormLoftEditor(FragmentDocument, Input);
            if (!loftEditor.Run())
            {
                return false;
            }

            ObjectsToDelete.AddRange(loftEditor.ObjectsToDelete);

			return true;
		}

		/// <summary>
		/// Same mode handling as the worm editor, but the tooth solid is the loft that the loft
		/// editor creates, found by its attribute or operation name.
		/// </summary>
		private void SuppressOperations()
		{
			var wormBoolean =
				FragmentDocument.GetObjectByAttribute<BooleanOperation>(WormWheelBooleanAttrName)
				?? FragmentDocument.GetObjectByName(WheelBooleanName) as BooleanOperation;
			if (wormBoolean == null)
			{
				return;
			}
			var wormBody =
				FragmentDocument.GetObjectByAttribute<Rotation>(WormWheelBodyAttrName)
				?? FragmentDocument.GetObjectByName(WheelBodyName) as Rotation;
			if (wormBody == null)
			{
				return;
			}
			var wormToothLoft =
				FragmentDocument.GetObjectByAttribute<LoftOperation>(WormLoftEditor.WormWheelToothPathAttrName)
				?? FragmentDocument.GetObjectByName(WormLoftEditor.WormLoftOperationName) as LoftOperation;
			if (wormToothLoft == null)
			{
				return;
			}
			var teethArray =
				FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(WormWheelTeethArrayAttrName)
				?? FragmentDocument.GetObjectByName(WormWheelTeethArrayName) as CircularArrayOperation;
			if (teethArray == null)
			{
				return;
			}
			wormBoolean.FirstOperands.Clear();
			wormBoolean.SecondOperands.Clear();
			switch (_prototypeMode)
			{
				case GearPrototypeMode.Full:
					wormBoolean.FirstOperands.Add(wormBody);
					wormBoolean.SecondOperands.Add(teethArray);
					wormBody.Suppression = Suppression.Off;
					wormToothLoft.Suppression = Suppression.Off;
					teethArray.Suppression = Suppression.Off;
					break;
				case GearPrototypeMode.ToothCavities:
					wormBoolean.FirstOperands.Add(teethArray);
					wormBody.Suppression = Suppression.On;
					wormToothLoft.Suppression = Suppression.Off;
					teethArray.Suppression = Suppression.Off;
					break;
				case GearPrototypeMode.Body:
					wormBoolean.FirstOperands.Add(wormBody);
					wormBody.Suppression = Suppression.Off;
					wormToothLoft.Suppression = Suppression.On;
					teethArray.Suppression = Suppression.On;
					break;
			}
		}

		#endregion

		#region Nested Types

		/// <summary>
		/// Типы сегментов.
		/// </summary>
		private enum WormSegmentType
		{
			/// <summary>
			/// Indices of the six segments in each wheel section path: trochoid, involute, tip,
			/// involute, trochoid, root.
			/// </summary>
			RightThrohoid = 0,
			RightEvol = 1,
			Tip = 2,
			LeftEvol = 3,
			LeftThrohoid = 4,
			Root = 5,
			Total = 6
		}

		#endregion
	}
}
