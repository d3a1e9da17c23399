/*
 * Updates a gear fragment prototype for one side of a bevel gear pair, the pinion or the wheel,
 * from computed output parameters. SetElementsParameters runs the base step first and then leaves
 * the prototype untouched when the bound parent detail is in simplified mode. Otherwise it sets
 * boolean operands and suppression for the prototype mode and places the axis node. Depending on
 * the mode, it then rewrites the body contour and/or the spiral path, loft and teeth array. Each
 * element is looked up by attribute first and then by name, and any failed step returns false at
 * once. Before changes end, patterning is switched off on the boolean fed by the teeth array if
 * the applied document reports an error on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using ModelObject = TFlex.Model.ModelObject;
using Operation = TFlex.Model.Model3D.Operation;

namespace TFlex.Gears.Plugin.Bevel
{
	internal class BevelElementsChanger : BaseGearFragmentEditor
	{
		/// <summary>
		/// Names used only as a fallback when the attribute lookup below finds nothing.
		/// </summary>
		private static readonly string SpiralPathName = "SpiralTooth";
		private static readonly string BodyContourPathName = "BodyContour";
		private static readonly string SecondAxisNodeName = "AxisNode2";
		private static readonly string TeethArrayName = "TeethArray";
		private static readonly string BodyName = "PinionBody";
		private static readonly string BooleanName = "PinionBoolean";

		/// <summary>
		/// Attribute names tried first when locating each element in the fragment document.
		/// </summary>
		private static readonly string SpiralPathAttrName = "LorroRexBevelSpiralTooth";
		private static readonly string BodyContourPathAttrName = "LorroRexBevelBodyContour";
		private static readonly string SecondAxisNodeAttrName = "LorroRexBevelAxisNode2";
		private static readonly string TeethArrayAttrName = "LorroRexBevelTeethArray";
		private static readonly string BooleanAttrName = "LorroRexBevelGeneralBoolean";
		private static readonly string BodyAttrName = "LorroRexBevelRotationBody";

		/// <summary>
		/// Order matches the segment indices of the body contour path; Total (6) is the segment
		/// count that path must have.
		/// </summary>
		private enum BodyProfileSegmentType
		{
			Axis,
			Top,
			Inner,
			Cone,
			Outer,
			Bottom,
			Total
		}

		private readonly BevelGearOutParameters _params;
		/// <summary>
		/// Used as a divisor for the array step, so a value of 24 gives a 360 / 24 = 15 degree
		/// step.
		/// </summary>
		private readonly double _teethNumber;
		private readonly bool _isPinion;
		private readonly BevelGearPair _bevelGearPair;
		private readonly Document _document;
		private readonly GearPrototypeMode _prototypeMode;

		public BevelElementsChanger(Document document, PrototypePath path, BevelGearOutParameters gearParameters, double teethNumber, BevelGearPair bevelGearPair, bool isPinion) : base(path)
		{
			_document = document;
			_params = gearParameters;
			_teethNumber = teethNumber;
			_bevelGearPair = bevelGearPair;
			_isPinion = isPinion;
			// The pinion takes its mode from FirstObject and the wheel from SecondObject.
			_prototypeMode = _isPinion ? bevelGearPair.Parameters.PrototypeMode.FirstObject : bevelGearPair.Parameters.PrototypeMode.SecondObject;
		}

		protected override void OnBeforeEndChanges(Document document)
		{
			base.OnBeforeEndChanges(document);
			SetBooleanFlagIfNecessary();
		}

		protected override bool SetElementsParameters()
		{
			if (!base.SetElementsParameters())
				return false;

			// Stays true unless this side's parent has a nonzero proxy id, a document is present
			// and that detail is in simplified mode; then the method returns true without editing
			// anything.
			var changePrototype = true;
			if (_isPinion)
			{
				if (_bevelGearPair.Parameters.OnPluginBindingParam.PinionParent.ParentProxyId != 0 && _document != null &&
					Utils.IsDetailInSimplifiedMod(_document, _bevelGearPair.Parameters.OnPluginBindingParam.PinionParent))
				{
					changePrototype = false;
				}
			}
			else
			{
				if (_bevelGearPair.Parameters.OnPluginBindingParam.GearParent.ParentProxyId != 0 && _document != null &&
					Utils.IsDetailInSimplifiedMod(_document, _bevelGearPair.Parameters.OnPluginBindingParam.GearParent))
				{
					changePrototype = false;
				}
			}

			if (!changePrototype) return true;

			// Runs for every mode before any geometry is edited; if any of its four elements is
			// missing, it silently does nothing.
			SuppressOperations();

			if (!SetNodes())
				return false;

			// Body contour is rewritten only for Full and Body; the tooth chain below runs only
			// for Full and ToothCavities, in the order spiral path, loft, array.
			if (_prototypeMode is GearPrototypeMode.Full ||
				_prototypeMode is GearPrototypeMode.Body)
			{
				if (!SetBodyContour())
					return false;
			}

			if (_prototypeMode is GearPrototypeMode.Full ||
				_prototypeMode is GearPrototypeMode.ToothCavities)
			{
				if (!SetSpiralPath())
					return false;

				if (!SetLoft())
					return false;

				if (!SetTeethArray())
					return false;
			}

			return true;
		}

		private void SetBooleanFlagIfNecessary()
		{
			// The array is resolved again here because this runs separately from
			// SetElementsParameters.
			var teethArray = FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(TeethArrayAttrName) ??
				FragmentDocument.GetObjectByName(TeethArrayName) as CircularArrayOperation;
			if (teethArray == null)
				return;

			// Picks the first boolean that has the teeth array among its parents.
			var booleanOperation = Document3D.GetBooleans(FragmentDocument).FirstOrDefault(operation =>
				operation.Parents.Any(parent => parent.Object == teethArray));
			if (booleanOperation == null || !booleanOperation.UsePatterning)
				return;

			// Applying changes first means the diagnostics checked next describe the current state
			// of the operation.
			FragmentDocument.ApplyChanges();
			if (!FragmentDocument.Diagnostics.Any(message => message.Object == booleanOperation.TopOperation && message.Type == DiagnosticsMessageType.Error))
				return;

			// Patterning is kept whenever no error is reported on the boolean's top operation;
			// otherwise it is disabled and the operation regenerated.
			booleanOperation.UsePatterning = false;
			booleanOperation.Regenerate(true);
		}

		private bool SetTeethArray()
		{
			var teethArray = FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(TeethArrayAttrName) ??
				FragmentDocument.GetObjectByName(TeethArrayName) as CircularArrayOperation;
			if (teethArray == null)
				return false;

			// The division is done in double, because _teethNumber is a double.
			teethArray.RotateStep = new Parameter(360 / _teethNumber);

			return true;
		}

		private bool SetNodes()
		{
			var lcsElement = FragmentDocument.GetObjectByAttribute<LCS>(Constants.BevelPitchConeApexLcsAttrName);
			var coordinateNode = FragmentDocument.GetObjectByAttribute<CoordinateNode3D>(SecondAxisNodeAttrName);

			if (lcsElement == null || coordinateNode == null)
			{
				coordinateNode = FragmentDocument.GetObjectByName(SecondAxisNodeName) as CoordinateNode3D;
				lcsElement = FragmentDocument.GetObjectByName(Constants.BevelPitchConeApexLcs) as LCS;

				if (coordinateNode == null || lcsElement == null)
					return false;
			}

			// Places the node on the Z axis at the pitch cone height; if either attribute lookup
			// failed, both objects are looked up again by name.
			coordinateNode.X = 0;
			coordinateNode.Y = 0;
			coordinateNode.Z = _params.PitchConeHeight;

			// Both the node and the pitch cone apex LCS are queued so they regenerate with the new
			// position.
			ObjectsToRegenerate.Add(coordinateNode);
			ObjectsToRegenerate.Add(lcsElement);
			return true;
		}

		private bool SetSpiralPath()
		{
			var spiralTooth = FragmentDocument.GetObjectByAttribute<PipePath3D>(SpiralPathAttrName) ??
				FragmentDocument.GetObjectByName(SpiralPathName) as PipePath3D;
			if (spiralTooth == null)
				return false;

			var editor = new PipePathEditor(spiralTooth);

			editor.BeginEdit();

			// The spiral path must consist of exactly one segment, which is replaced whole.
			if (editor.GetNumSegments() != 1)
				return false;

			var degress = _isPinion
				? _bevelGearPair.Parameters.PrecisionInput.Pinion.SpiralSplineDegree
				: _bevelGearPair.Parameters.PrecisionInput.Wheel.SpiralSplineDegree;

			try
			{
				// The spline degree comes from the pinion or wheel precision input; EndEdit in
				// finally runs whether EditSegment succeeds, fails or throws.
				return editor.EditSegment(0, _params.CorrectionSpiralPath, degress);
			}
			finally
			{
				editor.EndEdit();
			}
		}

		private bool SetBodyContour()
		{
			var bodyContourSegment = FragmentDocument.GetObjectByAttribute<PipePath3D>(BodyContourPathAttrName) ??
				FragmentDocument.GetObjectByName(BodyContourPathName) as PipePath3D;
			if (bodyContourSegment == null)
				return false;

			var editor = new PipePathEditor(bodyContourSegment);
			editor.BeginEdit();
			// The contour must have exactly six segments, so each profile line maps to one index
			// of BodyProfileSegmentType.
			if (editor.GetNumSegments() != (int) BodyProfileSegmentType.Total)
				return false;

			try
			{
				var points = _params.BodyProfilePoints;
				// The && chain stops at the first segment that fails to edit, leaving later
				// segments unchanged.
				return editor.EditSegment((int) BodyProfileSegmentType.Axis, points.AxisLineSegment1)
					&& editor.EditSegment((int) BodyProfileSegmentType.Top, points.TopLineSegment2)
					&& editor.EditSegment((int) BodyProfileSegmentType.Inner, points.InnerLineSegment3)
					&& editor.EditSegment((int) BodyProfileSegmentType.Cone, points.ConeLineSegment4)
					&& editor.EditSegment((int) BodyProfileSegmentType.Outer, points.OuterLineSegment5)
					&& editor.EditSegment((int) BodyProfileSegmentType.Bottom, points.BottomLineSegment6);

			}
			finally
			{
				editor.EndEdit();
			}
		}

		private bool SetLoft()
		{
			// Loft precision is shared by both sides, while the profile spline degree is taken per
			// side.
			var loftEditor = new BevelLoftEditor(FragmentDocument, _params)
			{
				LoftPrecision = _bevelGearPair.Parameters.PrecisionInput.LoftPrecision,
				ProfileSectionDegree = _isPinion
					? _bevelGearPair.Parameters.PrecisionInput.Pinion.ProfileSplineDegree
					: _bevelGearPair.Parameters.PrecisionInput.Wheel.ProfileSplineDegree
			};
			if (!loftEditor.Run())
				return false;

			// Objects the loft editor marks for removal are added to this editor's deletion list.
			ObjectsToDelete.AddRange(loftEditor.ObjectsToDelete);
			return true;
		}

		private void SuppressOperations()
		{
			var rotation = FragmentDocument.GetObjectByAttribute<Rotation>(BodyAttrName) ??
				FragmentDocument.GetObjectByName(BodyName) as Rotation;
			if (rotation == null)
				return;

			var loftOperation = FragmentDocument.GetObjectByAttribute<LoftOperation>(BaseLoftEditor.BevelToothPathAttrName) ??
				FragmentDocument.GetObjectByName(BaseLoftEditor.BevelLoftOperationName) as LoftOperation;
			if (loftOperation == null)
				return;

			var teethArray = FragmentDocument.GetObjectByAttribute<CircularArrayOperation>(TeethArrayAttrName) ??
				FragmentDocument.GetObjectByName(TeethArrayName) as CircularArrayOperation;
			if (teethArray == null)
				return;

			var booleanOperation = FragmentDocument.GetObjectByAttribute<BooleanOperation>(BooleanAttrName) ??
				FragmentDocument.GetObjectByName(BooleanName) as BooleanOperation;
			if (booleanOperation == null)
				return;

			// Both operand lists are rebuilt from scratch; any mode other than the three cases
			// below leaves them empty and suppression flags unchanged.
			booleanOperation.FirstOperands.Clear();
			booleanOperation.SecondOperands.Clear();

			switch (_prototypeMode)
			{
				// Full uses the revolved body as first operand and the teeth array as second, with
				// all three operations active.
				case GearPrototypeMode.Full:
					booleanOperation.FirstOperands.Add(rotation);
					booleanOperation.SecondOperands.Add(teethArray);

					rotation.Suppression = false;
					loftOperation.Suppression = false;
					teethArray.Suppression = false;
					break;
				// ToothCavities uses the teeth array alone and suppresses the body.
				case GearPrototypeMode.ToothCavities:
					booleanOperation.FirstOperands.Add(teethArray);

					rotation.Suppression = true;
					loftOperation.Suppression = false;
					teethArray.Suppression = false;

					break;
				// Body uses the revolved body alone and suppresses the loft and the teeth array.
				case GearPrototypeMode.Body:
					booleanOperation.FirstOperands.Add(rotation);

					rotation.Suppression = false;
					loftOperation.Suppression = true;
					teethArray.Suppression = true;

					break;
			}
		}
	}
}
