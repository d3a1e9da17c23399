/*
 * Describes tooth chamfers for the pinion and the gear of a pair, with a separate right-side set
 * for each that can mirror the left side. Assign copies a whole setup. LoadIntermediate brings the
 * right sides and the gear into line with their sources, according to the symmetry flags,
 * SameAsPinionGearParameters and the edit mode. ChamferToothParameters splits copying in two:
 * Assign moves the chamfer type and the reverse flag, and AssignReferences moves the offsets and
 * the angle, so a full copy needs both calls.
 */
using System;
using TFlex.Gears.GeneralUtils;
using TFlex.Model.Units;

namespace TFlex.Gears.Plugin {
    public class ChamferToothSideParameters {
        public ChamferToothParameters Parameters { get; set; } = new ChamferToothParameters();
        public bool IsSymmetrical { get; set; } = true;

        public void Assign(ChamferToothSideParameters other) {
            Parameters.Assign(other.Parameters);
            IsSymmetrical = other.IsSymmetrical;
        }
    }


    [Serializable]
    public class ChamferParameters {
        public bool Enabled { get; set; }

        public ChamferToothParameters Pinion { get; set; } = new ChamferToothParameters();

        public ChamferToothSideParameters PinionRight { get; set; } = new ChamferToothSideParameters();

        public ChamferToothParameters Gear { get; set; } = new ChamferToothParameters();

        public ChamferToothSideParameters GearRight { get; set; } = new ChamferToothSideParameters();

        public bool SameAsPinionGearParameters { get; set; } = true;

        public void Assign(ChamferParameters other) {
            Enabled = other.Enabled;

            Pinion.Assign(other.Pinion);
            PinionRight.Assign(other.PinionRight);

            Gear.Assign(other.Gear);
            GearRight.Assign(other.GearRight);

            SameAsPinionGearParameters = other.SameAsPinionGearParameters;
        }

        /// <summary>
        /// Order matters here. The pinion right side and the gear are updated before the gear right
        /// side copies from the gear, so when every flag is set the gear right side ends up with
        /// the pinion's values. In single-gear mode the shared flag is cleared first. When the gear
        /// is the object being built, the local roles are swapped so that the Gear members act as
        /// the source side in the steps below.
        /// </summary>
        internal void LoadIntermediate(BuildType3D buildType3D, GearEditMode gearEditMode) {
            if (gearEditMode == GearEditMode.SingleGear) {
                SameAsPinionGearParameters = false;
            }

            var pinionRight = PinionRight;
            var pinion = Pinion;
            var gearRight = GearRight;
            var gear = Gear;
            if (gearEditMode == GearEditMode.SingleGear && buildType3D == BuildType3D.Gear) {
                pinionRight = GearRight;
                pinion = Gear;
                gearRight = PinionRight;
                gear = Pinion;
            }

            if (pinionRight.IsSymmetrical) {
                pinionRight.Parameters.Assign(pinion);
                pinionRight.Parameters.AssignReferences(pinion);
            }
            // Reachable only outside single-gear mode, because the flag was cleared above for that
            // mode. The gear right side then takes over the pinion right side's symmetry setting
            // before the gear copies the pinion.
            if (SameAsPinionGearParameters) {
                gearRight.IsSymmetrical = pinionRight.IsSymmetrical;

                gear.AssignReferences(pinion);
                gear.Assign(pinion);
            }
            if (gearRight.IsSymmetrical) {
                gearRight.Parameters.Assign(gear);
                gearRight.Parameters.AssignReferences(gear);
            }
        }
    }

    [Serializable]
    public class ChamferToothParameters {
        public TypeGearsChamers ChamferType { get; set; }

        public DoubleUnitParameter FirstOffset { get; set; } = new DoubleUnitParameter(1.5, StandardUnits.Length.Millimeter);

        public DoubleUnitParameter SecondOffset { get; set; } = new DoubleUnitParameter(1.5, StandardUnits.Length.Millimeter);

        public DoubleUnitParameter Angle { get; set; } = new DoubleUnitParameter(45, StandardUnits.Angle.Degree);

        public bool IsAngleReverse { get; set; }

        /// <summary>
        /// Uses Set on each unit parameter, so the existing objects keep their identity; only the
        /// values move over.
        /// </summary>
        public void AssignReferences(ChamferToothParameters other) {
            FirstOffset.Set(other.FirstOffset);
            SecondOffset.Set(other.SecondOffset);
            Angle.Set(other.Angle);
        }

        public void Assign(ChamferToothParameters other) {
            ChamferType = other.ChamferType;
            IsAngleReverse = other.IsAngleReverse;
        }
    }
}
