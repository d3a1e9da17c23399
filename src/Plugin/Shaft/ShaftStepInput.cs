/*
 * Holds the editable input for one shaft step: a body, a left and right edge element and a
 * modification, plus its place in the owning StepList. Neighbours are found through the owner list
 * by Index, and reading Previous or Next rebinds the neighbour to this step's geometry data and
 * list. Whole-shaft data (assembly, proxy, operation, parameters, the dimension checker) comes
 * from the shared ShaftGeometryInput set by the constructor or UpdateReferences. Type changes of
 * the body or an edge replace the part object, and Assign copies another step by recreating
 * matching part types and then copying their values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.Spline;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.Shaft
{
  public class ShaftStepInput
  {
    /// <summary>
    /// An internal step with this Id gets the dependent-step name in CreateDefaultStepName, even
    /// when an operation is connected.
    /// </summary>
    internal const Int32 InternalDependentStepId = 0;

    /// <summary>
    /// Excluded from XML, so a deserialized step starts with false until SetAsBuild is called.
    /// </summary>
    [XmlIgnore]
    internal Boolean IsOnceBuild = false;

    private ShaftStepInputBase _body;
    private EdgeElementInputBase _leftEdge;
    private EdgeElementInputBase _rightEdge;
    private ShaftStepModificationInput _modification;
    private ShaftGeometryInput _geometryData;
    private StepList _ownerList;

    public String UserName { get; set; } = String.Empty;

    public Int32 Index { get; set; }

    public Int32 DisplayedNumber => Index + 1;

    public Int32 Id { get; set; }

    public String Name => GetName();

    public ShaftStepInputBase Body { get => _body; set => _body = value; }

    public EdgeElementInputBase LeftEdge { get => _leftEdge; set => _leftEdge = value; }

    public EdgeElementInputBase RightEdge { get => _rightEdge; set => _rightEdge = value; }

    public ShaftStepModificationInput Modification { get => _modification; set => _modification = value; }

    /// <summary>
    /// Throws if no geometry data is bound yet; unlike Parameters, this does not use a
    /// null-conditional.
    /// </summary>
    internal Document Assembly => _geometryData.Assembly;

    internal ProxyOperation Proxy => _geometryData.Proxy;

    public StepRelatedToLCS StepRelationToLCS { get; set; }

    public ShaftStepInput Next => NextStep();

    public ShaftStepInput Previous => PreviuosStep();

    internal ShaftInputParameters Parameters => _geometryData?.Parameters;

    public StepLocation StepLocationValue => _ownerList.Location;

    internal ShaftOperation ShaftOperation => _geometryData.ShaftOperation;

    /// <summary>
    /// Null when there is no shaft operation or when the base value is not a PointsLCS;
    /// ShaftBindingLCS below works the same way.
    /// </summary>
    internal PointsLCS ShaftBaseLCS => ShaftOperation?.BaseLCS.Value as PointsLCS;

    internal PointsLCS ShaftBindingLCS => ShaftOperation?.Binding.Value as PointsLCS;

    internal PointPlaneChanger<PipePathPoint> PlaneChanger = new PointPlaneChanger<PipePathPoint>(new PlaneOptions(PlaneOptions.Axis.Z, PlaneOptions.Axis.Y), new PlaneOptions(PlaneOptions.Axis.Y, PlaneOptions.Axis.X));

    /// <summary>
    /// Looks up this step's record by Id in the checker list for its location; it returns null with
    /// no geometry data or checker, no matching record, or a location other than External or
    /// Internal.
    /// </summary>
    internal ShaftGeometryChecker.StepDimensionsResult DimensionsRelativeNextAndPrev
    {
      get
      {
        switch (StepLocationValue)
        {
          case StepLocation.External:
            return _geometryData?.GeometryChecker?.OuterStepDiamsChecked.Find(it => it.StepId == Id);
          case StepLocation.Internal:
            return _geometryData?.GeometryChecker?.InternalStepDiamsCheched.Find(it => it.StepId == Id);
          default:
            return null;
        }
      }
    }

    /// <summary>
    /// Used for serialization and copying: the parts are created without an owner step and
    /// _geometryData and _ownerList stay null, so UpdateReferences must run before anything that
    /// reads the owner list or geometry.
    /// </summary>
    public ShaftStepInput()
    {
      Body = new CylinderStepInput();
      LeftEdge = new NoEdgeInput();
      RightEdge = new NoEdgeInput();
      Modification = new ShaftStepModificationInput();
    }

    /// <summary>
    /// With delayInit true, Body, the edges and Modification stay null; UpdateReferences tolerates
    /// that through its null-conditional calls.
    /// </summary>
    internal ShaftStepInput(ShaftGeometryInput geometryData, StepList ownerList, Int32 id, Boolean delayInit)
    {
      Id = id;
      _ownerList = ownerList;
      _geometryData = geometryData;
      if (!delayInit)
      {
        Body = new CylinderStepInput(this);
        LeftEdge = new NoEdgeInput(this, EditedEdge.Left);
        RightEdge = new NoEdgeInput(this, EditedEdge.Right);
        Modification = new ShaftStepModificationInput(this);
      }
    }

    /// <summary>
    /// Sums the body lengths in millimetres of every step before this one by walking Previous; for
    /// lengths 10, 20 and 30, the third step gets 20 + 10 = 30. Each Previous read also rebinds
    /// that step's references.
    /// </summary>
    internal Double PrevStepsLength()
    {
      ShaftStepInput step = this;
      Double result = 0;
      while (step != null)
      {
        ShaftStepInput prev = step.Previous;
        result += prev != null ? prev.Body.Length.In_mm() : 0;
        step = prev;
      }

      return result;
    }

    /// <summary>
    /// Mirror of PrevStepsLength: sums the lengths of all steps after this one, walking Next until
    /// it returns null.
    /// </summary>
    internal Double NextStepsLength()
    {
      ShaftStepInput step = this;
      Double result = 0;
      while (step != null)
      {
        ShaftStepInput next = step.Next;
        result += next != null ? next.Body.Length.In_mm() : 0;
        step = next;
      }

      return result;
    }

    /// <summary>
    /// A connected proxy operation's name wins, except for the internal dependent step. Without
    /// one, an external step at Index 2 becomes "&lt;external label&gt; &lt;spline label&gt; 3";
    /// every location other than External falls through to the internal-format name.
    /// </summary>
    internal String CreateDefaultStepName()
    {
      ExternalOperation parentOper = Modification.ConnectedProxyOperation;
      switch (StepLocationValue)
      {
        case StepLocation.External:
          return parentOper != null
                  ? parentOper.Name
                  : $"{Properties.Resources.IDS_Shaft_Geometry_StepLocationExternal} {Properties.Resources.IDS_Shaft_Geometry_SplineJointShaftStep} {DisplayedNumber}";
        case StepLocation.Internal when Id == InternalDependentStepId:
          return Properties.Resources.IDS_InternalStepDependent;
      }

      return parentOper != null
              ? parentOper.Name
              : $"{Properties.Resources.IDS_Shaft_Geometry_StepLocationInternal} {Properties.Resources.IDS_Shaft_Geometry_SplineJointShaftStep} {DisplayedNumber}";
    }

    /// <summary>
    /// A non-empty UserName is shown with the 1-based number, so "Key" at Index 0 gives "Key (1)".
    /// </summary>
    private String GetName()
    {
      if (UserName != String.Empty)
      {
        return $"{UserName} ({DisplayedNumber})";
      }

      return CreateDefaultStepName();
    }

    /// <summary>
    /// Creates a body of the same concrete type as otherStep, owned by this step, and copies its
    /// values into it. An unlisted type leaves body unchanged.
    /// </summary>
    private void InitStepBodyType(ref ShaftStepInputBase body, ShaftStepInputBase otherStep)
    {
      switch (otherStep)
      {
        case DiskStepInput _:
          body = new DiskStepInput(this);
          body.Assign(otherStep, true, false);
          break;
        case CylinderStepInput _:
          body = new CylinderStepInput(this);
          body.Assign(otherStep, true, false);
          break;
        case ConeStepInput _:
          body = new ConeStepInput(this);
          body.Assign(otherStep, true, false);
          break;
        case MultAngularStepInput _:
          body = new MultAngularStepInput(this);
          body.Assign(otherStep, true, false);
          break;
        case BevelWorpieceStepInput _:
          body = new BevelWorpieceStepInput(this);
          body.Assign(otherStep, true, false);
          break;
        case BlindHoleStepInput _:
          body = new BlindHoleStepInput(this);
          body.Assign(otherStep, true, false);
          break;
        case CenterHoleStepInput _:
          body = new CenterHoleStepInput(this);
          body.Assign(otherStep, true, false);
          break;
      }
    }

    /// <summary>
    /// Always replaces the edge on the given side with a fresh instance of the requested kind, even
    /// if it already has that kind; values are not carried over. Unknown kinds throw.
    /// </summary>
    internal void CastStepEdgeType(EdgeElements type, EditedEdge edgeSide)
    {
      switch (type)
      {
        case EdgeElements.None:
          if (edgeSide == EditedEdge.Left)
          {
            LeftEdge = new NoEdgeInput(this, edgeSide);
          }
          else
          {
            RightEdge = new NoEdgeInput(this, edgeSide);
          }

          break;
        case EdgeElements.Chamfer:
          if (edgeSide == EditedEdge.Left)
          {
            LeftEdge = new ChamferInput(this, edgeSide);
          }
          else
          {
            RightEdge = new ChamferInput(this, edgeSide);
          }

          break;
        case EdgeElements.Rounding:
          if (edgeSide == EditedEdge.Left)
          {
            LeftEdge = new RoundingInput(this, edgeSide);
          }
          else
          {
            RightEdge = new RoundingInput(this, edgeSide);
          }

          break;
        case EdgeElements.ToolOut:
          if (edgeSide == EditedEdge.Left)
          {
            LeftEdge = new ToolOutInput(this, edgeSide);
          }
          else
          {
            RightEdge = new ToolOutInput(this, edgeSide);
          }

          break;
        default:
          throw new Exception("Cannot CastStepEdgeType");
      }
    }

    /// <summary>
    /// Unlike CastStepEdgeType, this keeps the edge when it already has the type, and otherwise
    /// lets the edge convert itself. A side other than Left or Right is ignored.
    /// </summary>
    public void EdgeTypeCast(EdgeElements newType, EditedEdge side)
    {
      switch (side)
      {
        case EditedEdge.Left:
          if (_leftEdge.CastRequired(newType))
          {
            _leftEdge = _leftEdge.ConvertTo(newType);
          }

          break;
        case EditedEdge.Right:
          if (_rightEdge.CastRequired(newType))
          {
            _rightEdge = _rightEdge.ConvertTo(newType);
          }

          break;
      }
    }

    /// <summary>
    /// Conversion uses this instance's Body, but the result is stored on the step the owner list
    /// holds under this Id. Requires a bound owner list.
    /// </summary>
    internal void CastStepBodyInput(ShaftStepTypes newType)
    {
      ShaftStepInputBase step = Body;
      if (!CastRequired(newType, step))
      {
        return;
      }

      ShaftStepInput current = _ownerList.GetById(Id);
      current.Body = step.ConvertTo(newType);
    }

    private Boolean CastRequired(ShaftStepTypes type, ShaftStepInputBase step) => step.Type != type;

    /// <summary>
    /// Order matters: the body and edges are recreated with the source's types before their values
    /// are copied, so each Assign runs on an instance of the matching kind. Modification is copied
    /// in place, not recreated.
    /// </summary>
    public virtual void Assign(ShaftStepInput other)
    {
      Index = other.Index;
      Id = other.Id;
      StepRelationToLCS = other.StepRelationToLCS;
      UserName = other.UserName;
      InitStepBodyType(ref _body, other.Body);
      CastStepEdgeType(other.LeftEdge.Type, EditedEdge.Left);
      CastStepEdgeType(other.RightEdge.Type, EditedEdge.Right);
      LeftEdge.Assign(other.LeftEdge);
      RightEdge.Assign(other.RightEdge);
      Modification.Assign(other.Modification, false);
    }

    /// <summary>
    /// Builds the step outline left to right: body points before the left edge, left edge points,
    /// body points between the edges, right edge points, then body points after the right edge. Any
    /// null list is skipped.
    /// </summary>
    internal PipePathSegment StepPointSegment(ShaftGeometryChecker.StepDimensionsResult previousAndNextStep)
    {
      PipePathSegment result = new PipePathSegment();
      PipePathPoint vertexElementOne = LeftEdge.GetBasePoint();
      PipePathPoint vertexElementTwo = RightEdge.GetBasePoint();
      List<PipePathPoint> stepOutOfLeftEdges = Body.PointsForPrototypeBeforeLeftEdge();
      List<PipePathPoint> vertexPointsOne = LeftEdge.PointsForPrototype(previousAndNextStep, vertexElementOne, true);
      List<PipePathPoint> stepBetweenEdges = Body.PointsForPrototypeBetweenEdges();
      List<PipePathPoint> vertexPointsTwo = RightEdge.PointsForPrototype(previousAndNextStep, vertexElementTwo, true);
      List<PipePathPoint> stepOutOfRightEdges = Body.PointsForPrototypeAfterRightEdge();

      if (stepOutOfLeftEdges != null)
      {
        result.Points.AddRange(stepOutOfLeftEdges);
      }

      if (vertexPointsOne != null)
      {
        result.Points.AddRange(vertexPointsOne);
      }

      if (stepBetweenEdges != null)
      {
        result.Points.AddRange(stepBetweenEdges);
      }

      if (vertexPointsTwo != null)
      {
        result.Points.AddRange(vertexPointsTwo);
      }

      if (stepOutOfRightEdges != null)
      {
        result.Points.AddRange(stepOutOfRightEdges);
      }

      return result;
    }

    /// <summary>
    /// Like StepPointSegment, but each edge contributes only its base point, not its own profile
    /// points, so edges show as plain corners. With close set, the outline is extended down to the
    /// axis.
    /// </summary>
    internal List<PipePathPoint> PointsForPreview(ShaftGeometryChecker.StepDimensionsResult previousAndNextStep, Boolean close = false)
    {
      List<PipePathPoint> resultPoints = new List<PipePathPoint>();
      List<PipePathPoint> stepOutOfLeftEdges = Body.PointsForPrototypeBeforeLeftEdge();
      if (stepOutOfLeftEdges != null)
      {
        resultPoints.AddRange(stepOutOfLeftEdges);
      }

      PipePathPoint basePoint = LeftEdge.GetBasePoint();
      resultPoints.Add(basePoint);

      List<PipePathPoint> stepBetweenEdges = Body.PointsForPrototypeBetweenEdges();
      if (stepBetweenEdges != null)
      {
        resultPoints.AddRange(stepBetweenEdges);
      }

      PipePathPoint adjointPoint = RightEdge.GetBasePoint();
      resultPoints.Add(adjointPoint);

      List<PipePathPoint> shaftMiddlePointsRight = Body.PointsForPrototypeAfterRightEdge();
      if (shaftMiddlePointsRight != null)
      {
        resultPoints.AddRange(shaftMiddlePointsRight);
      }

      if (close)
      {
        GetClosedPipePathPoint(ref resultPoints);
      }

      return resultPoints;
    }

    internal EdgeElementInputBase GetEdgeValue(EditedEdge edgeSide)
    {
      return edgeSide == EditedEdge.Left
              ? LeftEdge
              : RightEdge;
    }

    /// <summary>
    /// Rebinds this step and each present part to the given geometry data and list; needed after
    /// deserialization or copying, because the parameterless constructor leaves these links empty.
    /// </summary>
    public void UpdateReferences(ShaftGeometryInput geometryInput, StepList ownerList)
    {
      _geometryData = geometryInput;
      _ownerList = ownerList;
      Body?.UpdateReferences(this);
      LeftEdge?.UpdateReferences(this);
      RightEdge?.UpdateReferences(this);
      Modification?.UpdateReferences(this);
    }

    /// <summary>
    /// Returns the step at Index - 1 in the owner list, or null when there is no list or this is
    /// the first step. The returned step is rebound to this step's geometry data and list on every
    /// call.
    /// </summary>
    private ShaftStepInput PreviuosStep()
    {
      if (_ownerList != null && _ownerList.List.IsValidIndex(Index - 1))
      {
        ShaftStepInput result = _ownerList.List[Index - 1];
        result?.UpdateReferences(_geometryData, _ownerList);
        return result;
      }

      return null;
    }

    private ShaftStepInput NextStep()
    {
      if (_ownerList != null && _ownerList.List.IsValidIndex(Index + 1))
      {
        ShaftStepInput result = _ownerList.List[Index + 1];
        result?.UpdateReferences(_geometryData, _ownerList);
        return result;
      }

      return null;
    }

    internal void SetAsBuild()
    {
      IsOnceBuild = true;
    }

    /// <summary>
    /// Body types come first, then modification types; edge parameters are not included.
    /// RemoveParameters and TerminateParameters below also touch only the body and modification.
    /// </summary>
    public virtual ShaftGeometryParameters[] AllParameterTypes()
    {
      List<ShaftGeometryParameters> bodyTypes = Body.AllParameterTypes().ToList();
      List<ShaftGeometryParameters> modificationTypes = Modification.AllParameterTypes().ToList();

      List<ShaftGeometryParameters> allTypes = new List<ShaftGeometryParameters>();
      allTypes.AddRange(bodyTypes);
      allTypes.AddRange(modificationTypes);
      return allTypes.ToArray();
    }

    internal void RemoveParameters()
    {
      Body.RemoveParameters();
      Modification.RemoveParameters();
    }

    internal void TerminateParameters()
    {
      Body.TerminateParameters();
      Modification.TerminateParameters();
    }

    /// <summary>
    /// Modification is not recalculated here.
    /// </summary>
    internal void Recalculate()
    {
      Body.RecalculateInput();
      LeftEdge.RecalculateInput();
      RightEdge.RecalculateInput();
    }

    /// <summary>
    /// Requires a bound owner list; IsFirstStep needs only Index.
    /// </summary>
    internal Boolean IsLastStep() => _ownerList.List.Count - 1 == Index;

    internal Boolean IsFirstStep() => Index == 0;

    /// <summary>
    /// Edge values other than Start and End are ignored.
    /// </summary>
    internal void ChangeEdgeBinding(ShaftEdgeBindingInfoBase newEdgeBind, EdgeOfShaftStep edge)
    {
      switch (edge)
      {
        case EdgeOfShaftStep.Start:
          Body.StartBindingInfo = newEdgeBind;
          break;
        case EdgeOfShaftStep.End:
          Body.EndBindingInfo = newEdgeBind;
          break;
      }
    }

    /// <summary>
    /// Closes an outline to the axis by adding a point at the first point's X and one at the last
    /// point's X, both with zero for the other coordinates. [(0,10,0), (50,10,0)] becomes [(0,0,0),
    /// (0,10,0), (50,10,0), (50,0,0)]. Lists with fewer than two points are left as they are.
    /// </summary>
    internal static void GetClosedPipePathPoint(ref List<PipePathPoint> list)
    {
      if (list.Count < 2)
      {
        return;
      }

      PipePathPoint firstPoint = list.First();
      PipePathPoint lastPoint = list.Last();
      list.Insert(0, new PipePathPoint(firstPoint.X, 0, 0));
      list.Add(new PipePathPoint(lastPoint.X, 0, 0));
    }
  }
}
