/*
 * Holds the editable geometry of a shaft: one ordered list of outer steps and one of internal
 * steps, which step is selected in each, and the boolean fragment keys. Editing operations insert,
 * split, move and remove steps in whichever list CurrentStepLocation chooses. After a change they
 * call Recalculate and ask the owning ShaftOperation to rebuild coordinates from lengths. The
 * internal list always has a special step with Id 0 that absorbs whatever shaft length the other
 * internal steps leave free. Proxy must be set, either by the owner constructor or by
 * UpdateReferences, before any member that reaches ShaftOperation or Assembly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
	public class ShaftGeometryInput
	{
		#region props
		/// <summary>
		/// Back-link to the owning operation. It is internal, so XmlSerializer does not write it,
		/// and UpdateReferences has to restore it after loading.
		/// </summary>
		internal ProxyOperation Proxy;
		/// <summary>
		/// A direct cast, so it throws if Proxy holds an operation of another type.
		/// </summary>
		internal ShaftOperation ShaftOperation => ( ShaftOperation ) Proxy;
		internal Document Assembly => ShaftOperation.Assembly;

//Current, visible step lists
		public StepList OuterShaftSteps { get; set; }
		public StepList InternalShaftSteps { get; set; }

		public ShaftInputParameters Parameters { get; set; }
		public ShaftBooleansFragmentParameters BooleanFragments { get; set; }

		public int OuterSelectedStepId { get; set; }
		public int InternalSelectedStepId { get; set; }
		public int ActiveDimensionsTab { get; set; }

		/// <summary>
		/// Chooses which list, and which selected id, CurrentId, HandledList and SelectedStep use.
		/// </summary>
		public StepLocation CurrentStepLocation { get; set; }
		/// <summary>
		/// Private and not assigned in this class, so it keeps the enum's first value, Cylinder,
		/// for every step added through AddNewStepAfter, AddNewStepBefore and SetDefault.
		/// </summary>
		private ShaftStepTypes DefaultType { get; set; }

		// Current
		internal int CurrentId => SelectCurrentId(CurrentStepLocation);
		internal StepList HandledList => SelectHandledList(CurrentStepLocation);
		internal ShaftStepInput SelectedStep => SelectStep();

		/// <summary>
		/// Length from the first outer step's start to the last outer step's end, for example 0 to
		/// 250 gives 250. First() and Last() throw if the outer list is empty.
		/// </summary>
		public double TotalShaftLength => OuterShaftSteps.List.Last().Body.EndCoordinate - OuterShaftSteps.List.First().Body.StartCoordinate;
		public double TotalInternalStepsLength => TotalInternalLength();
		#endregion props


		#region Geometry Check
		[XmlIgnore]
		internal ShaftGeometryChecker GeometryChecker { get; private set; }
		/// <summary>
		/// Builds a new checker from the current state on each call. Read its result through
		/// GeometryChecker afterwards.
		/// </summary>
		internal void CheckGeometry()
		{
			GeometryChecker = new ShaftGeometryChecker( this );
		}
		#endregion  Geometry Check

		#region Hints and Limits
		[XmlIgnore]
		internal ShaftGeometryHintAndLimitsCalculator HintsAndLimits { get; private set; }
		#endregion Hints and Limits

		/// <summary>
		/// Returns null when the selected id is not in the current list, for example after the step
		/// it named was removed.
		/// </summary>
		private ShaftStepInput SelectStep()
		{
			if( !HandledList.List.Exists( it => it.Id == CurrentId ) )
				return null;
			else
				return HandledList.GetById( CurrentId );
		}
		/// <summary>
		/// Order matters: the lists recompute their own inputs first, then the free internal step
		/// takes the length those lists leave, and only then are hints and limits built from the
		/// updated lengths.
		/// </summary>
		internal void Recalculate()
		{
			OuterShaftSteps.RecalculateInput();
			InternalShaftSteps.RecalculateInput();
			RecalculateInternalFreeStep();
			HintsAndLimits = new ShaftGeometryHintAndLimitsCalculator( this );
		}
		/// <summary>
		/// Sets the length of internal step 0 to the shaft length minus the other internal steps,
		/// clamped at 0. For example, a 300 mm shaft with internal steps of 100 and 80 leaves 120.
		/// If the others total 350, step 0 gets 0.
		/// </summary>
		internal void RecalculateInternalFreeStep()
		{
			var internalFreeStep = InternalShaftSteps.GetById( 0 );

			var internalLength = TotalShaftLength;
			double noVariableLengths = 0;
			foreach( var step in InternalShaftSteps.List.Where( it => it.Id != 0 ).ToList() )
				noVariableLengths += step.Body.Length.In_mm();

			var freeLength = internalLength - noVariableLengths;

			internalFreeStep?.Body?.Length?.Set( freeLength > 0 ? freeLength : 0 );
		}
		/// <summary>
		/// The id comes from a freshly seeded generator and does not depend on the list passed in.
		/// </summary>
		private int FindIdForNewStep( StepList steps )
			=> new IdGenerator_RandomWithGuidAsSeed().Generate();
		/// <summary>
		/// Whole-shaft fragments use -1 for both step id and location and differ only by the
		/// TargetGeometry value.
		/// </summary>
		internal ShaftBooleansFragmentParameters.BooleanFragmentKey GetEntireRotationKey()
		{
			return new ShaftBooleansFragmentParameters.BooleanFragmentKey( -1, -1,
				(int)TargetGeometry.EntireShaftRotation );
		}
		internal ShaftBooleansFragmentParameters.BooleanFragmentKey GetPreviewFragmentKey()
		{
			return new ShaftBooleansFragmentParameters.BooleanFragmentKey( -1, -1,
				(int)TargetGeometry.PreviewFragment );
		}
		/// <summary>
		/// AddRange enumerates the lazy GetKeysByLocation sequences at once, so the returned list
		/// reflects the steps as they are at this call.
		/// </summary>
		internal List<ShaftBooleansFragmentParameters.BooleanFragmentKey> GetAllKeysForShaftForEntireRotation()
		{
			var result = new List<ShaftBooleansFragmentParameters.BooleanFragmentKey>()
			{
				GetEntireRotationKey()
			};
			result.AddRange( GetKeysByLocation( StepLocation.External ) );
			result.AddRange( GetKeysByLocation( StepLocation.Internal ) );

			return result;
		}
		/// <summary>
		/// Lazy iterator: nothing runs until enumeration, and changes to the lists before then show
		/// in the result. A multi-angle step gives its subtraction key, and a step whose
		/// modification is connected to a proxy object gives its main and additional keys when
		/// those are not null.
		/// </summary>
		internal IEnumerable<ShaftBooleansFragmentParameters.BooleanFragmentKey> GetKeysByLocation( StepLocation location )
		{
			var outerSteps = OuterShaftSteps.List;
			var internalSteps = InternalShaftSteps.List;

			var steps = ( location == StepLocation.External ) ? outerSteps : internalSteps;

			foreach( var step in steps )
			{
				// The free internal step 0 never contributes fragments.
				if( step.StepLocationValue == StepLocation.Internal && step.Id == 0 )
					continue;

				var mod = step.Modification;
				if( step.Body is MultAngularStepInput )
					yield return new ShaftBooleansFragmentParameters.BooleanFragmentKey( step.Id,
						(int)step.StepLocationValue,
						(int)TargetGeometry.MultAngleFragmentToSubtract );

				if( mod.ConnectedProxyObjectId != 0 )
				{
					var mainFragmentKey = mod.MainFragmentKey;
					var additionalFragmentKey = mod.AdditionalFragmentKey;

					if( mainFragmentKey != null )
						yield return mainFragmentKey;

					if( additionalFragmentKey != null )
						yield return additionalFragmentKey;
				}
			}
		}
		/// <summary>
		/// Step 0 of the internal list is made only through isFirstInternal. Otherwise a new id is
		/// generated for the location. Only the cylinder uses diam and length. The other bodies are
		/// built from their own constructors, and any type without a case, such as BlindHole,
		/// becomes a cylinder.
		/// </summary>
		private ShaftStepInput CreateNewStep( int index, ShaftStepTypes type, StepLocation location, double diam,
											  double length, bool isFirstInternal = false )
		{
			var handledList = SelectHandledList( location );
			int finalId = isFirstInternal ? 0 : SelectID( location );

			var newStep = new ShaftStepInput( this, handledList, finalId, false );

			switch( type )
			{
			case ShaftStepTypes.Cylinder:
				newStep.Body = new CylinderStepInput( newStep, diam, length );
				break;

			case ShaftStepTypes.Mult:
				newStep.Body = new MultAngularStepInput( newStep );
				break;

			case ShaftStepTypes.Cone:
				newStep.Body = new ConeStepInput( newStep );
				break;
			case ShaftStepTypes.BevelWorpieceStepInput:
				newStep.Body = new BevelWorpieceStepInput( newStep );
				break;
			case ShaftStepTypes.DiskStepInput:
				newStep.Body = new DiskStepInput( newStep );
				break;

			 default:
				newStep.Body = new CylinderStepInput( newStep, diam, length );
				break;
			}

			newStep.Index = index;

			return newStep;
		}
		/// <summary>
		/// Fills result with a body copied from initial, with its length scaled by
		/// lengthMultiplier, plus a fresh modification. A multiplier of 0 returns early and leaves
		/// result without a body. Body types other than cylinder, multi-angle and cone throw.
		/// </summary>
		private void InitStepsByDivision( ref ShaftStepInput result, ShaftStepInput initial, EdgeOfShaftStep edge,
										  double lengthMultiplier )
		{
			if( lengthMultiplier.DoublesAreEqual( 0 ) )
				return;

			switch( initial.Body )
			{
			case CylinderStepInput initialCylinder:

				// Releases the length's variable reference before the copy is made from this body.
				initialCylinder.Length.VariableHolder.ReleaseReference();

				var resultCylinder = new CylinderStepInput( result, initialCylinder );

				resultCylinder.Length.Value = initialCylinder.Length.Value * lengthMultiplier;
				resultCylinder.RecalculateInput();
				result.Body = resultCylinder;
				break;

			case MultAngularStepInput initialMult:

				initialMult.Length.VariableHolder.ReleaseReference();

				var resultMult = new MultAngularStepInput( result, initialMult );

				resultMult.Length.Value = resultMult.Length.Value * lengthMultiplier;
				resultMult.RecalculateInput();
				result.Body = resultMult;
				break;

			case ConeStepInput initialCone:

				initialCone.Length.VariableHolder.ReleaseReference();

				var resultCone = new ConeStepInput( result, initialCone );

				// The cone copy is entered by the diameter on the side given by edge. Only that
				// side keeps the original's equal-to-near flag, and the flag on the other side is
				// cleared.
				resultCone.ConeEnter = edge == EdgeOfShaftStep.Start ? ConeEnter.Diamter1HeightAngle : ConeEnter.Diamter2HeightAngle;

				switch( edge )
				{
				case EdgeOfShaftStep.Start:
					( resultCone.IsLeftDiameterEqualToNear, resultCone.IsRightDiameterEqualToNear ) =
						( initialCone.IsLeftDiameterEqualToNear, false );
					break;
				case EdgeOfShaftStep.End:
					( resultCone.IsRightDiameterEqualToNear, resultCone.IsLeftDiameterEqualToNear ) =
						( initialCone.IsRightDiameterEqualToNear, false );
					break;
				}
				resultCone.Length.Value = initialCone.Length.Value * lengthMultiplier;
				result.Body = resultCone;
				resultCone.RecalculateInput();
				break;

			default:
				throw new Exception( nameof(InitStepsByDivision) );
			}

			result.Modification = new ShaftStepModificationInput( result );
		}
		/// <summary>
		/// Copies an edge element into result by its concrete type. Unknown types leave result as
		/// it was.
		/// </summary>
		private void InitStepEdgeByDivision( ref EdgeElementInputBase result, EdgeElementInputBase initial, ShaftStepInput owner )
		{
			switch( initial )
			{
			case NoEdgeInput noEdgeInput:
				result = new NoEdgeInput( owner, noEdgeInput );
				break;
			case ChamferInput chamferInput:
				result = new ChamferInput( owner, chamferInput );
				break;
			case RoundingInput roundingInput:
				result = new RoundingInput( owner, roundingInput );
				break;
			case ToolOutInput toolOutInput:
				result = new ToolOutInput( owner, toolOutInput );
				break;

			default:
				return;
			}
		}
		/// <summary>
		/// Any location other than Internal falls back to an id for the outer list.
		/// </summary>
		private int SelectID( StepLocation location )
		{
			switch( location )
			{
			case StepLocation.External:
				return FindIdForNewStep( OuterShaftSteps );

			case StepLocation.Internal:
				return FindIdForNewStep( InternalShaftSteps );

			default:
				return FindIdForNewStep( OuterShaftSteps );
			}
		}
		/// <summary>
		/// Adds a step with default length 100 and diameter 10 for internal or 50 for outer, after
		/// the selected step, and selects it. For an internal step the length is capped by the free
		/// length of step 0. For example, 40 mm free gives a 40 mm step, and no step is added when
		/// nothing is free.
		/// </summary>
		internal void AddNewStepAfter()
		{
			double length = 100;
			var list = HandledList;

			double diam = ( CurrentStepLocation == StepLocation.Internal ) ? 10 : 50;

			if( CurrentStepLocation == StepLocation.Internal )
			{
				var internalCoordinateZeroStep = ShaftOperation.Input.Geometry.InternalShaftSteps.GetById( 0 );
				var freeLength = internalCoordinateZeroStep?.Body?.Length.In_mm() ?? 0;

				if( freeLength <= 0 )
					return;

				if( freeLength < length )
					length = freeLength;
			}

			int index = 0;
			ShaftStepInput newStep = null;

			if( list.List.Count == 0 )
			{
				newStep = CreateNewStep( 0, DefaultType, CurrentStepLocation, System.Math.Round( diam ), length );
				list.AddFirst( newStep );
				SetSelectedStepIdByIndex( 0 );
				list.UpdateIndices();
			}
			else
			{
				// Relies on SelectedStep being set whenever the list is not empty.
				index = SelectedStep.Index;
				newStep = CreateNewStep( index + 1, DefaultType, CurrentStepLocation, System.Math.Round( diam ), length );
				list.AddAfter( index, newStep );
				SetSelectedStepIdByIndex( index + 1 );
				list.UpdateIndices();
			}

			// Recalculate shrinks the free internal step by the new length before coordinates are
			// rebuilt from the lengths.
			Recalculate();
			ShaftOperation.RecalculateCoordinatesByLengths();
		}
		/// <summary>
		/// Inserts at the selected step's index, or at 0 with no selection. The new step takes that
		/// index and the selection, and the old selected step moves to index + 1. It uses the same
		/// size defaults and internal free-length cap as AddNewStepAfter.
		/// </summary>
		internal void AddNewStepBefore()
		{
			double length = 100;
			double diam = ( CurrentStepLocation == StepLocation.Internal ) ? 10 : 50;

			int index = SelectedStep?.Index ?? 0;

			var list = HandledList;

			if( CurrentStepLocation == StepLocation.Internal )
			{
				var internalCoordinateZeroStep = ShaftOperation.Input.Geometry.InternalShaftSteps.GetById( 0 );
				var freeLength = internalCoordinateZeroStep?.Body?.Length.In_mm() ?? 0;

				if( freeLength <= 0 )
					return;

				if( freeLength < length )
					length = freeLength;
			}

			ShaftStepInput newStep = null;

			if( list.List.Count == 0 )
			{
				newStep = CreateNewStep( 0, DefaultType, CurrentStepLocation, System.Math.Round( diam ), length );
				list.AddFirst( newStep );
				SetSelectedStepIdByIndex( 0 );
				list.UpdateIndices();
			}
			else
			{
				newStep = CreateNewStep( index, DefaultType, CurrentStepLocation, System.Math.Round( diam ), length );
				list.AddBefore( index, newStep );
				SetSelectedStepIdByIndex( index );
				list.UpdateIndices();
			}

			Recalculate();
			ShaftOperation.RecalculateCoordinatesByLengths();
		}

		/// <summary>
		/// Moves the selected step one place toward the start of the list, keeps it selected, and
		/// swaps edge binding info with the step it passed, which is now its Next.
		/// </summary>
		public void StepMoveUp()
		{
			if( SelectedStep == null )
				return;

			var index = SelectedStep.Index;

			HandledList.MoveUp( index );
			HandledList.UpdateIndices();


			// The old index is checked, and the selection moves to index - 1. An index of -1 is
			// rejected inside SetSelectedStepIdByIndex, so the selection stays put.
			if( Utils.IsValidIndex( HandledList.List, index ) )
				SetSelectedStepIdByIndex( index - 1 );

			var resultStep = SelectedStep;
			var swappedStep = resultStep.Next;

			// Copies are taken before either step is updated, so each step receives the other's
			// original bindings rather than bindings that were already swapped.
			var resultStepStartInfo = resultStep.Body.StartBindingInfo.Copy();
			var resultStepEndInfo = resultStep.Body.EndBindingInfo.Copy();

			var swappedStepStartInfo = swappedStep?.Body.StartBindingInfo.Copy();
			var swappedStepEndInfo = swappedStep?.Body.EndBindingInfo.Copy();

			resultStep?.Body.UpdateStartEdgeBinding( swappedStepStartInfo );
			resultStep?.Body.UpdateEndEdgeBinding( swappedStepEndInfo );

			swappedStep?.Body.UpdateStartEdgeBinding( resultStepStartInfo );
			swappedStep?.Body.UpdateEndEdgeBinding( resultStepEndInfo );

			// Coordinates are rebuilt from the new order before the binding manager adjusts
			// bindings for the move.
			ShaftOperation.RecalculateCoordinatesByLengths();

			ShaftBindingManager.UpdateBindingByMoving( resultStep, swappedStep, ShaftOperation, Assembly );

			Recalculate();
		}
		/// <summary>
		/// Mirror of StepMoveUp: the selected step moves one place toward the end, and it swaps
		/// bindings with its new Previous.
		/// </summary>
		public void StepMoveDown()
		{
			if( SelectedStep == null )
				return;

			var index = SelectedStep.Index;

			HandledList.MoveDown( index );
			HandledList.UpdateIndices();

			if( Utils.IsValidIndex( HandledList.List, index ) )
				SetSelectedStepIdByIndex( index + 1 );

			var resultStep = SelectedStep;
			var swappedStep = resultStep.Previous;

			var resultStepStartInfo = resultStep.Body.StartBindingInfo.Copy();
			var resultStepEndInfo = resultStep.Body.EndBindingInfo.Copy();

			var swappedStepStartInfo = swappedStep?.Body.StartBindingInfo.Copy();
			var swappedStepEndInfo = swappedStep?.Body.EndBindingInfo.Copy();

			resultStep?.Body.UpdateStartEdgeBinding( swappedStepStartInfo );
			resultStep?.Body.UpdateEndEdgeBinding( swappedStepEndInfo );

			swappedStep?.Body.UpdateStartEdgeBinding( resultStepStartInfo );
			swappedStep?.Body.UpdateEndEdgeBinding( resultStepEndInfo );

			ShaftOperation.RecalculateCoordinatesByLengths();

			ShaftBindingManager.UpdateBindingByMoving( resultStep, swappedStep, ShaftOperation, Assembly );

			Recalculate();
		}
		/// <summary>
		/// Removes a step from the current list, not necessarily the list the step came from, and
		/// uses the step's own Index. Null is ignored.
		/// </summary>
		public void StepRemove( ShaftStepInput step )
		{
			if( step == null )
				return;

			var index = step.Index;

			var shaftOperation = ShaftOperation;

			var mod = step.Modification;
			var list = HandledList;

			// Parameters are terminated while the step is still in the list.
			step.TerminateParameters();

			list.Remove( index );

			// A step linked to a gear or wheel operation marks its modification for removal and
			// queues it, so the connected proxy is deleted along with the step.
			if( mod.ConnectedProxyOperation != null )
			{
				var cmp = step.Modification;
				cmp.Action = OwnerActionWithGear.RemoveFromShaftOrWheel;
				shaftOperation.Input.AddProxiesToDelete( cmp );
			}

			ShaftUtils.HandleEndLCSOnShaftSteps<LCS>( step, null );
			ShaftUtils.HandleStartLCSOnShaftSteps<LCS>( step, null );

			// When the only step at index 0 is removed, the stored selection ids are left
			// unchanged. Otherwise the step that now holds the index is selected, or the previous
			// one if the index is past the end.
			if( index == 0 && HandledList.List.Count == 0 )
				index = 1;
			else
			{
				if( !Utils.IsValidIndex( HandledList.List, index ) )
					SetSelectedStepIdByIndex( index - 1 );
				else
					SetSelectedStepIdByIndex( index );
			}

			list.UpdateIndices();
		}
		/// <summary>
		/// Splits step in two by inserting a new step next to it in the list for its location. The
		/// tuple is returned positionally as (left part, right part). With definedLengthRatioSide
		/// Start, ratio 0.3 and splitInTwo false, the multiplier is 0.7 and the new step goes
		/// before the original, which moves to index + 1. With End and ratio 0.3, the multiplier is
		/// 0.7 and the new step goes after it.
		/// </summary>
		public (ShaftStepInput newRightPartStep, ShaftStepInput newLeftPartStep)
			DivideStepInTwoParts( ShaftStepInput step, EdgeOfShaftStep definedLengthRatioSide,
								  double ratio, bool splitInTwo = false, bool splitGearOffset = false )
		{
			if( step == null )
				throw new Exception( $"{ nameof( DivideStepInTwoParts ) }: step == null" );

			var stepLocation = step.StepLocationValue;
			var handledList = SelectHandledList( stepLocation );

			var index = step.Index;

			double definedRatio = ( definedLengthRatioSide == EdgeOfShaftStep.Start ) ? ratio : 1 - ratio;
			double nondefinedRatio = ( definedLengthRatioSide == EdgeOfShaftStep.End ) ? ratio : 1 - ratio;

			var newStepSide = ( definedLengthRatioSide == EdgeOfShaftStep.Start ) ? EdgeOfShaftStep.End : EdgeOfShaftStep.Start;

			double multiplierForRight = ( definedLengthRatioSide == EdgeOfShaftStep.Start ) ? nondefinedRatio : definedRatio;

			// splitInTwo always places the new step after the original, whichever side defines the
			// ratio.
			bool isNormalOrder = ( splitInTwo || definedLengthRatioSide == EdgeOfShaftStep.End );

			var newStepIndex = isNormalOrder ? index + 1 : index;
			var initialStepIndex = !isNormalOrder ? index + 1 : index;

			var newStepInputPlaceHolder = new ShaftStepInput( this, handledList, SelectID( stepLocation ), true );
			handledList.Insert( newStepIndex, newStepInputPlaceHolder );

			// Read back from the list after insertion, so newStep and initialStep refer to the
			// positions at index and index + 1 chosen above.
			var newStep = handledList[ newStepIndex ];
			var initialStep = handledList[ initialStepIndex ];

			InitStepsByDivision( ref newStepInputPlaceHolder, step, newStepSide, multiplierForRight );

			var rightPart = isNormalOrder ? newStep : initialStep;
			var leftPart = !isNormalOrder ? newStep : initialStep;

			// Copied before any branch changes the bindings, so the split-in-two branch can move
			// the original outer bindings onto the two parts.
			var initialStartBindInfo = initialStep.Body.StartBindingInfo.Copy();
			var initialEndBindInfo = initialStep.Body.EndBindingInfo.Copy();

			if( definedLengthRatioSide == EdgeOfShaftStep.Start && !splitInTwo && splitGearOffset )
			{
				// The length of the part is taken from the magnitude of the binding offset, so a
				// negative offset still gives a positive length.
				var r = initialStartBindInfo.BindingOffset;
				var newOffsetValue = new RealParameter( System.Math.Abs( r.Value ), r.Unit );

				leftPart.Body.Length.Assign( newOffsetValue, false );
				rightPart.Body.StartBindingInfo.ResetOffset(); // убираем отступ с правой части

				if( leftPart.LeftEdge == null)
					leftPart.CastStepEdgeType( EdgeElements.None, EditedEdge.Left );

				leftPart.LeftEdge.Assign( step.LeftEdge );		// левый край целым копируем
				leftPart.RightEdge = new NoEdgeInput( leftPart, EditedEdge.Right );

				leftPart.Body.EndBindingInfo.ResetOffset();
				rightPart.CastStepEdgeType( step.RightEdge.Type, EditedEdge.Right );
				rightPart.RightEdge.Assign( step.RightEdge );
				rightPart.LeftEdge = new NoEdgeInput( rightPart, EditedEdge.Left );

				rightPart.CastStepEdgeType( EdgeElements.None, EditedEdge.Left );		// надо ли? Да, т.к. для 3D ГМА элементы со смежными краями типа ChamferInput по-прежнему будут существовать
				leftPart.CastStepEdgeType( EdgeElements.None, EditedEdge.Right );		// надо ли? Да, т.к. для 3D ГМА элементы со смежными краями типа ChamferInput по-прежнему будут существовать
			}
			else if( definedLengthRatioSide == EdgeOfShaftStep.End && !splitInTwo && splitGearOffset )
			{
				// Same layout as the branch above, but the offset comes from the end binding and
				// sets the right part's length. The outer node ids are also carried over.
				var endBindingRealParameter = step.Body.EndBindingInfo.BindingOffset;
				var offsetValue = new RealParameter( System.Math.Abs( endBindingRealParameter.Value ),
					endBindingRealParameter.Unit );

				rightPart.Body.Length.Assign( offsetValue, false );

				rightPart.Body.StartBindingInfo.ResetOffset();
				rightPart.CastStepEdgeType( step.RightEdge.Type, EditedEdge.Right );
				rightPart.RightEdge.Assign( step.RightEdge );
				rightPart.Modification.EndNodeId = step.Modification.EndNodeId;

				if( leftPart.LeftEdge == null)
					leftPart.CastStepEdgeType( EdgeElements.None, EditedEdge.Left );
				leftPart.LeftEdge.Assign( step.LeftEdge );
				leftPart.Modification.StartNodeId = step.Modification.StartNodeId;

				leftPart.Body.EndBindingInfo.ResetOffset();

				leftPart.CastStepEdgeType( EdgeElements.None, EditedEdge.Right );	// надо ли? Да, т.к. для 3D ГМА элементы со смежными краями типа ChamferInput по-прежнему будут существовать
				rightPart.CastStepEdgeType( EdgeElements.None, EditedEdge.Left );	// надо ли? Да, т.к. для 3D ГМА элементы со смежными краями типа ChamferInput по-прежнему будут существовать
			}
			else if( splitInTwo )
			{
				// The left part gets ratio times the original length in millimetres. For example,
				// 80 mm and 0.25 give 20 mm, and the right part keeps the length set during
				// division.
				var leftPartNewLength =
					new RealParameter( step.Body.Length.In_mm() * ratio, StandardUnits.Length.Millimeter );

				leftPart.Body.Length.Assign( leftPartNewLength, false );

				leftPart.Body.UpdateStartEdgeBinding( initialStartBindInfo );
				rightPart.Body.UpdateEndEdgeBinding( initialEndBindInfo );

				leftPart.LeftEdge.Assign( step.LeftEdge );
				leftPart.Modification.StartNodeId = step.Modification.StartNodeId;
				leftPart.Body.EndBindingInfo.Reset();

				rightPart.CastStepEdgeType( step.RightEdge.Type, EditedEdge.Right );
				rightPart.RightEdge.Assign( step.RightEdge );

				rightPart.CastStepEdgeType( EdgeElements.None, EditedEdge.Left );
				rightPart.Modification.EndNodeId = step.Modification.EndNodeId;

				rightPart.CastStepEdgeType( EdgeElements.None, EditedEdge.Left );
				leftPart.CastStepEdgeType( EdgeElements.None, EditedEdge.Right );
			}

			// Both steps get fresh links to this object and the list after the insertion.
			step?.UpdateReferences( this, handledList );
			newStepInputPlaceHolder?.UpdateReferences( this, handledList );

			return (leftPart, rightPart);
		}
		/// <summary>
		/// Before a step is removed, copies its start or end binding onto a neighbour, chosen by
		/// where the step lies relative to the LCSs. Returns false when there is no neighbour or
		/// the relation has no rule, and true otherwise.
		/// </summary>
		internal bool HandleStepsWithStartOrEndBindingsByRemoving( ShaftStepInput step )
		{
			bool ModifyTargetStep()
			{
				ShaftStepInput trgtStep = null;
				bool isSinglelNodeRemove = step.StepRelationToLCS == StepRelatedToLCS.BetweenLCSFirst
										   || step.StepRelationToLCS == StepRelatedToLCS.BetweenLCSLast
										   || step.StepRelationToLCS == StepRelatedToLCS.BetweenLCS;
				ShaftEdgeBindingInfoBase trgtStepInfo = null;
				ShaftEdgeBindingInfoBase initialStepInfo = null;

				bool HandleNearStep( bool isNextStep, EditedEdge side )
				{
					// Writes to the captured trgtStep and binding fields, so the code after the
					// switch uses the neighbour that was handled last.
					trgtStep = isNextStep ? step?.Next : step?.Previous;
					if( trgtStep == null )
						return false;

					initialStepInfo = ( side == EditedEdge.Left ) ? step.Body.StartBindingInfo : step.Body.EndBindingInfo;
					trgtStepInfo = isNextStep ? trgtStep.Body.StartBindingInfo : trgtStep.Body.EndBindingInfo;
					trgtStepInfo?.Assign( initialStepInfo, false, false );
					return true;
				}
				switch( step.StepRelationToLCS )
				{
				case StepRelatedToLCS.BeforeAnyLCSLast:
					if( !HandleNearStep( false, EditedEdge.Right ) )
						return false;
					break;
				case StepRelatedToLCS.BetweenLCSLast:
					if( !HandleNearStep( false, EditedEdge.Right ) )
						return false;
					break;
				case StepRelatedToLCS.BetweenLCSFirst:
				case StepRelatedToLCS.AfterAnyLCSFirst:
					if( !HandleNearStep( true, EditedEdge.Left ) )
						return false;
					break;
				// A single step between LCSs first hands its start binding to the next step.
				// Without a next step, it gives the same start binding to the previous step's end.
				case StepRelatedToLCS.BetweenLCSSingle:
					if( !HandleNearStep( true, EditedEdge.Left ) )
					{
						if( !HandleNearStep( false, EditedEdge.Left ) )
							return false;
					}
					break;
				case StepRelatedToLCS.BeforeAnyLCS:
				case StepRelatedToLCS.BetweenLCS:
				case StepRelatedToLCS.AfterAnyLCS:
					return false;
				}

				// Only BetweenLCSFirst and BetweenLCSLast reach this, because BetweenLCS has
				// already returned. The neighbour absorbs the removed length, for example 30 mm +
				// 20 mm = 50 mm, so the pair's total span stays the same.
				if( isSinglelNodeRemove)
					trgtStep.Body.AddLength( step.Body.Length );

				return true;
			}

			return ModifyTargetStep();
		}

		#region Gear offset edge steps

		/// <summary>
		/// Splits off the part of a geared step that lies in its edge offset. Side and step are
		/// replaced by the displayed owner of that edge binding, but stepLen comes from the step
		/// passed in. For example, a 15 mm offset on a 60 mm step gives a ratio of 0.25.
		/// </summary>
		public (ShaftStepInput leftStep, ShaftStepInput rightStep) SplitOffOffsetPartOfStepWithGearing(
			EdgeOfShaftStep offsetSide, ShaftStepInput step )
		{
			var oldMod = step.Modification;

			double stepLen = step.Body.Length.In_mm();

			double ratio = 1;

			var offsetEdge = step.Body.GetEdgeBinding( offsetSide );
			offsetSide = offsetEdge.DisplayedInstance.OwnerStepSide;
			step = offsetEdge.DisplayedInstance.GetOwnerStep();

			ratio = System.Math.Abs( oldMod.OtherOffsetLength( offsetSide, true ) ) / stepLen;
			return DivideStepInTwoParts( step, offsetSide, ratio, splitInTwo: false,
				splitGearOffset: true );
		}
		#endregion Gear offset edge steps

		/// <summary>
		/// Sum of the internal step lengths in millimetres, excluding free step 0. An empty list
		/// gives 0.
		/// </summary>
		private double TotalInternalLength()
		{
			double oldLen = 0;

			if( InternalShaftSteps.List.Count == 0 )
				return 0;

			foreach( var step in InternalShaftSteps.List.Where( it => it.Id != 0 ).ToList() )
				oldLen += step.Body.Length.In_mm();

			return oldLen;
		}
		/// <summary>
		/// Sets the selected id for the current location only. An out-of-range index, including -1,
		/// is ignored.
		/// </summary>
		public void SetSelectedStepIdByIndex( int index )
		{
			if( CurrentStepLocation == StepLocation.External )
			{
				if( !Utils.IsValidIndex( OuterShaftSteps.List, index ) )
					return;

				OuterSelectedStepId = OuterShaftSteps.List[ index ].Id;
			}
			else
			{
				if( !Utils.IsValidIndex( InternalShaftSteps.List, index ) )
					return;

				InternalSelectedStepId = InternalShaftSteps.List[ index ].Id;
			}
		}
		/// <summary>
		/// Seeds a 100 mm cylinder outer step with diameter 50 and a 100 mm internal free step with
		/// Id 0 and diameter 0. The end coordinates are set directly because no coordinate rebuild
		/// runs here.
		/// </summary>
		public void SetDefault()
		{
			var newStep = CreateNewStep( 0, DefaultType, StepLocation.External, 50, 100 );
			newStep.Body.EndCoordinate = 100;

			OuterShaftSteps.List.Add( newStep );

			var newnewStep = CreateNewStep( 0, DefaultType, StepLocation.Internal, 0, 100, true );
			newnewStep.Id = 0;
			newnewStep.Body.EndCoordinate = 100;
			InternalShaftSteps.List.Add( newnewStep );

			SetSelectedStepIdByIndex( 0 );
		}
		private int SelectCurrentId( StepLocation location )
			=> location == StepLocation.External ? OuterSelectedStepId : InternalSelectedStepId;
		/// <summary>
		/// Machinery tags other than the two step tags, and null, give null.
		/// </summary>
		public StepList SelectHandledList( MachineryLocationTagValues? location)
		{
			StepList handledList = null;
			if( location == MachineryLocationTagValues.OuterShaftStep )
				handledList = OuterShaftSteps;
			else if( location == MachineryLocationTagValues.InternalShaftStep )
				handledList = InternalShaftSteps;

			return handledList;
		}
		/// <summary>
		/// Anything other than External, including null, gives the internal list.
		/// </summary>
		public StepList SelectHandledList( StepLocation? location )
			=> ( location == StepLocation.External ) ? OuterShaftSteps : InternalShaftSteps;            

		/// <summary>
		/// Restores the back-links that serialization does not keep: this object's owner, the
		/// lists' owner and the parameters' proxy.
		/// </summary>
		internal void UpdateReferences( ProxyOperation owner )
		{
			Proxy = owner;

			OuterShaftSteps?.UpdateReferences( this );
			InternalShaftSteps?.UpdateReferences( this );

			Parameters?.UpdateReference( Proxy );
		}
		internal void SetAsBuild()
		{
			OuterShaftSteps?.SetAsBuild();
			InternalShaftSteps?.SetAsBuild();
		}
		/// <summary>
		/// Collects owner loads from every step with a connected proxy object, outer steps first,
		/// and internal step 0 is included.
		/// </summary>
		internal List<ComplexLoadInput_Gearing> GetExternalLoads()
		{
			var result = new List<ComplexLoadInput_Gearing>();

			var outerSteps = OuterShaftSteps.List;
			var internalSteps = InternalShaftSteps.List;

			outerSteps.ForEach( it =>
			{
				var mod = it.Modification;
				if( mod.ConnectedProxyObjectId != 0 )
					result.Add( mod.OwnerLoad );
			} );

			internalSteps.ForEach( it =>
			{
				var mod = it.Modification;
				if( mod.ConnectedProxyObjectId != 0 )
					result.Add( mod.OwnerLoad );
			} );

			return result;
		}

		#region serialization
		/// <summary>
		/// Parameterless constructor for XmlSerializer. It leaves the lists and Proxy unset until
		/// they are deserialized and UpdateReferences is called.
		/// </summary>
		public ShaftGeometryInput()
		{
		}

		/// <summary>
		/// A new geometry starts on the outer list, and SetDefault seeds one step per list when the
		/// outer list starts empty.
		/// </summary>
		internal ShaftGeometryInput( ProxyOperation owner )
		{
			Proxy = owner;
			CurrentStepLocation = StepLocation.External;
			OuterShaftSteps = new StepList( this, StepLocation.External );
			InternalShaftSteps = new StepList( this, StepLocation.Internal );
			Parameters = new ShaftInputParameters( Proxy );
			BooleanFragments = new ShaftBooleansFragmentParameters();

			if( OuterShaftSteps.List.Count == 0 )
				SetDefault();
		}
		/// <summary>
		/// Copies steps, fragments, selection and tab state. Proxy and Parameters stay as they are
		/// on this object.
		/// </summary>
		public void Assign( ShaftGeometryInput other )
		{
			OuterShaftSteps.Assign( other.OuterShaftSteps );
			InternalShaftSteps.Assign( other.InternalShaftSteps );

			BooleanFragments.Assign( other.BooleanFragments );

			CurrentStepLocation = other.CurrentStepLocation;
			OuterSelectedStepId = other.OuterSelectedStepId;
			InternalSelectedStepId = other.InternalSelectedStepId;

			ActiveDimensionsTab = other.ActiveDimensionsTab;
		}
		#endregion serialization
	}

	/// <summary>
	/// BlindHole and CenterHoleStepInput have no case in CreateNewStep, so steps created with them
	/// here get a cylinder body.
	/// </summary>
	public enum ShaftStepTypes
	{
		Cylinder,
		Cone,
		Mult,
		BevelWorpieceStepInput,
		DiskStepInput,
		BlindHole,
		CenterHoleStepInput
	}
}
