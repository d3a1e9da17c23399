/*
 * Bind a shaft step to another part: ShaftBindingToWheel ties a step edge to a wheel hub face, and
 * ShaftBindingToShaft ties it to a step edge of another shaft. Each constructor copies ids, edge
 * sides and the chosen hub or step from an edge-binding record, and takes the leading axis and
 * base LCS from the part's external operation. It then runs LoadData and Recalculate in that
 * order. LoadData copies the step's length and edge coordinates. Recalculate combines them with
 * the part's geometry, the reverse flag and the edge offset into ShaftFragmentShift in
 * millimetres, then updates transformations and the binding object.
 */
using System;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Binding of one edge of a shaft step to one face of a wheel hub. The hub is chosen within the
    /// wheel's external operation by SelectedItem, which holds the hub index.
    /// </summary>
    public class ShaftBindingToWheel : ShaftBindingToPart
    {
        public override ShaftBindingTypes Type => ShaftBindingTypes.ToWheel;

        #region Параметры.

        /// <summary>
        /// Торец ступицы колеса, с которой может быть соединён вал.
        /// </summary>
        public EditedEdge EdgeSideOfWheelHub { get; set; }
        /// <summary>
        /// Id внешней операции колеса, к которому идёт привязка вала 
        /// </summary>
        public ulong WheelObjectId { get; set; }
        #endregion

        #region Конструкторы.
        /// <summary>
        /// Resolves the wheel by the operation id stored in the edge binding.
        /// BindingOptions.ToRightEdge maps to the hub's right face and any other option to the left
        /// face. SelectedItem is set before the base LCS lookup because that lookup uses it.
        /// </summary>
        internal ShaftBindingToWheel(
            ShaftEdgeBindingInfo_ToWheelHub bindEdgeToWheel,
            ShaftStepInput step,
            Document doc,
            EditedEdge side)
        {
            EdgeSideOfShaftStep = side;
            WheelObjectId = bindEdgeToWheel.WheelExternalOperationId;
            ExternalOperation wheelOper = doc.GetObjectById(WheelObjectId) as ExternalOperation;
            ShaftStepId = step.Id;
            Location = step.StepLocationValue;
            SelectedItem = bindEdgeToWheel.SelectedHubIndex;
            EdgeSideOfWheelHub = bindEdgeToWheel.BindingEdge == BindingOptions.ToRightEdge ? EditedEdge.Right : EditedEdge.Left;
            LeadingAxis = GearingAndJointHelper.GetLeadingAxis(-1, wheelOper);

            LCS lcsBase = (LCS)GearingAndJointHelper.GetBaseLCS(SelectedItem, wheelOper);
            LCSObjectId = TFlexUtils.GetObjectId(lcsBase);
            SelectedItem = bindEdgeToWheel.SelectedHubIndex;

            ShaftOperation shaft = step?.ShaftOperation;

            // LoadData and Recalculate both work on the shaft that owns the step. Recalculate also
            // reloads the step data itself before it reads it.
            LoadData(doc, shaft);
            Recalculate(doc, shaft);
        }

        /// <summary>
        /// Takes the wheel operation directly and derives WheelObjectId from it. In this
        /// constructor ToLeftEdge maps to the left face and any other option to the right face.
        /// </summary>
        internal ShaftBindingToWheel(
            ShaftEdgeBindingInfo_ToWheelHub bindEdgeToWheel,
            ShaftStepInput step,
            ExternalOperation wheelOper,
            Document doc,
            EditedEdge side)
        {
            EdgeSideOfShaftStep = side;
            EdgeSideOfWheelHub = bindEdgeToWheel.BindingEdge == BindingOptions.ToLeftEdge ? EditedEdge.Left : EditedEdge.Right;
            WheelObjectId = TFlexUtils.GetObjectId(wheelOper);
            ShaftStepId = step.Id;
            Location = step.StepLocationValue;
            LeadingAxis = GearingAndJointHelper.GetLeadingAxis(-1, wheelOper);
            SelectedItem = bindEdgeToWheel.SelectedHubIndex;

            LCS lcsBase = (LCS)GearingAndJointHelper.GetBaseLCS(SelectedItem, wheelOper);
            LCSObjectId = TFlexUtils.GetObjectId(lcsBase);
            SelectedItem = bindEdgeToWheel.SelectedHubIndex;

            ShaftOperation shaft = step?.ShaftOperation;

            LoadData(doc, shaft);
            Recalculate(doc, shaft);
        }

        /// <summary>
        /// Конструктор копирования.
        /// </summary>
        /// <param name="other"></param>
        public ShaftBindingToWheel(ShaftBindingToWheel other)
        {
            Assign(other);
        }

        public ShaftBindingToWheel()
        {
        }
        #endregion

        #region Методы.
        /// <summary>
        /// Пересчитать значение ШК шагов вала.
        /// </summary>
        /// <param name="doc"> Документ. </param>
        /// <param name="shaft"> Операция вала. </param>
        internal override void Recalculate(Document doc, ShaftOperation shaft)
        {
            // When the wheel operation cannot be resolved, nothing is recalculated and the
            // previous shift stays as it was.
            if (!(doc.GetObjectById(WheelObjectId) is ExternalOperation wheelOper))
                return;

            // rev flips the sign of the hub length when the binding is reversed.
            int rev = IsReversed ? -1 : 1;

            // Length of the selected hub. It is used only when the wheel's right face is the
            // reference.
            InputParameter currLen = GearingAndJointHelper.GetLength(SelectedItem, wheelOper, MachineryLocationTagValues.Hub);
            // A missing step returns after LoadData, as for a connected shaft, and leaves the shift
            // unchanged.
            ShaftStepInput step = shaft.Input.Geometry.SelectHandledList(Location)?.GetById(ShaftStepId);

            LoadData(doc, shaft);
            if (step == null)
                return;
            // The offset is taken from the bound step edge: the start edge's value as it is, and
            // the end edge's value with its sign changed.
            OffsetValue_mm = EdgeSideOfShaftStep == EditedEdge.Left ? 
                                step.Body.StartBindingInfo.CalculateOffsetValue :
                               -step.Body.EndBindingInfo.CalculateOffsetValue;

            // The step edges come from the values LoadData has just stored, converted to
            // millimetres.
            double stepStart = StepStart.In_mm();
            double stepEnd = StepEnd.In_mm();

            // d starts from the negated coordinate of the bound step edge, and the hub length is
            // added only for the right hub face. Example: right face, left step edge, StepStart 10
            // mm, hub 40 mm, not reversed, offset 2 mm gives d = -10 + 40 - 2 = 28 mm. The same
            // case reversed gives -10 - 40 - 2 = -52 mm.
            double d = 0;
            if (EdgeSideOfWheelHub == EditedEdge.Left && EdgeSideOfShaftStep == EditedEdge.Left)
                d += -stepStart;
            else if (EdgeSideOfWheelHub == EditedEdge.Right && EdgeSideOfShaftStep == EditedEdge.Left) 
                d += -stepStart + currLen.In_mm() * rev;
            else if (EdgeSideOfWheelHub == EditedEdge.Right && EdgeSideOfShaftStep == EditedEdge.Right) 
                d += -stepEnd + currLen.In_mm() * rev;
            else if (EdgeSideOfWheelHub == EditedEdge.Left && EdgeSideOfShaftStep == EditedEdge.Right) 
                d += -stepEnd;

            d -= OffsetValue_mm;
            ShaftFragmentShift = new DoubleUnitParameter(d, StandardUnits.Length.Millimeter);

            // Transformations and the binding object are refreshed only after the new shift has
            // been stored.
            UpdateTransformations();
            SetBindingObject(doc, shaft);
        }

        /// <summary>
        /// Загрузить параметры ступени вала.
        /// </summary>
        /// <param name="doc"> Документ. </param>
        /// <param name="shaft"> Операция вала. </param>
        internal override void LoadData(Document doc, ShaftOperation shaft)
        {
            // Returns without changes if the step or the wheel operation is gone, which leaves the
            // earlier values in place.
            ShaftStepInput step = shaft.Input.Geometry.SelectHandledList(Location).GetById(ShaftStepId);
            if (step == null)
                return;

            if (!(doc.GetObjectById(WheelObjectId) is ExternalOperation wheelOper))
                return;

            // The length is converted to millimetres, while the start and end coordinates are
            // stored as the step body reports them.
            this.StepLength.Value = step.Body.Length.In_mm();
            this.StepStart.Value = step.Body.StartCoordinate;
            this.StepEnd.Value = step.Body.EndCoordinate;
        }

        /// <summary>
        /// Base fields are copied first. When other is not a wheel binding, only those base fields
        /// are copied.
        /// </summary>
        public override void Assign(ShaftBindingInfo other)
        {
            base.Assign(other);

            var otherToWheel = other as ShaftBindingToWheel;
            if (otherToWheel == null)
                return;

            SelectedItem = otherToWheel.SelectedItem;
            EdgeSideOfWheelHub = otherToWheel.EdgeSideOfWheelHub;
            WheelObjectId = otherToWheel.WheelObjectId;
        }

        /// <summary>
        /// The left step edge corresponds to the step's Start and the right edge to its End. The
        /// method matches only a wheel-hub edge binding with the same wheel, the same step and that
        /// side.
        /// </summary>
        internal override bool IsBindingSource(ShaftEdgeBindingInfoBase edgeBinding)
        {
            EdgeOfShaftStep edgeSide = EdgeSideOfShaftStep == EditedEdge.Left ? EdgeOfShaftStep.Start : EdgeOfShaftStep.End;
            return edgeBinding is ShaftEdgeBindingInfo_ToWheelHub binding &&
                binding.WheelExternalOperationId == WheelObjectId &&
                binding.StepId == ShaftStepId &&
                binding.OwnerStepSide == edgeSide;
        }
        #endregion
    }


    /// <summary>
    /// Binding of one edge of a shaft step to an edge of a step on another shaft. ConnectedLocation
    /// chooses the step list of the other shaft, and SelectedItem holds the id of the step within
    /// it.
    /// </summary>
    public class ShaftBindingToShaft : ShaftBindingToPart
    {
        public override ShaftBindingTypes Type => ShaftBindingTypes.ToShaft;

        #region Параметры
        /// <summary>
        /// Торец привязываемой ступени привязываемого вала.
        /// </summary>
        public EditedEdge EdgeSideOfConnectedShaftStep { get; set; }
        
        /// <summary>
        /// Id внешней операции привязываемого вала.
        /// </summary>
        public ulong ConnectedShaftObjectId { get; set; }

        /// <summary>
        /// Место привязки привязываемой ступени.
        /// </summary>
        private StepLocation _connectedLocation { get; set; }
        public StepLocation ConnectedLocation
        {
            get { return this._connectedLocation; }
            set { this._connectedLocation = value; }
        }
        #endregion

        #region Конструкторы.

        /// <summary>
        /// Takes the connected shaft's id and resolves its operation from the document. ToRightEdge
        /// maps to the connected step's right edge and any other option to its left edge.
        /// SelectedItem holds the connected step's id, and it also picks the base LCS.
        /// </summary>
        internal ShaftBindingToShaft(
            ShaftEdgeBindingInfo_ToShaftStep shaftStepBind, 
            ShaftStepInput parentStep,
            ulong connectedShaftObjectId,
            Document doc,
            EditedEdge side)
        {
            EdgeSideOfShaftStep = side;
            ConnectedShaftObjectId = connectedShaftObjectId;
            ConnectedLocation = shaftStepBind.SelectedStepLocation;

            ExternalOperation connectedShaftOper = doc.GetObjectById(ConnectedShaftObjectId) as ExternalOperation;
            ShaftStepId = parentStep.Id;
            Location = parentStep.StepLocationValue;
            SelectedItem = shaftStepBind.SelectedStepId;
            EdgeSideOfConnectedShaftStep = shaftStepBind.BindingEdge == BindingOptions.ToRightEdge ? EditedEdge.Right : EditedEdge.Left;
            LeadingAxis = GearingAndJointHelper.GetLeadingAxis(-1, connectedShaftOper);
            
            LCS lcsBase = (LCS)GearingAndJointHelper.GetBaseLCS(SelectedItem, connectedShaftOper);
            LCSObjectId = TFlexUtils.GetObjectId(lcsBase);

            ShaftOperation shaft = parentStep?.ShaftOperation;
            
            LoadData(doc, shaft);
            Recalculate(doc, shaft);
        }

        /// <summary>
        /// Takes the connected shaft operation directly. In this constructor ToLeftEdge maps to the
        /// left edge and any other option to the right edge.
        /// </summary>
        internal ShaftBindingToShaft(
            ShaftEdgeBindingInfo_ToShaftStep shaftStepBind, 
            ShaftStepInput parentStep,
            ExternalOperation shaftOper,
            Document doc,
            EditedEdge side)
        {
            EdgeSideOfShaftStep = side;
            EdgeSideOfConnectedShaftStep = shaftStepBind.BindingEdge == BindingOptions.ToLeftEdge ? EditedEdge.Left : EditedEdge.Right;
            ConnectedShaftObjectId = TFlexUtils.GetObjectId(shaftOper);
            ConnectedLocation = shaftStepBind.SelectedStepLocation;
            
            ShaftStepId = parentStep.Id;
            Location = parentStep.StepLocationValue;
            LeadingAxis = GearingAndJointHelper.GetLeadingAxis(-1, shaftOper);
            SelectedItem = shaftStepBind.SelectedStepId;

            LCS lcsBase = (LCS)GearingAndJointHelper.GetBaseLCS(SelectedItem, shaftOper);
            LCSObjectId = TFlexUtils.GetObjectId(lcsBase);

            ShaftOperation shaft = parentStep?.ShaftOperation;

            LoadData(doc, shaft);
            Recalculate(doc, shaft);
        }

        /// <summary>
        /// Конструктор копирования.
        /// </summary>
        /// <param name="other"></param>
        public ShaftBindingToShaft(ShaftBindingToShaft other)
        {
            Assign(other);
        }

        public ShaftBindingToShaft()
        {
        }
        #endregion

        #region Методы.
        /// <summary>
        /// Пересчитать значение ШК шагов вала.
        /// </summary>
        /// <param name="doc"> Документ. </param>
        /// <param name="shaft"> Операция вала. </param>
        internal override void Recalculate(Document doc, ShaftOperation shaft)
        {
            // Proceeds only when the id resolves to an external operation whose ConstObject is a
            // shaft operation; otherwise the previous shift stays as it was.
            if (!(doc.GetObjectById(ConnectedShaftObjectId) is ExternalOperation shaftOper && 
                shaftOper.ConstObject is ShaftOperation connectedShaftOper))
                return;

            int rev = IsReversed ? -1 : 1;

            // The connected step is looked up in the list chosen by ConnectedLocation, and this
            // shaft's step in the list chosen by Location. Either lookup can return null.
            ShaftStepInput connectedStep = connectedShaftOper.Input.Geometry.SelectHandledList(ConnectedLocation)?.GetById(SelectedItem);
            ShaftStepInput step = shaft.Input.Geometry.SelectHandledList(Location)?.GetById(ShaftStepId);

            // LoadData also writes OffsetValue_mm from BindingOffset. The lines below replace that
            // value with the edge's CalculateOffsetValue.
            LoadData(doc, shaft);
            if (connectedStep == null || step == null)
                return;

            OffsetValue_mm = EdgeSideOfShaftStep == EditedEdge.Left ? 
                                step.Body.StartBindingInfo.CalculateOffsetValue :
                               -step.Body.EndBindingInfo.CalculateOffsetValue;

            // d is the connected edge's coordinate, with its sign flipped by rev, minus this
            // step's bound edge, then minus the offset. Example: connected right end at 100 mm,
            // this step's right end at 30 mm, offset 0 gives 70 mm. The same case reversed gives
            // -100 - 30 = -130 mm.
            double d = 0;
            double stepStart = StepStart.In_mm();
            double stepEnd = StepEnd.In_mm();

            if (EdgeSideOfConnectedShaftStep == EditedEdge.Left && EdgeSideOfShaftStep == EditedEdge.Left)
                d += rev * connectedStep.Body.StartCoordinate - stepStart;
            else if (EdgeSideOfConnectedShaftStep == EditedEdge.Right && EdgeSideOfShaftStep == EditedEdge.Left) 
                d += rev * connectedStep.Body.EndCoordinate - stepStart;
            else if (EdgeSideOfConnectedShaftStep == EditedEdge.Right && EdgeSideOfShaftStep == EditedEdge.Right) 
                d += rev * connectedStep.Body.EndCoordinate - stepEnd;
            else if (EdgeSideOfConnectedShaftStep == EditedEdge.Left && EdgeSideOfShaftStep == EditedEdge.Right) 
                d += rev * connectedStep.Body.StartCoordinate - stepEnd;

            d -= OffsetValue_mm;
            ShaftFragmentShift = new DoubleUnitParameter(d, StandardUnits.Length.Millimeter);

            UpdateTransformations();
            SetBindingObject(doc, shaft);
        }

        /// <summary>
        /// Загрузить параметры ступени вала.
        /// </summary>
        /// <param name="doc"> Документ. </param>
        /// <param name="shaft"> Операция вала. </param>
        internal override void LoadData(Document doc, ShaftOperation shaft)
        {
            // Stops before loading anything when the bound edge of the step is not a shaft-step
            // binding to this same connected shaft.
            ShaftStepInput step = shaft.Input.Geometry.SelectHandledList(Location).GetById(ShaftStepId);
            if (step == null)
                return;

            ShaftEdgeBindingInfo_ToShaftStep edgeBindingInfo = (EdgeSideOfShaftStep == EditedEdge.Left ? 
                step.Body.StartBindingInfo : step.Body.EndBindingInfo) as ShaftEdgeBindingInfo_ToShaftStep;
            
            if (edgeBindingInfo == null || ConnectedShaftObjectId != edgeBindingInfo.ShaftExternalOperationId)
                return;
            // ConnectedLocation follows the edge binding stored on the step, so later lookups of
            // the connected step list use the location it names.
            ConnectedLocation = edgeBindingInfo.SelectedStepLocation;

            if (!(doc.GetObjectById(ConnectedShaftObjectId) is ExternalOperation shaftOper))
                return;

            this.StepLength.Value = step.Body.Length.In_mm();
            this.StepStart.Value = step.Body.StartCoordinate;
            this.StepEnd.Value = step.Body.EndCoordinate;
            ShaftEdgeBindingInfoBase bindingInfo = EdgeSideOfShaftStep == EditedEdge.Left ? 
                step.Body.StartBindingInfo : step.Body.EndBindingInfo;
            // The offset is read from the edge chosen by EdgeSideOfShaftStep, which is the same
            // edge whose binding was checked above.
            OffsetValue_mm = bindingInfo.BindingOffset.In_mm();
        }

        /// <summary>
        /// Вернуть список шагов вала №2.
        /// </summary>
        /// <returns></returns>
        internal StepList FindStepsFromConnectedShaft(Document doc)
        {
            // Returns null when the id does not resolve to an external operation, or when that
            // operation's object is not a shaft operation.
            ExternalOperation oper = doc.GetObjectById(ConnectedShaftObjectId) as ExternalOperation;
            return (oper?.ConstObject as ShaftOperation)?.Input.Geometry.SelectHandledList(ConnectedLocation);
        }

        /// <summary>
        /// Maps the left edge to Start and the right edge to End. The method matches only a
        /// shaft-step edge binding with the same connected shaft, the same step and that side.
        /// </summary>
        internal override bool IsBindingSource(ShaftEdgeBindingInfoBase edgeBinding)
        {
            EdgeOfShaftStep edgeSide = EdgeSideOfShaftStep == EditedEdge.Left ? EdgeOfShaftStep.Start : EdgeOfShaftStep.End;
            return edgeBinding is ShaftEdgeBindingInfo_ToShaftStep binding &&
                binding.ShaftExternalOperationId == ConnectedShaftObjectId &&
                binding.StepId == ShaftStepId &&
                binding.OwnerStepSide == edgeSide;
        }

        /// <summary>
        /// Найти соединённую ступень.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        internal ShaftStepInput FindConnectedStep(Document doc)
        {
            // Returns null when the connected step list is not found. Otherwise it returns the
            // step with id SelectedItem, which can itself be null.
            StepList cStepList = FindStepsFromConnectedShaft(doc);
            if (cStepList == null)
                return null;
            return cStepList.GetById(SelectedItem);
        }

        internal override void ResetSelectedItem(Document doc)
        {
            // Points SelectedItem at the first step of the connected shaft's list, and does
            // nothing when that list is not found.
            StepList steps = FindStepsFromConnectedShaft(doc);
            if (steps == null)
                return;
            SelectedItem = steps[0].Id;
        }

        /// <summary>
        /// Base fields are copied first. The connected location, step, shaft id and edge side are
        /// copied only when other is another shaft-to-shaft binding.
        /// </summary>
        public override void Assign(ShaftBindingInfo other)
        {
            base.Assign(other);

            var otherToWheel = other as ShaftBindingToShaft;
            if (otherToWheel == null)
                return;

            ConnectedLocation = otherToWheel.ConnectedLocation;
            SelectedItem = otherToWheel.SelectedItem;
            ConnectedShaftObjectId = otherToWheel.ConnectedShaftObjectId;
            EdgeSideOfConnectedShaftStep = otherToWheel.EdgeSideOfConnectedShaftStep;
        }
        #endregion
    }
}
