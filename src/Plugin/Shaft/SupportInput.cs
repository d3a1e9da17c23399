/*
 * Models a shaft support, fixed or movable, that adds bearing type, external diameter, width and
 * flexibility to the base element's position. Its name, list icon, hint and location text are
 * built from the support type and position. It supplies a graph illustration through
 * LoadIllustrationOnScheme. The copy constructor and Assign copy the base state first and then the
 * bearing data into this support's own parameter objects.
 */
using System;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;
using TFlex.Gears.Plugin.Properties;
using TFlex.Model.Units;
using TFlex.Dialogs;
using System.Xml.Serialization;
using TFlex.Gears.GeneralUtils;
using Size = System.Windows.Size;

namespace TFlex.Gears.Plugin.Shaft
{
    public class SupportInput : StrengthInputElement
    {
        /// <summary>
        /// Built on every read from TypeName and DisplayedIndex, so the second support reads as its
        /// type text followed by " 2".
        /// </summary>
        public override string Name => GetName();

        public SupportType Type { get; set; } = SupportType.Movable;

        public BearingType BearingType { get; set; }
        public DoubleDefaultUnitParameter BearingExternalDiameter { get; set; } = new DoubleDefaultUnitParameter(50,StandardUnits.Length.Millimeter);

        public DoubleDefaultUnitParameter Width { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
        public DoubleDefaultUnitParameter Flexibness { get; set; } = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);

        public SupportInput()
        {
        }

        /// <summary>
        /// Only the bearing diameter, width and flexibility return to defaults. The base
        /// coordinates are kept because the base method is not called here.
        /// </summary>
        internal override void ResetToDefaultValues()
        {
            BearingExternalDiameter= new DoubleDefaultUnitParameter(50, StandardUnits.Length.Millimeter);
            Width = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Millimeter);
            Flexibness = new DoubleDefaultUnitParameter(0, StandardUnits.Length.Micrometer);
        }

        public SupportInput(SupportType type)
        {
            Type = type;
        }

        public SupportInput(SupportInput sprt)
        {
            // Field initializers have already created the parameter objects, so Assign can copy
            // into them.
            Assign(sprt);
        }

        public SupportInput(DoubleDefaultUnitParameter coordinate)
        {
            StartPointCoordinate.Set(coordinate);
        }
        


        public override Icon IconForList()
        {
            switch (Type)
            {
                case SupportType.Movable:
                    return ShaftCommandIcons.MovableSupport;
                case SupportType.Fixed:
                    return ShaftCommandIcons.FixSupport;
                default:
                    return ShaftCommandIcons.MovableSupport;
            }
        }
        public override string LocationText()
        {

            // Rounds to two decimals, so 12.3456 shows as 12.35, followed by the unit's short name
            // in brackets.
            var coordNcs = Math.Round(AbsoluteCoordinate.Value, 2);
            return $"{coordNcs} [{AbsoluteCoordinate.Unit.ShortName}]";
        }

        public override string LocationTextFullUnitName()
        {

            var coordNcs = Math.Round(AbsoluteCoordinate.Value, 2);
            return $"{coordNcs} [{AbsoluteCoordinate.Unit.FullName}]";
        }

        public override string HintInList()
        {
            // Gives the location text, a line break, and then the enum name of Type.
            return LocationText() + "\n" + Convert.ToString(Type);
        }

        internal override LoadIllustrationOnScheme GetIllustrationForGraph(ShaftDialogHandler handler, double xAxisMax, double yAxisMax, double shaftLength, PlotModel plot)
        {
            return new LoadIllustrationOnScheme(handler, this, plot, xAxisMax, yAxisMax, shaftLength);
        }

        protected override string GetName()
        {
            return TypeName() + " " + DisplayedIndex;
        }

        internal override string TypeName()
        {
            switch (Type)
            {
                case SupportType.Fixed:
                    return Resources.IDS_Shaft_Strength_SupportTypeSelectFixed +" " + Resources.IDS_Shaft_Strength_SupportNameHint.ToLower();

                case SupportType.Movable:
                    return Resources.IDS_Shaft_Strength_SupportTypeSelectMoved +" "+ Resources.IDS_Shaft_Strength_SupportNameHint.ToLower();
                default:
                    // For an unknown support type, Name becomes just a space and the displayed
                    // index.
                    return string.Empty;
            }
        }

        /// <summary>
        /// Copies base state through StrengthInputElement.Assign, then copies the support data into
        /// this support's existing parameter objects.
        /// </summary>
        public void Assign(SupportInput other)
        {
            base.Assign(other);
            this.Type = other.Type;
            this.BearingType = other.BearingType;
            this.BearingExternalDiameter.Assign(other.BearingExternalDiameter);
            this.Width.Assign(other.Width);
            this.Flexibness.Assign(other.Flexibness);
        }
    }
}
