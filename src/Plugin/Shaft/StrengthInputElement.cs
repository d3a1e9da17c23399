/*
 * Holds the state shared by every item placed along a shaft for strength input: index and id
 * bookkeeping, list and graph visibility flags, and a position kept as a start point plus an
 * offset. Derived types supply icons, hints, names and optional graph illustrations. The
 * coordinate helpers work out an absolute position, shift the offset by a drag delta and clamp
 * that delta to the shaft's ends. Assign and AssigWithExceptions copy shared state from another
 * element, and Clear and ResetToDefaultValues return parts of it to starting values.
 */
using System;
using System.Linq;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;
using TFlex.Dialogs;
using System.Xml.Serialization;
using Size = System.Windows.Size;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Lists the derived types so XmlSerializer can write and read them when they are held through
    /// the base type, as in a list of StrengthInputElement.
    /// </summary>
    [XmlInclude(typeof(RotationLoadInput))]
    [XmlInclude(typeof(ComplexLoadInput))]
    [XmlInclude(typeof(ComplexLoadInput_Gearing))]
    [XmlInclude(typeof(PointLoadInput))]
    [XmlInclude(typeof(ContinuiousLoadInput))]
    [XmlInclude(typeof(SupportInput))]
    
    [XmlInclude(typeof(StrengthInputElement))]
    [XmlInclude(typeof(LoadInput))]

    public abstract class StrengthInputElement
    {
        /// <summary>
        /// Index and Id start at -1. StrengthInputList.UpdateIndex overwrites Index with the list
        /// position, and UpdateIds treats an Id of -1 as unassigned and generates one.
        /// </summary>
        public int Index { get; set; } = -1;
        public int Id { get; set; } = -1;

        /// <summary>
        /// StrengthInputList.UpdateIndex sets both of these: DisplayedIndex is the 1-based text of
        /// Index, and IndexInListControl is the 0-based position in the expanded list.
        /// </summary>
        internal string DisplayedIndex { get; set; }
        internal int IndexInListControl { get; set; }
        public virtual bool IsVisibleOnGraph { get; set; } = true;
        protected bool _isUsedInCalculation = true;
        public virtual bool IsUsedInCalculation
        {
            get => _isUsedInCalculation;
            // Graph visibility follows this flag only when the value changes. Going from true to
            // false also hides the element, but setting false again keeps any visibility chosen
            // since then.
            set
            {
                bool onGraph = !(_isUsedInCalculation == value);
                _isUsedInCalculation = value;

                if (onGraph)
                {
                    IsVisibleOnGraph = _isUsedInCalculation;
                }
            } 
        }
        public virtual bool IsVisibleInList { get; set; } = true;
        public virtual bool IsExternalyProvided { get; set; } = false;

        internal Icon VisibilityIcon
        {
            get
            {
                if (IsVisibleOnGraph)
                {
                    return ShaftCommandIcons.ElementVisible;
                }
                return ShaftCommandIcons.ElementHidden;
            }
        }
        public virtual string Name { get; set; } 
        public bool IsTypeChangeable { get; set; } = true;


        /// <summary>
        ///Координата левого конца вала относительно вала 
        /// </summary>
        public DoubleUnitParameter StartPointCoordinate { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Координата точки от левого конца вала
        /// </summary>
        public DoubleUnitParameter RelativeCoordinate { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Recomputed on each read, so setting Value on the returned object does not move the
        /// element.
        /// </summary>
        public DoubleUnitParameter AbsoluteCoordinate
        {
            get
            {
                return AbsoluteCoodinateCalculation();
            }
        }

        public StrengthInputElement()
        {

        }

        /// <summary>
        /// Stores the argument as the start point coordinate; the offset stays at zero.
        /// </summary>
        public StrengthInputElement(DoubleUnitParameter relativeCoord)
        {
            StartPointCoordinate.Set(relativeCoord);
            
        }


        /// <summary>
        /// Replaces both coordinate objects with new zero-millimetre ones, so code still holding
        /// the old objects does not see the reset.
        /// </summary>
        internal virtual void ResetToDefaultValues()
        {
            StartPointCoordinate = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
            RelativeCoordinate = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        }

        /// <summary>
        /// Converts the offset into the start point's unit and adds the start value, so a start of
        /// 10 mm with an offset of 2 cm gives 30 mm.
        /// </summary>
        private DoubleDefaultUnitParameter AbsoluteCoodinateCalculation() 
        {
            DoubleUnitParameter absoluteSource = StartPointCoordinate;
            DoubleUnitParameter relativeSource = RelativeCoordinate;
            return  new DoubleDefaultUnitParameter(relativeSource.Unit.ConvertTo(absoluteSource.Unit, relativeSource.Value)
                + absoluteSource.Value, absoluteSource.Unit);
        }

        
        public abstract Icon IconForList();
        public abstract string HintInList();
        public virtual void Recalculate()
        {
            
        }
        public abstract string LocationText();
        public virtual string LocationTextFullUnitName()
        {

            // Rounds to two decimals, so 12.3456 is shown as 12.35, followed by the unit's full
            // name.
            var coordNcs = Math.Round(AbsoluteCoordinate.Value, 2);
            return $"{coordNcs} {AbsoluteCoordinate.Unit.FullName}";
        }

        protected abstract string GetName();

        internal virtual LoadIllustrationOnScheme GetIllustrationForGraph(ShaftDialogHandler handler, double xAxisMax,
            double yAxisMax, double shaftLength, PlotModel plot)
        {
            return null;
        }
  

        /// <summary>
        /// Only the offset moves. It is converted to the ShaftUnitsConverter.Length unit, delta is
        /// added in that unit, and the sum is converted back to the offset's own unit.
        /// </summary>
        internal virtual void  MoveAnnotaionAlongAxis(double delta)
        {
            if (GeneralUtils.Utils.DoublesAreEqual(delta,0))
            {
                return;
            }

            var value = ShaftUnitsConverter.Convert(UnitType.Length, RelativeCoordinate);
            value += (delta);
            RelativeCoordinate.Value = Unit.Convert(ShaftUnitsConverter.Length, RelativeCoordinate.Unit,value);
        }


        /// <summary>
        /// Clamps a drag delta so the position stays between zero and shaftLength. For a shaft of
        /// 100 mm, a delta of 25 at position 90 becomes 10, and a delta of -5 at position 3 becomes
        /// -3.
        /// </summary>
        internal virtual double CheckLimitsOfMovement(double delta, double shaftLength)
        {
            if (GeneralUtils.Utils.DoublesAreEqual(delta, 0)) { return 0; }
            bool positiveMoving = delta >= 0;
           
            var width = positiveMoving ? shaftLength - AbsoluteCoordinate : AbsoluteCoordinate.In_mm();
            var result = Math.Min(Math.Abs(delta),Math.Abs(width));
            return positiveMoving ? result : -result;
        }
        internal abstract string TypeName();

        /// <summary>
        /// IsUsedInCalculation is copied before IsVisibleOnGraph, so the copied visibility
        /// overrides the setter's side effect. Coordinates go into this element's own parameter
        /// objects instead of sharing the other's references.
        /// </summary>
        internal virtual void Assign(StrengthInputElement other)
        {
            Index = other.Index;
            Id = other.Id;
            IsUsedInCalculation = other.IsUsedInCalculation;
            IsVisibleOnGraph = other.IsVisibleOnGraph;
            IsVisibleInList = other.IsVisibleInList;
            IsExternalyProvided = other.IsExternalyProvided;
            Name = other.Name;
            IsTypeChangeable = other.IsTypeChangeable;
            IsTransferedFurther = other.IsTransferedFurther;
            StartPointCoordinate.Assign(other.StartPointCoordinate, false);
            RelativeCoordinate.Assign(other.RelativeCoordinate, false);
        }

        /// <summary>
        /// Copies the same fields as Assign except IsTransferedFurther, which keeps its current
        /// value.
        /// </summary>
        internal virtual void AssigWithExceptions( StrengthInputElement other)
        {
           
            Index = other.Index;
            Id = other.Id;
            IsUsedInCalculation = other.IsUsedInCalculation;
            IsVisibleOnGraph = other.IsVisibleOnGraph;
            IsVisibleInList = other.IsVisibleInList;
            IsExternalyProvided = other.IsExternalyProvided;
            Name = other.Name;
            IsTypeChangeable = other.IsTypeChangeable;
            StartPointCoordinate.Assign(other.StartPointCoordinate, false);
            RelativeCoordinate.Assign(other.RelativeCoordinate, false);
          
        }

        public System.Nullable<bool> IsTransferedFurther { get; set; }

        /// <summary>
        /// Index and Id become 0, not -1, so StrengthInputList.UpdateIds does not hand a cleared
        /// element a new Id. Name, IsExternalyProvided, IsTypeChangeable and IsTransferedFurther
        /// stay unchanged.
        /// </summary>
        public virtual void Clear()
        {
            Index = 0;
            Id = 0;
            IsUsedInCalculation = true;
            IsVisibleOnGraph = true;
            RelativeCoordinate.Assign(new DoubleDefaultUnitParameter(0,StandardUnits.Length.Millimeter),false);
            StartPointCoordinate.Assign(new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter),false);
            IsVisibleInList = true;
        }


      
    }
}
