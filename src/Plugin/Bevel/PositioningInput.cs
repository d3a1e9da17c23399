/*
 * Holds how the bevel pinion and wheel are placed in the assembly: tooth centring, chamfers,
 * fixing, extra rotation angles and axial offsets. Each numeric value sits beside a boolean with a
 * matching name.
 */
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin.Bevel
{
    public class PositioningInput
    {
        public bool CenterGearTeethByToothCavity { get; set; }
        public ChamferParameters ChamferParameters { get; set; } = new ChamferParameters();
        public FixInAssembly FixInAssembly { get; set; }
        /// <summary>
        /// Дополнительный угол поворота шестерни
        /// </summary>
        public DoubleUnitParameter BindingAdditionalRotationPinion { get; set; } = new DoubleUnitParameter(0, StandardUnits.Angle.Degree);
        /// <summary>
        /// Дополнительный угол поворота колеса
        /// </summary>
        public DoubleUnitParameter BindingAdditionalRotationWheel { get; set; } = new DoubleUnitParameter(0, StandardUnits.Angle.Degree);
        /// <summary>
        /// Требуемый осевой размер передачи, если вводим вручную
        /// </summary>
        public DoubleUnitParameter PinionAxialUserOffset { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        /// <summary>
        /// Wheel counterpart of the pinion axial offset above, also in millimetres and zero by
        /// default.
        /// </summary>
        public DoubleUnitParameter WheelAxialUserOffset { get; set; } = new DoubleUnitParameter(0, StandardUnits.Length.Millimeter);
        public bool IsBindingAdditionalRotationPinion { get; set; }
        public bool IsBindingAdditionalRotationWheel { get; set; }
        /// <summary>
        /// Режим задвига шестерни
        /// </summary>
        public bool IsUserPinionAxialOffset { get; set; }
        public bool IsUserWheelAxialOffset { get; set; }

        /// <summary>
        /// Copies the flags, the fixing choice and the chamfer contents, but not the rotation
        /// angles or axial offsets, which keep this instance's values. Chamfer parameters are
        /// copied into the existing object rather than shared.
        /// </summary>
        internal void Assign(PositioningInput other)
        {
            CenterGearTeethByToothCavity = other.CenterGearTeethByToothCavity;
            FixInAssembly = other.FixInAssembly;
            ChamferParameters.Assign(other.ChamferParameters);
            IsBindingAdditionalRotationPinion = other.IsBindingAdditionalRotationPinion;
            IsBindingAdditionalRotationWheel = other.IsBindingAdditionalRotationWheel;
            IsUserPinionAxialOffset = other.IsUserPinionAxialOffset;
            IsUserWheelAxialOffset = other.IsUserWheelAxialOffset;
        }
    }
}
