using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Model.Units;
using static TFlex.Gears.Plugin.Shaft.ShaftStrengthCalculator;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Input of the shaft strength calculation: supports and loads, the material, the permissible
    /// stresses, the diagram shown and the element selected in the strength window, and the stress
    /// ranges of the last calculation. Like the geometry input, it keeps the selected id for each
    /// list and works on the list of the current type.
    /// </summary>
    public class ShaftStrengthInput
    {
        /// <summary>
        /// Units of the displayed results, the same for every shaft.
        /// </summary>
        internal static ResultDisplayUnits DisplayUnits { get; } = new ResultDisplayUnits();

        public StrengthInputList Supports { get; set; } = new StrengthInputList(StrengthInputType.Supports);
        public StrengthInputList Loads { get; set; } = new StrengthInputList(StrengthInputType.Loads);

        public StrengthInputType CurrentType { get; set; } = StrengthInputType.Supports;
        public int SupportSelectedId { get; set; } = -1;
        public int LoadSelectedId { get; set; } = -1;

        public EpureTypeResult DisplayedEpure { get; set; } = EpureTypeResult.BendingMoment;
        public StrengthResultPlane StrengthResultPlane { get; set; } = StrengthResultPlane.Summed;

        /// <summary>
        /// Number of points along the shaft at which the diagrams are calculated.
        /// </summary>
        public int PointNumber { get; set; } = 1000;

        // Материал вала (сталь по умолчанию)
        public DoubleUnitParameter ElasticityModulus { get; set; } = new DoubleUnitParameter(2.1e5, StandardUnits.Pressure.Megapascal);
        public DoubleUnitParameter RigidityModulus { get; set; } = new DoubleUnitParameter(8.1e4, StandardUnits.Pressure.Megapascal);
        public DoubleUnitParameter Density { get; set; } = new DoubleUnitParameter(7850, StandardUnits.Density.KilogramPerCubicMeter);
        public bool UseDensity { get; set; }

        // Допускаемые напряжения
        public DoubleDefaultUnitParameter TensionStressAllowed { get; set; } = new DoubleDefaultUnitParameter(160, StandardUnits.Pressure.Megapascal);
        public DoubleDefaultUnitParameter BendingStressAllowed { get; set; } = new DoubleDefaultUnitParameter(160, StandardUnits.Pressure.Megapascal);
        public DoubleDefaultUnitParameter ShearStressAllowed { get; set; } = new DoubleDefaultUnitParameter(100, StandardUnits.Pressure.Megapascal);
        public DoubleDefaultUnitParameter TorsionalStressAllowed { get; set; } = new DoubleDefaultUnitParameter(100, StandardUnits.Pressure.Megapascal);

        // Диапазоны напряжений последнего расчёта; не сохраняются, а пересчитываются
        [XmlIgnore] public MinMaxRange BendingStressSummedRange { get; } = new MinMaxRange();
        [XmlIgnore] public MinMaxRange BendingStressXYRange { get; } = new MinMaxRange();
        [XmlIgnore] public MinMaxRange BendingStressXZRange { get; } = new MinMaxRange();
        [XmlIgnore] public MinMaxRange ShearStressSummedRange { get; } = new MinMaxRange();
        [XmlIgnore] public MinMaxRange ShearStressXYRange { get; } = new MinMaxRange();
        [XmlIgnore] public MinMaxRange ShearStressXZRange { get; } = new MinMaxRange();
        [XmlIgnore] public MinMaxRange TensionStressRange { get; } = new MinMaxRange();
        [XmlIgnore] public MinMaxRange TorsionalStressRange { get; } = new MinMaxRange();

        internal bool IsTensionStressInRange => IsInRange(TensionStressRange, TensionStressAllowed);
        internal bool IsTorsionalStressInRange => IsInRange(TorsionalStressRange, TorsionalStressAllowed);
        internal bool IsBendingStressSummedInRange => IsInRange(BendingStressSummedRange, BendingStressAllowed);
        internal bool IsBendingStressXYInRange => IsInRange(BendingStressXYRange, BendingStressAllowed);
        internal bool IsBendingStressXZInRange => IsInRange(BendingStressXZRange, BendingStressAllowed);
        internal bool IsShearStressSummedInRange => IsInRange(ShearStressSummedRange, ShearStressAllowed);
        internal bool IsShearStressXYInRange => IsInRange(ShearStressXYRange, ShearStressAllowed);
        internal bool IsShearStressXZInRange => IsInRange(ShearStressXZRange, ShearStressAllowed);

        internal bool AreAllStressesValid =>
            IsTensionStressInRange && IsTorsionalStressInRange &&
            IsBendingStressSummedInRange && IsBendingStressXYInRange && IsBendingStressXZInRange &&
            IsShearStressSummedInRange && IsShearStressXYInRange && IsShearStressXZInRange;

        /// <summary>
        /// The largest absolute stress of the range must not exceed the permissible one. A range
        /// not calculated yet has no unit and counts as valid.
        /// </summary>
        private static bool IsInRange(MinMaxRange range, DoubleUnitParameter allowed)
        {
            if (range?.CalculationUnit == null || allowed?.Unit == null)
                return true;
            double limit = Unit.Convert(allowed.Unit, range.CalculationUnit, allowed.Value);
            return Math.Max(Math.Abs(range.Max), Math.Abs(range.Min)) <= limit;
        }

        /// <summary>
        /// The list of the current type: loads or supports.
        /// </summary>
        internal StrengthInputList HandledList => CurrentType == StrengthInputType.Loads ? Loads : Supports;

        /// <summary>
        /// Id of the element selected in the list of the current type.
        /// </summary>
        internal int CurrentId
        {
            get => CurrentType == StrengthInputType.Loads ? LoadSelectedId : SupportSelectedId;
            set
            {
                if (CurrentType == StrengthInputType.Loads)
                    LoadSelectedId = value;
                else
                    SupportSelectedId = value;
            }
        }

        /// <summary>
        /// The selected element of the current list, a member of a complex load included; null
        /// when the selected id is no longer in the list.
        /// </summary>
        internal StrengthInputElement SelectedElement =>
            HandledList.ExpandedList(HandledList.FullList)?.Find(it => it.Id == CurrentId);

        /// <summary>
        /// Selects the element shown in the given row of the strength window's list; a row with no
        /// element leaves the selection as it was.
        /// </summary>
        internal void SetIdByIndex(int index)
        {
            var element = HandledList.GetByIndex(index);
            if (element != null)
                CurrentId = element.Id;
        }

        /// <summary>
        /// Selects the element clicked on the scheme: the list that holds the id becomes the
        /// current one.
        /// </summary>
        internal void SetSelectedStrengthId(int id)
        {
            if (Contains(Loads, id))
            {
                CurrentType = StrengthInputType.Loads;
                LoadSelectedId = id;
            }
            else if (Contains(Supports, id))
            {
                CurrentType = StrengthInputType.Supports;
                SupportSelectedId = id;
            }
        }

        private static bool Contains(StrengthInputList list, int id)
        {
            return list.ExpandedList(list.FullList)?.Exists(it => it.Id == id) ?? false;
        }

        /// <summary>
        /// The complex loads of the load list, those given by other objects included.
        /// </summary>
        internal List<ComplexLoadInput> GetAllComplexLoad()
        {
            return Loads.FullList.OfType<ComplexLoadInput>().ToList();
        }

        public int AddNewLoad(double coordinate, LoadInputType inputType, LoadTypes loadType)
        {
            CurrentType = StrengthInputType.Loads;
            LoadSelectedId = Loads.AddNewLoad(coordinate, inputType, loadType);
            return LoadSelectedId;
        }

        public int AddNewSupport(double coordinate)
        {
            CurrentType = StrengthInputType.Supports;
            SupportSelectedId = Supports.AddNewSupport(coordinate);
            return SupportSelectedId;
        }

        public int AddComplexElement()
        {
            CurrentType = StrengthInputType.Loads;
            LoadSelectedId = Loads.AddNewComplexLoad();
            return LoadSelectedId;
        }

        /// <summary>
        /// Removes the element of the given row from the current list; the element before it
        /// becomes the selected one. Loads given by other objects and members of complex loads
        /// are not in the list of their own and stay.
        /// </summary>
        internal void RemoveElement(int row)
        {
            var list = HandledList;
            var element = list.GetByIndex(row);
            int index = element == null ? -1 : list.List.IndexOf(element);
            if (index < 0)
                return;
            list.Remove(index);
            var remaining = list.FullList;
            if (remaining.Count == 0)
                CurrentId = -1;
            else if (!remaining.Exists(it => it.Id == element.Id))
                CurrentId = remaining[Math.Max(0, Math.Min(index, remaining.Count) - 1)].Id;
        }

        /// <summary>
        /// Orders both lists and renumbers their rows; the selection moves to the first element
        /// when the selected one is gone.
        /// </summary>
        internal void UpdateList()
        {
            Supports.OrderData();
            Loads.OrderData();
            if (SelectedElement == null)
            {
                var first = HandledList.FullList.FirstOrDefault();
                CurrentId = first?.Id ?? -1;
            }
        }

        /// <summary>
        /// Recalculates the values that each element derives from its input, such as the total
        /// force of a distributed load.
        /// </summary>
        internal void Recalculation()
        {
            foreach (var element in Supports.ExpandedList(Supports.FullList) ?? new List<StrengthInputElement>())
                element.Recalculate();
            foreach (var element in Loads.ExpandedList(Loads.FullList) ?? new List<StrengthInputElement>())
                element.Recalculate();
        }

        /// <summary>
        /// Turns the selected load into a point load or a distributed load, as chosen in the
        /// select; it keeps its id, place and value.
        /// </summary>
        internal void ConvertLoadInputTypeInput(LoadInputTypeSelect select, bool isSaved)
        {
            if (!(SelectedElement is LoadInput load))
                return;
            LoadInputType inputType = select.UpdateData(load.InputType, isSaved);
            if (inputType == load.InputType || !load.IsTypeChangeable)
                return;

            LoadInput converted;
            if (load is PointLoadInput pointLoad && inputType == LoadInputType.Continious)
                converted = new ContinuiousLoadInput(pointLoad);
            else if (load is ContinuiousLoadInput continuousLoad && inputType == LoadInputType.Pointed)
                converted = new PointLoadInput(continuousLoad);
            else
                return;

            int index = Loads.List.IndexOf(load);
            if (index < 0)
                return;
            converted.Id = load.Id;
            Loads.List[index] = converted;
            Loads.OrderData();
        }

        /// <summary>
        /// Sets the kind of the selected load (radial or axial force, moment, torque) chosen in
        /// the select.
        /// </summary>
        internal void ConvertLoadTypeInput(LoadTypeSelect select, bool isSaved)
        {
            if (!(SelectedElement is LoadInput load))
                return;
            load.Type = select.UpdateData(load.Type, isSaved);
        }

        /// <summary>
        /// Gives the lists the shaft whose external loads they add.
        /// </summary>
        internal void Updatereferences(ShaftOperation shaft)
        {
            Supports.UpdateReferences(shaft);
            Loads.UpdateReferences(shaft);
        }

        public void Assign(ShaftStrengthInput other)
        {
            if (other == null)
                return;
            Supports.Assign(other.Supports);
            Loads.Assign(other.Loads);
            CurrentType = other.CurrentType;
            SupportSelectedId = other.SupportSelectedId;
            LoadSelectedId = other.LoadSelectedId;
            DisplayedEpure = other.DisplayedEpure;
            StrengthResultPlane = other.StrengthResultPlane;
            PointNumber = other.PointNumber;
            ElasticityModulus = new DoubleUnitParameter(other.ElasticityModulus.Value, other.ElasticityModulus.Unit);
            RigidityModulus = new DoubleUnitParameter(other.RigidityModulus.Value, other.RigidityModulus.Unit);
            Density = new DoubleUnitParameter(other.Density.Value, other.Density.Unit);
            UseDensity = other.UseDensity;
            TensionStressAllowed.Assign(other.TensionStressAllowed);
            BendingStressAllowed.Assign(other.BendingStressAllowed);
            ShearStressAllowed.Assign(other.ShearStressAllowed);
            TorsionalStressAllowed.Assign(other.TorsionalStressAllowed);
            BendingStressSummedRange.Assign(other.BendingStressSummedRange);
            BendingStressXYRange.Assign(other.BendingStressXYRange);
            BendingStressXZRange.Assign(other.BendingStressXZRange);
            ShearStressSummedRange.Assign(other.ShearStressSummedRange);
            ShearStressXYRange.Assign(other.ShearStressXYRange);
            ShearStressXZRange.Assign(other.ShearStressXZRange);
            TensionStressRange.Assign(other.TensionStressRange);
            TorsionalStressRange.Assign(other.TorsionalStressRange);
        }
    }
}
