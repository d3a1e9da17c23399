/*
 * Defines the concrete sources a shaft step edge can be bound to: a wheel hub end face, an end of
 * another shaft's step, a workplane, a planar model face, a dependent source that follows a nearby
 * engaged object, and an empty source. The four node-generating classes keep their settings in
 * serialized properties. Their setters drop the cached `_nodeGenerator` when a value changes, so
 * the next InitNodeCreator call builds a creator from the current settings. Copy creates a new
 * instance for the same owner step and side, then calls Assign, which runs the base Assign before
 * copying the type-specific fields. The dependent class forwards its queries to NearInfo; the
 * empty class answers with null, zero or false.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using static TFlex.Gears.Plugin.Machinery.GearingAndJointHelper;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// These KnownType attributes register all six binding classes with the data contract
    /// serializer for the class they precede, ShaftEdgeBindingInfo_ToWheelHub.
    /// </summary>
    [DataContract]
    [KnownType(typeof(ShaftEdgeBindingInfo_ToWheelHub))]
    [KnownType(typeof(ShaftEdgeBindingInfo_ToShaftStep))]
    [KnownType(typeof(ShaftEdgeBindingInfo_ToWorkplane))]
    [KnownType(typeof(ShaftEdgeBindingInfo_ToModelFace))]
    [KnownType(typeof(ShaftEdgeBindingInfo_DependentOnNear))]
    [KnownType(typeof(ShaftEdgeBindingInfo_DefaultEmpty))]
    //###################################################################################
    /// <summary>
    /// Источник привязки: торцевая поверхность шестерни
    /// </summary>
    //###################################################################################
    public class ShaftEdgeBindingInfo_ToWheelHub : ShaftEdgeBindingInfo_Node3DGenerated
    {
        //------ Исходные параметры: --------------
        //
        //Привязка к ступице колеса
        private BindingOptions _bindingEdge;
        //Индекс выбранной ступицы
        private int _selectedHubIndex;

        /// <summary>
        /// Identifies this source as bound to a wheel.
        /// </summary>
        public override EdgeBindType Type => EdgeBindType.ToWheel;
        /// <summary>
        /// Выбранный торец колеса для привязки
        /// </summary>
        [DataMember]
        public BindingOptions BindingEdge
        {
            get { return _bindingEdge; }
            set
            {
                // The cached creator is cleared only on a real change, so assigning the same value
                // keeps the existing `_nodeGenerator`.
                if (_bindingEdge != value)
                    _nodeGenerator = null;
                _bindingEdge = value;
            }
        }
        /// <summary>
        /// Выбранная ступица колеса для привязки
        /// </summary>
        [DataMember]
        public int SelectedHubIndex
        {
            get { return _selectedHubIndex; }
            set
            {
                // A different hub index needs a new creator, because WheelNodeCreator receives the
                // index when it is built.
                if (_selectedHubIndex != value)
                    _nodeGenerator = null;
                _selectedHubIndex = value;
            }
        }
        /// <summary>
        /// Zero means no wheel is bound; HasConnectedId and ExOper both depend on this value.
        /// </summary>
        [DataMember]
        /// <summary>
        /// Идентификатор объекта, к которому производится привязка.
        /// </summary>
        public ulong WheelExternalOperationId { get; set; }
        /// <summary>
        /// True as soon as any nonzero wheel id is stored, even if the id no longer resolves to an
        /// object.
        /// </summary>
        internal override bool HasConnectedId => WheelExternalOperationId != 0UL;
        /// <summary>
        /// Объекта, к которому производится привязка.
        /// </summary>
        internal ExternalOperation ExOper => _assembly?.GetObjectById(WheelExternalOperationId) as ExternalOperation;
        /// <summary>
        /// The displayed object is the bound wheel operation itself.
        /// </summary>
        internal override ulong DisplayedObjectId => WheelExternalOperationId;

        /// <summary>
        /// Reversal affects which wheel side InitNodeCreator picks, so a change also clears the
        /// cached creator.
        /// </summary>
        public override bool IsReversed
        {
            get => _isReversed;
            set
            {
                if (_isReversed != value)
                    _nodeGenerator = null;
                _isReversed = value;
            }
        }
        public ShaftEdgeBindingInfo_ToWheelHub() { }

        public ShaftEdgeBindingInfo_ToWheelHub(ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {

        }
        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="other"></param>
        public ShaftEdgeBindingInfo_ToWheelHub(ShaftEdgeBindingInfoBase other) : base(other) { }

        public ShaftEdgeBindingInfo_ToWheelHub(ExternalOperation wheelOper, ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {
            // Stores only the id. The operation is looked up again through `_assembly` on every
            // ExOper access.
            WheelExternalOperationId = TFlexUtils.GetObjectId(wheelOper);
        }
        public ShaftEdgeBindingInfo_ToWheelHub(ulong shaftOperId, ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {
            // Takes an operation id directly instead of the object; it is stored as the wheel id.
            WheelExternalOperationId = shaftOperId;
        }
        protected override INodeCreator InitNodeCreator()
        {
            // Every BindingEdge value other than ToRightEdge counts as the left side.
            bool Left = BindingEdge != BindingOptions.ToRightEdge;
            // IsReversed mirrors the choice. For example, ToRightEdge with IsReversed false gives
            // End, and ToRightEdge with IsReversed true gives Start.
            if (IsReversed)
                Left = !Left;
            SideOfConnected Sibeke = Left ? SideOfConnected.Start : SideOfConnected.End;
            // The creator gets the side, the hub index and the resolved wheel operation. ExOper is
            // null if the id does not resolve to an ExternalOperation.
            return new WheelNodeCreator(Sibeke, SelectedHubIndex, _assembly, _ownerStep, ExOper);
        }

        public override void Assign(ShaftEdgeBindingInfoBase other, bool switchState, bool copyParameters = false)
        {
            // The base part is copied first; the wheel fields are copied only when the source is
            // of the same type.
            base.Assign(other, switchState, copyParameters);
            if (other is ShaftEdgeBindingInfo_ToWheelHub source)
            {
                // Each property is assigned through its setter, so any changed value clears this
                // instance's cached creator.
                WheelExternalOperationId = source.WheelExternalOperationId;
                BindingEdge = source.BindingEdge;
                SelectedHubIndex = source.SelectedHubIndex;
                IsReversed = source.IsReversed;
            }
        }

        public override ShaftEdgeBindingInfoBase Copy()
        {
            // The copy keeps the same owner step and edge side and receives the rest through
            // Assign with switchState set to true.
            ShaftEdgeBindingInfo_ToWheelHub res = new ShaftEdgeBindingInfo_ToWheelHub(_ownerStep, _ownerStepSide);
            res.Assign(this, true, false);
            return res;
        }
    }

    //###################################################################################
    /// <summary>
    /// Источник привязки: ступень вала и сторона ступени
    /// </summary>
    //###################################################################################
    public class ShaftEdgeBindingInfo_ToShaftStep : ShaftEdgeBindingInfo_Node3DGenerated
    {
        //Привязка к торцу ступени вала
        private BindingOptions _bindingEdge;
        //Идентификатор выбранной ступени вала
        private int _selectedStepId;
        //Выбранная сторона ступени вала - внутр\внешн
        private StepLocation _selectedStepLocation;

        /// <summary>
        /// Cache of the shaft operation behind ShaftExternalOperationId, filled by the
        /// ShaftOperation property.
        /// </summary>
        private ShaftOperation _shaftOperation;

        /// <summary>
        /// Выбранный торец вала для привязки
        /// </summary>
        [DataMember]
        public BindingOptions BindingEdge
        {
            get { return _bindingEdge; }
            set
            {
                // A new end of the bound step needs a new creator, so a change clears
                // `_nodeGenerator`.
                if (_bindingEdge != value)
                    _nodeGenerator = null;
                _bindingEdge = value;
            }
        }
        /// <summary>
        /// Зашита на случай изменения кол-ва ступеней
        /// </summary>
        [DataMember]
        public int SelectedStepId
        {
            get { return _selectedStepId; }
            set
            {
                // Changing the step id clears the cached creator, because ShaftNodeCreator
                // receives the id when it is built.
                if (_selectedStepId != value)
                    _nodeGenerator = null;
                _selectedStepId = value;
            }
        }

        public override bool IsReversed {
            get => _isReversed;
            set
            {
                // Same reset rule as the other setters, so a changed reversal flag is never served
                // by a stale creator.
                if (_isReversed != value)
                    _nodeGenerator = null;
                _isReversed = value;
            }
        }

        [DataMember]
        public StepLocation SelectedStepLocation
        {
            get { return _selectedStepLocation; }
            set
            {
                // A step id belongs to the list of steps for one location, so a location change
                // resets the id to zero along with the creator. Callers must therefore set the
                // location before the step id.
                if (_selectedStepLocation != value)
                {
                    _selectedStepId = 0;
                    _nodeGenerator = null;
                }
                _selectedStepLocation = value;
            }
        }

        /// <summary>
        /// Identifies this source as bound to a shaft.
        /// </summary>
        public override EdgeBindType Type => EdgeBindType.ToShaft;

        /// <summary>
        /// True whenever a nonzero shaft id is stored.
        /// </summary>
        internal override bool HasConnectedId => ShaftExternalOperationId != 0UL;

        internal override ulong DisplayedObjectId => ShaftExternalOperationId;

        /// <summary>
        /// Объекта, к которому производится привязка.
        /// </summary>
        [DataMember]
        public ulong ShaftExternalOperationId { get; set; }
        /// <summary>
        /// Resolved on every access. It returns null when the id does not resolve to an
        /// ExternalOperation.
        /// </summary>
        internal ExternalOperation ExOper => _assembly?.GetObjectById(ShaftExternalOperationId) as ExternalOperation;

        /// <summary>
        /// If ExOper yields no ShaftOperation, the cache stays null and the lookup is tried again
        /// on the next access.
        /// </summary>
        ShaftOperation ShaftOperation => _shaftOperation ?? (_shaftOperation = ExOper?.ConstObject as ShaftOperation);

        public ShaftEdgeBindingInfo_ToShaftStep() { }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="other"></param>
        public ShaftEdgeBindingInfo_ToShaftStep(ShaftEdgeBindingInfoBase other) : base(other) { }

        public ShaftEdgeBindingInfo_ToShaftStep(ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {
        }
        public ShaftEdgeBindingInfo_ToShaftStep(ExternalOperation shaftOper, int connectedStepId, ShaftStepInput ownerStep, 
            EdgeOfShaftStep stepSide, BindingOptions bindingEdge, StepLocation location) : base(ownerStep, stepSide)
        {

            // The location is set before the step id on purpose. Setting the location clears the
            // id, so the reverse order would lose connectedStepId.
            ShaftExternalOperationId = TFlexUtils.GetObjectId(shaftOper);
            SelectedStepLocation = location;
            SelectedStepId = connectedStepId;
            BindingEdge = bindingEdge;
        }

        public ShaftEdgeBindingInfo_ToShaftStep(ulong shaftOperId, int connectedStepId, ShaftStepInput ownerStep,
                              EdgeOfShaftStep stepSide,BindingOptions bindingEdge, StepLocation location) : base(ownerStep, stepSide)
        {
            // Same order as the constructor above, but the shaft operation is given as an id.
            ShaftExternalOperationId = shaftOperId;
            SelectedStepLocation = location;
            SelectedStepId = connectedStepId;
            BindingEdge = bindingEdge;
        }

        internal StepList FindStepsFromConnectedShaft(Document doc)
        {
            // Looks up the shaft in the given document, not in `_assembly`, and returns null if
            // the object is not a shaft operation.
            ShaftOperation shaftOp = (doc.GetObjectById(ShaftExternalOperationId) as ExternalOperation)?.ConstObject as ShaftOperation;
            if (shaftOp == null)
                return null;
            // Returns the step list of the connected shaft for the currently selected location.
            return shaftOp.Input.Geometry.SelectHandledList(SelectedStepLocation);
        }

        internal void ResetSelectedItem(Document doc)
        {
            // Falls back to the first step of the list for the current location.
            var LIST = FindStepsFromConnectedShaft(doc);
            // With no shaft or no steps, the current id is left unchanged.
            if (LIST == null || LIST.List.Count == 0)
                return;
            // Assigned through the setter, so a different id also clears the cached creator.
            SelectedStepId = LIST[0].Id;
        }

        public void SetLocation(StepLocation location)
        {
            // Goes through the property setter, so a new location also resets the selected step id
            // to zero.
            SelectedStepLocation = location;
        }

        public override void Assign(ShaftEdgeBindingInfoBase other, bool switchState, bool copyParameters = false)
        {
            base.Assign(other, switchState, copyParameters);
            if (other is ShaftEdgeBindingInfo_ToShaftStep source)
            {
                ShaftExternalOperationId = source.ShaftExternalOperationId;
                BindingEdge = source.BindingEdge;
                // The location is copied before the step id; otherwise the setter would zero the
                // copied id.
                SelectedStepLocation = source.SelectedStepLocation;
                SelectedStepId = source.SelectedStepId;
                IsReversed = source.IsReversed;
                BindingEdge = source.BindingEdge;
            }
        }

        protected override INodeCreator InitNodeCreator()
        {
            // Here only BindingEdge picks the side: ToLeftEdge gives Start and every other value
            // gives End.
            return new ShaftNodeCreator(BindingEdge == BindingOptions.ToLeftEdge?SideOfConnected.Start : SideOfConnected.End,
                                       _assembly, SelectedStepLocation, SelectedStepId, _ownerStep, ExOper);
        }

        public override ShaftEdgeBindingInfoBase Copy()
        {
            // The copy gets the same owner step and side and takes the shaft, step and end through
            // Assign.
            ShaftEdgeBindingInfo_ToShaftStep res = new ShaftEdgeBindingInfo_ToShaftStep(_ownerStep, _ownerStepSide);
            res.Assign(this, true, false);
            return res;
        }
    }
    //###################################################################################
    /// <summary>
    /// Источник привязки: Рабочая плоскость
    /// </summary>
    //###################################################################################
    public class ShaftEdgeBindingInfo_ToWorkplane : ShaftEdgeBindingInfo_Node3DGenerated
    {
        //Id объекта системы координат по которой будет строится график положения
        private ulong _baseLCSId;
        /// <summary>
        /// Id of the bound workplane. It is looked up through `_assembly` each time `_wPlane` is
        /// read.
        /// </summary>
        [DataMember]
        public ulong WorkPlaneId { get; set; }

        /// <summary>
        /// Null when the id does not resolve to a Workplane.
        /// </summary>
        private Workplane _wPlane => _assembly.GetObjectById(WorkPlaneId) as Workplane;

        /// <summary>
        /// Identifies this source as bound to a workplane.
        /// </summary>
        public override EdgeBindType Type => EdgeBindType.ToWorkPlane;

        public ulong BaseLCSId
        {
            get
            {
                // Zero marks the id as not yet read. It is then taken from the base LCS of the
                // owner step's shaft operation and kept for later calls.
                if (_baseLCSId == 0UL)
                {
                    var lcs = _ownerStep.ShaftOperation.BaseLCS.GetValue();
                    _baseLCSId = TFlexUtils.GetObjectId(lcs);
                }
                return _baseLCSId;
            }
        }

        /// <summary>
        /// The displayed object is the bound workplane.
        /// </summary>
        internal override ulong DisplayedObjectId => WorkPlaneId;

        public ShaftEdgeBindingInfo_ToWorkplane() { }

        public ShaftEdgeBindingInfo_ToWorkplane(Workplane wPlane, ShaftStepInput ownerStep, EdgeOfShaftStep stepSide)
            : base(ownerStep, stepSide)
        {
            WorkPlaneId = TFlexUtils.GetObjectId(wPlane);
        }
        public ShaftEdgeBindingInfo_ToWorkplane(ShaftStepInput ownerStep, EdgeOfShaftStep stepSide)
            : base(ownerStep, stepSide)
        {
        }


        /// <summary>
        /// The creator is built from the plane geometry of the bound workplane and the shaft's base
        /// coordinate system id.
        /// </summary>
        protected override INodeCreator InitNodeCreator() => new ModelPlaneNodeCreator(_assembly, _ownerStep, _wPlane.Geometry.Plane, BaseLCSId);

        public ShaftEdgeBindingInfo_ToWorkplane(ShaftEdgeBindingInfoBase other) : base(other) { }


        public override void Assign(ShaftEdgeBindingInfoBase other, bool switchState, bool copyParameters = false)
        {
            base.Assign(other, switchState, copyParameters);
            if (other is ShaftEdgeBindingInfo_ToWorkplane source)
            {
                // Only the workplane id is copied. BaseLCSId is derived again from this instance's
                // own owner step.
                WorkPlaneId = source.WorkPlaneId;
            }
        }

        public override ShaftEdgeBindingInfoBase Copy()
        {
            // The copy keeps the owner step and side and takes the workplane id through Assign.
            ShaftEdgeBindingInfo_ToWorkplane res = new ShaftEdgeBindingInfo_ToWorkplane(_ownerStep, _ownerStepSide);
            res.Assign(this, true, false);
            return res;
        }
    }
    //###################################################################################
    /// <summary>
    /// Источник привязки: Плоская грань 3D модели.
    /// </summary>
    //###################################################################################
    public class ShaftEdgeBindingInfo_ToModelFace : ShaftEdgeBindingInfo_Node3DGenerated
    {
        //Объект ссылочной привязки
        private TopolReference _topolReference;
        //Объект плоскости
        private ModelPlane _mPlane;
        //Id объекта системы координат по которой будет строится график положения
        private ulong _baseLCSId;

        /// <summary>
        /// Идентификатор выбранной геометрии
        /// </summary>
        [DataMember]
        public string Identify { get; set; }  

        /// <summary>
        /// Identifies this source as bound to a model face.
        /// </summary>
        public override EdgeBindType Type => EdgeBindType.ToModelFace;

        TopolReference TopolReference
        {
            get
            {
                // The reference is found by the stored Identify string and is kept once found. A
                // null result is looked up again on the next access.
                if (_topolReference == null)
                    _topolReference = TFlexUtils.FindTopolRefById(_assembly, Identify);
                return _topolReference;
            }
        }
        ModelPlane ModelPlane
        {
            get
            {
                // The plane is cached only once found. It is read only when the referenced
                // topology is a ModelFace; otherwise it stays null and is tried again later.
                if (_mPlane == null)
                {
                    if (TopolReference?.Topol is ModelFace mFace)
                    {
                        _mPlane = mFace?.Geometry.Plane;
                    }
                }
                return _mPlane;
            }
        }

        public ulong BaseLCSId
        {
            get
            {
                // Same lazy rule as in the workplane source: zero means not yet read from the
                // shaft's base LCS.
                if (_baseLCSId == 0UL)
                {
                    var lcs = _ownerStep.ShaftOperation.BaseLCS.GetValue();
                    _baseLCSId = TFlexUtils.GetObjectId(lcs);
                }
                return _baseLCSId;
            }
        }

        /// <summary>
        /// Returns the id of the topology reference object, not the id of the face.
        /// </summary>
        internal override ulong DisplayedObjectId => TFlexUtils.GetObjectId(TopolReference);
        public ShaftEdgeBindingInfo_ToModelFace() { }

        public ShaftEdgeBindingInfo_ToModelFace(TopolReference topolRef, ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) 
            : base(ownerStep, stepSide)
        {
            // With a null reference, Identify becomes an empty string and no face can later be
            // found.
            Identify = topolRef?.Topol.Identify ?? string.Empty;
        }
        public ShaftEdgeBindingInfo_ToModelFace(ShaftStepInput ownerStep, EdgeOfShaftStep stepSide)
            : base(ownerStep, stepSide)
        {
        }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="other"></param>
        public ShaftEdgeBindingInfo_ToModelFace(ShaftEdgeBindingInfoBase other) : base(other) { }

        /// <summary>
        /// The creator gets the face plane, which is null if no planar face was resolved, along
        /// with the base LCS id.
        /// </summary>
        protected override INodeCreator InitNodeCreator() => new ModelPlaneNodeCreator(_assembly, _ownerStep, ModelPlane, BaseLCSId);

        public override ShaftEdgeBindingInfoBase Copy()
        {
            // The copy keeps the owner step and side and takes Identify through Assign.
            ShaftEdgeBindingInfo_ToModelFace res = new ShaftEdgeBindingInfo_ToModelFace(_ownerStep, _ownerStepSide);
            res.Assign(this, true, false);
            return res;
        }

        public override void Assign(ShaftEdgeBindingInfoBase other, bool switchState, bool copyParameters = false)
        {
            base.Assign(other, switchState, copyParameters);
            if(other is ShaftEdgeBindingInfo_ToModelFace source)
            {
                // Only the identifier is copied. The target resolves its reference and plane from
                // it on its own later.
                Identify = source.Identify;
            }
        }
    }
    //###################################################################################
    /// <summary>
    /// Источник привязки: Зависимая - по фланцу ближайшего зацепленного вала или колеса.
    /// </summary>
    //###################################################################################
    public class ShaftEdgeBindingInfo_DependentOnNear : ShaftEdgeBindingInfoBase
    {

        /// <summary>
        /// Display and id queries go to the nearby source held in NearInfo rather than to this
        /// object.
        /// </summary>
        public override ShaftEdgeBindingInfoBase DisplayedInstance => NearInfo;

        /// <summary>
        /// Identifies this source as dependent.
        /// </summary>
        public override EdgeBindType Type => EdgeBindType.Dependent;

        /// <summary>
        /// A dependent source never reports itself as engaged.
        /// </summary>
        internal override bool IsEngaged => false;
        /// <summary>
        /// The getter reads the flag of NearInfo, or false when there is none.
        /// </summary>
        public override bool IsMainBindingSource
        {
            get => NearInfo?.IsMainBindingSource ?? false;
            set
            {
                // The passed value is not used: any assignment clears the flag on NearInfo, if
                // present.
                var INFO = NearInfo;
                if(INFO != null)
                    INFO.IsMainBindingSource = false;
            }
        }

        /// <summary>
        /// Zero when there is no nearby source.
        /// </summary>
        internal override ulong DisplayedObjectId => DisplayedInstance?.DisplayedObjectId ?? 0UL;

        /// <summary>
        /// False when there is no nearby source.
        /// </summary>
        internal override bool HasConnectedId => DisplayedInstance?.HasConnectedId ?? false;

        /// <summary>
        /// Offset, bound object and point below are read from the nearby source and are null
        /// without one.
        /// </summary>
        public override RealParameter BindingOffset => DisplayedInstance?.BindingOffset;

        public override ModelObject ObjectUsedAsBindOfEdge => DisplayedInstance?.ObjectUsedAsBindOfEdge;

        public override ModelPoint3D ModelPointToAxisXOfShaft
        {
            get
            {
                // When the nearby source has no point yet, Update is run once and the point is
                // read again. The result can still be null.
                if (DisplayedInstance?.ModelPointToAxisXOfShaft == null)
                    Update();
                return DisplayedInstance?.ModelPointToAxisXOfShaft;
            }
        }

        public ShaftEdgeBindingInfo_DependentOnNear() { }

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="other"></param>
        public ShaftEdgeBindingInfo_DependentOnNear(ShaftEdgeBindingInfo_DependentOnNear other) : base(other) { }
        public ShaftEdgeBindingInfo_DependentOnNear(ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep,stepSide)
        {
        }

        /// <summary>
        /// Forwards to the nearby source; null when none is set.
        /// </summary>
        internal override double? GetProjectionOnShaftBinding()
        {
            return NearInfo?.GetProjectionOnShaftBinding();
        }

        public override void Assign(ShaftEdgeBindingInfoBase other, bool switchState, bool copyParameters = false)
        {
            // This class adds no fields of its own, so only the base part is copied.
            base.Assign(other, switchState, copyParameters);
        }
        /// <summary>
        /// Forwards to the nearby source; null when none is set.
        /// </summary>
        internal override double? GetProjectionOnShaftBaseLCS() => NearInfo?.GetProjectionOnShaftBaseLCS();


        public override ShaftEdgeBindingInfoBase Copy()
        {
            // The copy keeps the owner step and side; the nearby source is not stored by this
            // class.
            ShaftEdgeBindingInfo_DependentOnNear res = new ShaftEdgeBindingInfo_DependentOnNear(_ownerStep, _ownerStepSide);
            res.Assign(this, true, false);
            return res;
        }
    }
    //###################################################################################
    /// <summary>
    /// Источник привязки: Пустой (без ссылки)
    /// </summary>
    //###################################################################################
    public class ShaftEdgeBindingInfo_DefaultEmpty : ShaftEdgeBindingInfoBase
    {
        /// <summary>
        /// Identifies this source as empty.
        /// </summary>
        public override EdgeBindType Type => EdgeBindType.Empty;
        /// <summary>
        /// An empty source never has a connected object.
        /// </summary>
        internal override bool HasConnectedId => false;

        public override bool IsMainBindingSource
        {
            // An empty source is never the main binding source. Any assignment passes false to the
            // base.
            get => false;
            set => base.IsMainBindingSource = false;
        }

        /// <summary>
        /// No displayed object, no bound object, no axis point and no engagement.
        /// </summary>
        internal override ulong DisplayedObjectId => 0UL;
        public override ModelObject ObjectUsedAsBindOfEdge => null;
        public override ModelPoint3D ModelPointToAxisXOfShaft => null;
        internal override bool IsEngaged => false;

        /// <summary>
        /// Конструктор копирования
        /// </summary>
        /// <param name="other"></param>
        public ShaftEdgeBindingInfo_DefaultEmpty(ShaftEdgeBindingInfoBase other) : base(other) { }
        public ShaftEdgeBindingInfo_DefaultEmpty() { }
        public ShaftEdgeBindingInfo_DefaultEmpty(ShaftStepInput ownerStep, EdgeOfShaftStep stepSide) : base(ownerStep, stepSide)
        {
        }
        public override void Assign(ShaftEdgeBindingInfoBase other, bool switchState, bool copyParameters = false)
        {
            // This class adds no fields of its own, so only the base part is copied.
            base.Assign(other, switchState, copyParameters);
        }

        internal override double? GetProjectionOnShaftBinding()
        {
            // Null means this edge has no position relative to the shaft binding.
            return null;
        }

        internal override double? GetProjectionOnShaftBaseLCS()
        {
            // Null means this edge has no position in the shaft's base coordinate system.
            return null;
        }

        public override ShaftEdgeBindingInfoBase Copy()
        {
            // The copy keeps the owner step and side and copies the base state through Assign.
            ShaftEdgeBindingInfo_DefaultEmpty res = new ShaftEdgeBindingInfo_DefaultEmpty(_ownerStep, _ownerStepSide);
            res.Assign(this, true, false);
            return res;
        }
    }
}
