/*
 * Describes how one edge (start or end) of a shaft step is tied to something in the model, and is
 * serialized through XML together with the listed subclasses. Each instance belongs to a
 * ShaftStepInput and one side of it. The side picks which binding-offset parameter the instance
 * creates in, and reads from, the step's parameter collection, and which neighbouring edge counts
 * as "near". Reset and ResetToEmptyType swap the binding through the owner step's
 * ChangeEdgeBinding and then adjust the facing edge of the neighbouring step. GetProjectionPoint
 * and RemoveGeneratedObjects share one auxiliary coordinate node, which they track by its id.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read the derived binding types when they are held
    /// through a reference to this abstract base.
    /// </summary>
    [XmlInclude(typeof(ShaftEdgeBindingInfoBase))]
    [XmlInclude(typeof(ShaftEdgeBindingInfo_ToLCS))]
    [XmlInclude(typeof(ShaftEdgeBindingInfo_ToCoordinateNode3D))]
    [XmlInclude(typeof(ShaftEdgeBindingInfo_Node3DGenerated))]
    [XmlInclude(typeof(ShaftEdgeBindingInfo_ToStepModification))]
    [XmlInclude(typeof(ShaftEdgeBindingInfo_ToWheelHub))]
    [XmlInclude(typeof(ShaftEdgeBindingInfo_ToShaftStep))]
    [XmlInclude(typeof(ShaftEdgeBindingInfo_DependentOnNear))]
    [XmlInclude(typeof(ShaftEdgeBindingInfo_DefaultEmpty))]
    [XmlInclude(typeof(ShaftEdgeBindingInfo_ToWorkplane))]
    [XmlInclude(typeof(ShaftEdgeBindingInfo_ToModelFace))]
    public abstract class ShaftEdgeBindingInfoBase : IParametersHandle
    {
        #region _fields 

        /// <summary>
        /// The owner step and its side. Together they decide the offset parameter code, the
        /// neighbour lookup and the sign multiplier.
        /// </summary>
        protected ShaftStepInput _ownerStep;
        protected EdgeOfShaftStep _ownerStepSide;

        protected bool _isReversed = false;

        /// <summary>
        /// Copied across by Assign; subclasses may override the property that exposes it.
        /// </summary>
        protected bool _isMainBindingSource = false;

        /// <summary>
        /// Id of the auxiliary CoordinateNode3D made by GetProjectionPoint. RemoveGeneratedObjects
        /// sets it back to 0.
        /// </summary>
        private ulong _auxilaryNodeId;
        #endregion

        #region Constructor

        /// <summary>
        /// Parameterless constructor, as XmlSerializer needs. _ownerStep is still null here, so the
        /// parameter is built but not added, because the add goes through a null-conditional.
        /// </summary>
        public ShaftEdgeBindingInfoBase()
        {
            InitializeParameters();
        }

        /// <summary>
        /// Owner and side are set before InitializeParameters, so the parameter is created for the
        /// right side. Assign then runs without copyParameters, so the other instance's offset
        /// value is not copied.
        /// </summary>
        public ShaftEdgeBindingInfoBase(ShaftEdgeBindingInfoBase other)
        {
            _ownerStep = other.GetOwnerStep();
            _ownerStepSide = other.OwnerStepSide;

            InitializeParameters();
            Assign(other, true);
        }

        public ShaftEdgeBindingInfoBase(ShaftStepInput ownerStep, EdgeOfShaftStep stepSide)
        {
            _ownerStep = ownerStep;
            _ownerStepSide = stepSide;

            InitializeParameters();
        }
        #endregion
        public abstract EdgeBindType Type { get; }

        internal abstract bool HasConnectedId { get; }
        public abstract ModelObject ObjectUsedAsBindOfEdge { get; }
        public abstract ModelPoint3D ModelPointToAxisXOfShaft { get; }
        public EdgeOfShaftStep OwnerStepSide => _ownerStepSide;

        internal abstract ulong DisplayedObjectId { get; }

        #region Properties

        /// <summary>
        /// Reset acts on this instance; subclasses can redirect it to another one.
        /// </summary>
        public virtual ShaftEdgeBindingInfoBase DisplayedInstance => this;
        public virtual bool IsReversed { get => _isReversed; set => _isReversed = value; }
        internal int StepId => _ownerStep.Id;

        /// <summary>
        /// Worked out again on every access from the current side, so a side changed by
        /// UpdateReferences or Assign also changes which parameter BindingOffset finds.
        /// </summary>
        protected ShaftGeometryParameters _paramType => SelectOffsetParameterCode();

        protected Document _assembly => _ownerStep.Assembly;

        protected PointsLCS ShaftBaseLCS => _ownerStep.ShaftBaseLCS;

       
        #endregion

        #region  RuntimeProperties
        internal ShaftEdgeBindingInfoBase PairBinding => GePairBindInfo();
        internal ShaftEdgeBindingInfoBase NearInfo => GetNearBindInfo();
        public virtual bool IsMainBindingSource { get => _isMainBindingSource; set => _isMainBindingSource = value; }

        internal ulong AuxilaryNodeId => _auxilaryNodeId;

        /// <summary>
        /// Sign factor taken from ShaftUtils for the start or end side of the owner step; any side
        /// other than Start uses the end rule.
        /// </summary>
        protected int CalculateMultyplier
        {
            get
            {
                switch (_ownerStepSide)
                {
                    case EdgeOfShaftStep.Start:
                        {
                            return ShaftUtils.ReverseStartOffset(_ownerStep);
                        }
                    default:
                        {
                            return ShaftUtils.ReverseEndOffset(_ownerStep);
                        }
                }
            }
        }
        /// <summary>
        /// Offset in millimetres times the sign factor. With a multiplier of -1, a 5 mm offset
        /// gives -5.
        /// </summary>
        internal double CalculateOffsetValue => BindingOffset.In_mm() * CalculateMultyplier;

        internal virtual bool IsEngaged => false;

        /// <summary>
        /// Looked up in the owner step's parameters by the side's parameter code.
        /// </summary>
        public virtual RealParameter BindingOffset => ShaftInputParameters.GetParameter(_paramType, _ownerStep);

        /// <summary>
        /// True only when the offset points outward from the step: negative on the start edge,
        /// positive on the end edge. A start edge with -3 gives true. A missing parameter counts as
        /// 0 and gives false.
        /// </summary>
        public virtual bool IsCutAllowed
        {
            get
            {
                if (OwnerStepSide == EdgeOfShaftStep.Start && ((BindingOffset?.Value ?? 0) < 0))
                    return true;
                else if (OwnerStepSide == EdgeOfShaftStep.End && ((BindingOffset?.Value ?? 0) > 0))
                    return true;
                else
                    return false;
            }
        }
        #endregion
        internal abstract double? GetProjectionOnShaftBinding();
        internal abstract double? GetProjectionOnShaftBaseLCS();
        public abstract ShaftEdgeBindingInfoBase Copy();

        /// <summary>
        /// Returns null unless the assembly is in the middle of a change. Otherwise it projects the
        /// point onto the X axis of the shaft base LCS, places the auxiliary node there and returns
        /// that node's point.
        /// </summary>
        protected ModelPoint3D GetProjectionPoint(ModelPoint3D point)
        {
            // получаем проекцию точки из текущей системы на оси валов.
            var changeHandler = _ownerStep.ShaftOperation.DocumentChangeHandler;
            if (_assembly.IsChanging() == false)
                return null;

            var projectedPoint = ((BaseAxis)this.ShaftBaseLCS.GetAxis(AxisIndex.X)).PointProjection(point);

            // The stored node is reused if its id still resolves to a CoordinateNode3D, so
            // repeated calls do not pile up nodes.
            var node = _assembly.GetObjectById(_auxilaryNodeId) as CoordinateNode3D ?? new CoordinateNode3D(_assembly);

            node.Auxiliary = true;

            // Stored so that later calls and RemoveGeneratedObjects can find the same node.
            _auxilaryNodeId = TFlexUtils.GetObjectId(node);

            // The projected coordinates are divided by the coefficient to base of the document's
            // linear unit before they are used as translations.
            double multiplader = _assembly.Properties.LinearUnit.CoefficientToBase;

            // Old transformation groups are cleared first, so the node gets an absolute
            // translation instead of one added on top of the last.
            node.Transformations.DeleteAllBaseTransfGroups();

            TransformationGroup gr = node.Transformations.AddBaseTransfGroup();

            Transformations transf = new Transformations()
            {
                XAxisTranslation = projectedPoint.X / multiplader,
                YAxisTranslation = projectedPoint.Y / multiplader,
                ZAxisTranslation = projectedPoint.Z / multiplader
            };
            TFlexExtensions.ApplyTransformations(gr, TFlexExtensions.TransformationSequience.RotationsFirst, new Transformations[] { transf });

            // Changes are applied before node.Geometry is read, so the returned point reflects the
            // new translation.
            _assembly?.ApplyChanges();

            return node.Geometry.Point;
        }

        #region OffsetChanging
        public void SetOffsetChange(RealParameter parameter, bool recalcDifference)
        {
        }

        /// <summary>
        /// Sets the offset to 0 and keeps its current unit.
        /// </summary>
        public void ResetOffset()
        {
            var unit = BindingOffset.Unit;
            var parameter = new RealParameter(0, unit);
            BindingOffset.Set(parameter);
        }

        /// <summary>
        /// Start maps to StartBindingOffset; every other side maps to EndBindingOffset.
        /// </summary>
        private ShaftGeometryParameters SelectOffsetParameterCode()
        {
            switch (_ownerStepSide)
            {
                case EdgeOfShaftStep.Start:
                    {
                        return ShaftGeometryParameters.StartBindingOffset;
                    }
                default:
                    {
                        return ShaftGeometryParameters.EndBindingOffset;
                    }
            }
        }
        #endregion
        #region Binding changing
        /// <summary>
        /// Replaces this edge's binding with an empty one for the same step and side. Nothing
        /// happens when there is no owner step.
        /// </summary>
        public void ResetToEmptyType()
        {
            this._ownerStep?.ChangeEdgeBinding(new ShaftEdgeBindingInfo_DefaultEmpty(_ownerStep, _ownerStepSide), _ownerStepSide);
        }
        /// <summary>
        /// Uses the step and side of DisplayedInstance rather than this object's own fields, and
        /// does nothing when that instance is null.
        /// </summary>
        public virtual void Reset()
        {
            ShaftEdgeBindingInfoBase infoInstace = DisplayedInstance;

            if (infoInstace == null)
            {
                return;
            }

            EdgeOfShaftStep owneSide = infoInstace.OwnerStepSide;
            ShaftStepInput ownerStep = infoInstace.GetOwnerStep();

            switch (infoInstace)
            {
                // A binding to a step modification falls back to that modification's coordinate
                // node, so the position is kept. The neighbour across this edge is then made
                // dependent on this step, if it was empty.
                case ShaftEdgeBindingInfo_ToStepModification info:
                    {
                        var informationToBind = new ShaftEdgeBindingInfo_ToCoordinateNode3D(info.BindingNode, ownerStep, owneSide);
                        ownerStep?.ChangeEdgeBinding(informationToBind, owneSide);

                        ShaftEdgeBindingInfoBase near = informationToBind?.NearInfo;

                        if (near != null && near.Type == EdgeBindType.Empty)
                        {
                            var shaftStepNear = near.GetOwnerStep();
                            // The neighbour's facing edge is the opposite side of this one: a
                            // start edge faces the previous step's end.
                            var shaftStepSide = ShaftStepEdgeBindingManager.GetOtherSide(owneSide);

                            shaftStepNear?.ChangeEdgeBinding(new ShaftEdgeBindingInfo_DependentOnNear(shaftStepNear, shaftStepSide), shaftStepSide);
                        }

                        // The node that the new coordinate-node binding uses directly is passed
                        // false through the subclass hook.
                        informationToBind.ChangeAuxilaryOfBindingObject(false);
                        break;
                    }
                // Any other binding becomes empty. If the neighbour was dependent on it, the
                // neighbour no longer has a source, so the neighbour is reset to empty as well.
                default:
                    {
                        var informationToBind = new ShaftEdgeBindingInfo_DefaultEmpty(ownerStep, owneSide);
                        ownerStep?.ChangeEdgeBinding(informationToBind, owneSide);

                        var nearInfo = informationToBind?.NearInfo;

                        if (nearInfo != null && nearInfo.Type == EdgeBindType.Dependent)
                        {
                            nearInfo.ResetToEmptyType();
                        }

                        break;
                    }
            }

        }

        /// <summary>
        /// The Start side gives the previous step's end binding, End gives the next step's start
        /// binding. The result is null when there is no neighbour.
        /// </summary>
        private ShaftEdgeBindingInfoBase GetNearBindInfo()
        {
            ShaftEdgeBindingInfoBase result = null;

            switch (_ownerStepSide)
            {
                case EdgeOfShaftStep.Start:
                    result = _ownerStep?.Previous?.Body.EndBindingInfo;
                    break;
                case EdgeOfShaftStep.End:
                    result = _ownerStep?.Next?.Body.StartBindingInfo;
                    break;
            }

            // Two facing edges may not both be Dependent, since neither would then have a source.
            // That state raises an exception.
            if (result != null && result.Type == EdgeBindType.Dependent && this.Type == EdgeBindType.Dependent)
            {
                throw new Exception("Invalid NearInfo In ShaftEdgeBindingInfoBase");
            }

            return result;
        }

        /// <summary>
        /// The other edge of the same step: End gives the start binding, and any other side gives
        /// the end binding.
        /// </summary>
        private ShaftEdgeBindingInfoBase GePairBindInfo()
        {
            switch (_ownerStepSide)
            {
                case EdgeOfShaftStep.End:
                    {
                        return _ownerStep.Body.StartBindingInfo;
                    }
                default:
                    {
                        return _ownerStep.Body.EndBindingInfo;
                    }
            }
        }
        #endregion

        /// <param name="isVisible">если false - нужно сделать объекты, использующиеся для привязи шага не видимыми, иначе - видимыми</param>
        public virtual void ChangeAuxilaryOfBindingObject(bool isVisible)
        {
        }

        /// <summary>
        /// Takes the owner step, side and main-source flag from other. With copyParameters,
        /// BindingOffset is looked up after the new owner and side are set, so the value is written
        /// into the parameter for that side.
        /// </summary>
        public virtual void Assign(ShaftEdgeBindingInfoBase other, bool switchState, bool copyParameters = false)
        {
            _ownerStep = other.GetOwnerStep();
            _ownerStepSide = other.OwnerStepSide;

            if(copyParameters)
            BindingOffset.Assign(other.BindingOffset, true);

            if (switchState)
            {
                _ownerStepSide = other._ownerStepSide;
            }

            _isMainBindingSource = other._isMainBindingSource;
        }

        internal ShaftStepInput GetOwnerStep()
        {
            return _ownerStep;
        }

        /// <summary>
        /// The base version only removes the auxiliary node; subclasses may do more.
        /// </summary>
        internal virtual void UpdateByRemoveOrChanging()
        {
            RemoveGeneratedObjects();
        }
        /// <summary>
        /// The stored id is cleared before any checks, so a stale id is never reused. The node is
        /// deleted only when nothing references it as a parent and the assembly is changing.
        /// </summary>
        protected virtual void RemoveGeneratedObjects()
        {
            ModelObject node = _assembly.GetObjectById(_auxilaryNodeId);
            _auxilaryNodeId = 0;

            if (_assembly == null || node == null)
                return;

            if (node.Parents.Count() == 0)
            {
                if (_assembly?.IsChanging() ?? false)
                    TFlexUtils.DeleteFromDocument(_assembly, node);
            }
        }

        /// <summary>
        /// Moves the shaft when the bound point projects to the negative side of the base LCS X
        /// axis. It shifts the shaft fragment back and lengthens this step so the step reaches that
        /// point.
        /// </summary>
        internal void UpdateWithShaftRelocation(DocumentChangesHandler docHandler)
        {
            docHandler?.BeginChanges();

            if (docHandler.IsChanging == false)
            {
                return;
            }

            var doc = this.ShaftBaseLCS;
            var op = _ownerStep.ShaftOperation;

            var info = op.Input.BindingInformation;

            LCS LCSUsedAsBasePointsSystem = _assembly.GetObjectById(info.LCSObjectId) as LCS;

            if (LCSUsedAsBasePointsSystem == null)
                return;

            if (!TFlexUtils.IsNegativeProjection(LCSUsedAsBasePointsSystem, this.ModelPointToAxisXOfShaft, Gears.Plugin.Connector.Wheel.LeadingAxis.X))
                return;

            var findedStep = _ownerStep;

            var stepLengthRealParameter = findedStep.Body.Length;

            var distanceToShaft = TFlexUtils.GetProjectionCoordinate(LCSUsedAsBasePointsSystem, ModelPointToAxisXOfShaft) ?? 0;

            // Nothing moves when the current shift's magnitude already reaches the distance. A
            // shift of -60 with a distance of 50 returns here.
            if (Math.Abs(info.ShaftFragmentShift.In_mm()) >= distanceToShaft)
                return;

            var prevStepLength = findedStep.PrevStepsLength();

            // Example: distance 50, shift 10, previous steps 20 and step length 30. The shift
            // becomes -70 and the length becomes 80 + 30 = 110.
            var newShift = distanceToShaft + info.ShaftFragmentShift.In_mm() + prevStepLength;

            var prevStepLengths = stepLengthRealParameter.In_mm();

            info.ShaftFragmentShift.Assign(new DoubleUnitParameter(-distanceToShaft + -prevStepLength, StandardUnits.Length.Millimeter), false);
            stepLengthRealParameter.Assign(new DoubleUnitParameter(newShift + prevStepLengths, StandardUnits.Length.Millimeter), false);
            // The transformations and base LCS are updated, and file links refreshed, before step
            // coordinates are recalculated from the new lengths. The binding information is
            // recalculated both before and after RelocateShaft.
            info.UpdateTransformations();
            op.UpdateShaftBaseLCS(_assembly, docHandler);

            _assembly.FileLinks.RefreshNonActual();

            op.RecalculateCoordinatesByLengths();
            op.UpdateStepCoodinates(_assembly, true);
            info.Recalculate(_assembly, op);

            ShaftBindingManager.RelocateShaft(_assembly, op, docHandler);
            info.Recalculate(_assembly, op);

            op.Input.Geometry.RecalculateInternalFreeStep();

            docHandler?.ApplyChanges();
        }

        /// <summary>
        /// No-op in the base; subclasses may override it.
        /// </summary>
        internal virtual void Update()
        {
        }
        /// <summary>
        /// True while the subclass can resolve the object the edge is bound to.
        /// </summary>
        internal bool ObjectExists()
        {
            return ObjectUsedAsBindOfEdge != null;
        }
        #region ParamMethods
        /// <summary>
        /// Repoints the owner and side without touching any parameters. BindingOffset afterwards
        /// resolves for the new side.
        /// </summary>
        public void UpdateReferences(ShaftStepInput step, EdgeOfShaftStep edge)
        {
            _ownerStep = step;
            _ownerStepSide = edge;
        }

        public void InitializeParameters()
        {
            CreateParameters();
        }

        /// <summary>
        /// Adds a 0 mm parameter with the side's code to the owner step. Nothing is added when the
        /// owner or its collection is null.
        /// </summary>
        public void CreateParameters()
        {
            var newParameter = ShaftInputParameters.CreateParameter(0d, StandardUnits.Length.Millimeter, _paramType, _ownerStep);

            _ownerStep?.Parameters?.AddNew(newParameter);
        }
        /// <summary>
        /// Removes the owner step's parameters that carry this side's code.
        /// </summary>
        public void RemoveParameters()
        {
            _ownerStep?.Parameters?.RemoveByTypes(_ownerStep, _paramType);
        }
        public void TerminateParameters()
        {
            RemoveParameters();
        }
        #endregion
    }
}
