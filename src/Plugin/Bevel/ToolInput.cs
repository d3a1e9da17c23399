/*
 * Holds the cutting-tool parameters of a bevel gearing and decides which of them apply to the
 * current standard and tooth form. The Is...Used predicates read the GearingInput passed in, and
 * GetToolInputUsedMessage returns the text to show when tool input does not apply.
 * FixIncorrectInput switches face milling to face hobbing for ISO 23509 hypoid gearing with Method
 * 2.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
    public class ToolInput
    {
        /// <summary>
        /// Радиус резцовой головки
        /// </summary>
        public DoubleUnitParameter CuttingRadius { get; set; } = new DoubleUnitParameter(100, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Relevant only for face hobbing under ISO, per IsNumberOfBladeGroupsUsed.
        /// </summary>
        public IntParameter NumberOfBladeGroups { get; set; } = new IntParameter(1);
        public DoubleUnitParameter GostCutterHeadDiameter { get; set; } = new DoubleUnitParameter(100, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter DinCutterHeadDiameter { get; set; } = new DoubleUnitParameter(100, StandardUnits.Length.Millimeter);
        public DoubleUnitParameter GostWheelCutterWParameter { get; set; } = new DoubleUnitParameter(2, StandardUnits.Length.Millimeter);
        public BevelCuttingProcessesType CuttingProcessesType { get; set; }

        public BevelWheelCutterTypeGost WheelCutterTypeGost { get; set; }
        public BevelWheelCutterCalcTypeGost WheelCutterCalcTypeGost { get; set; }

        /// <summary>
        /// Copies only the three enum choices; radii, diameters, blade groups and the W parameter
        /// keep this instance's values.
        /// </summary>
        internal void Assign(ToolInput other)
        {
            CuttingProcessesType = other.CuttingProcessesType;
            WheelCutterTypeGost = other.WheelCutterTypeGost;
            WheelCutterCalcTypeGost = other.WheelCutterCalcTypeGost;
        }

        /// <summary>
        /// All four conditions must hold; face hobbing, or any other standard, form or method,
        /// leaves the process as chosen.
        /// </summary>
        public void FixIncorrectInput(GearingInput gearingInput)
        {
            if (CuttingProcessesType == BevelCuttingProcessesType.FaceMilling &&
                gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509 &&
                gearingInput.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid &&
                gearingInput.GeometryCalcInput.BevelISO23509Method == BevelISO23509Method.Method2)
            {
                CuttingProcessesType = BevelCuttingProcessesType.FaceHobbing;
            }
        }



        internal bool IsCuttingProcessTypeUsed(GearingInput gearingInput)
        {
            return IsIsoToolUsed(gearingInput);
        }

        /// <summary>
        /// Cutting process and cutter radius apply only under ISO 23509 with a spiral or hypoid
        /// tooth; other forms, and the GOST or DIN standards, return false.
        /// </summary>
        private static bool IsIsoToolUsed(GearingInput gearingInput)
        {
            return gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509 &&
                (gearingInput.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Spiral ||
                gearingInput.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid);
        }

        internal bool IsCutterRadiusUsed(GearingInput gearingInput)
        {
            return IsIsoToolUsed(gearingInput);
        }

        /// <summary>
        /// Reads the process from gearingInput.ToolInput rather than from this instance, so the
        /// result follows the passed gearing's tool settings.
        /// </summary>
        internal bool IsNumberOfBladeGroupsUsed(GearingInput gearingInput)
        {
            return IsIsoToolUsed(gearingInput) && gearingInput.ToolInput.CuttingProcessesType == BevelCuttingProcessesType.FaceHobbing;
        }

        /// <summary>
        /// Uses the same condition as IsWheelCutterTypeGostUsed: the GOST standard with the Circle
        /// tooth form.
        /// </summary>
        internal bool IsGostCutterHeadDiameterUsed(GearingInput gearingInput)
        {
            return gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73 &&
                gearingInput.GeometryCalcInput.BevelToothFormTypeGost == BevelToothFormTypeGost.Circle;
        }

        internal bool IsDinCutterHeadDiameterUsed(GearingInput gearingInput)
        {
            return gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.Din3971 &&
                gearingInput.GeometryCalcInput.FormTypeDin == BevelToothFormTypeDin.Bogen;
        }

        internal bool IsWheelCutterTypeGostUsed(GearingInput gearingInput)
        {
            return gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73 &&
                gearingInput.GeometryCalcInput.BevelToothFormTypeGost == BevelToothFormTypeGost.Circle;
        }

        /// <summary>
        /// Does not check the standard: it is false only when table-based input is enabled and the
        /// GOST general parameters are chosen by table, and true otherwise.
        /// </summary>
        internal bool IsWheelCutterCalcTypeGostUsed(GearingInput gearingInput)
        {
            bool bevelTypeSolution = gearingInput.GeometryCalcInput.IsEnableByTable &&
                gearingInput.MainGearingInput.GeneralParamInputTypeGost == BevelGeneralParamInputTypeGost.ByTable;
            return !bevelTypeSolution;
        }
        /// <summary>
        /// Narrows the GOST Circle case further to a two-sided wheel cutter.
        /// </summary>
        internal bool IsCutterCalcTypeGostUsed(GearingInput gearingInput)
        {
            bool gostStandardIsUse = gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73;
            bool circleTypeIsUsed = gearingInput.GeometryCalcInput.BevelToothFormTypeGost == BevelToothFormTypeGost.Circle;
            bool twoSideWheelCutterIsUsed = gearingInput.ToolInput.WheelCutterTypeGost == BevelWheelCutterTypeGost.TwoSided;
            return gostStandardIsUse && circleTypeIsUsed && twoSideWheelCutterIsUsed;
        }
        /// <summary>
        /// Checks ISO, then GOST, then DIN, and returns that standard's message when its
        /// tool-bearing tooth form is not in use; for example, GOST with a non-Circle tooth form
        /// yields the GOST message. An empty string means tool input applies or the standard is
        /// none of the three.
        /// </summary>
        internal string GetToolInputUsedMessage(GearingInput gearingInput)
        {
            bool isoStndardIsUse = gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.ISO23509;
            bool isoToothTypeIsUse = gearingInput.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Spiral ||
                gearingInput.GeometryCalcInput.BevelToothFormType == BevelToothFormType.Hypoid;
            if (isoStndardIsUse && !isoToothTypeIsUse)
                return Properties.Resources.IDS_BevelGearing_Tool_AvailableMessage;

            bool gostStndardIsUse = gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.Gost19624_74_19326_73;
            bool circleToothTypeIsUse = gearingInput.GeometryCalcInput.BevelToothFormTypeGost == BevelToothFormTypeGost.Circle;
            if (gostStndardIsUse && !circleToothTypeIsUse)
                return TFlex.Gears.Plugin.Properties.Resources.IDS_BevelGearing_Tool_AvailableMessageGost;

            bool dinStandardIsUse = gearingInput.GeometryCalcInput.CalcStandard == CalcStandard.Din3971;
            bool bogenFormTypeIsUse = gearingInput.GeometryCalcInput.FormTypeDin == BevelToothFormTypeDin.Bogen;
            if (dinStandardIsUse && !bogenFormTypeIsUse)
                return Properties.Resources.IDS_BevelGearing_Tool_AvailableMessageDin;

            return "";
        }
    }
}
