/*
 * Rebuilds a named base transformation group on a 3D fragment from six move and rotate values held
 * in AssemblyPositioningParams. Any existing group with the same name is deleted first, so calling
 * ChangeTransform again replaces that group instead of adding a second one. The gearing object
 * kind, together with the special-binding flag for bevel parts, picks the order in which the three
 * rotations are added.
 */
using System.Linq;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin
{
    internal class AssemblyPositioning
    {
        public void ChangeTransform(Fragment3D fragment, AssemblyPositioningParams transformation, string name, GearingObject gearingObject, bool isSpecialBinding = false)
        {
            // Only the first group with a matching name is found, so if several groups already
            // share the name, the rest stay on the fragment.
            TransformationGroup foundTransform = fragment.Transformations.GetBaseTransfGroups().FirstOrDefault(
                g => g.Name == name);
            if (foundTransform != null)
            {
                fragment.Transformations.DeleteBaseTransfGroup(foundTransform.IndexInContainer);
            }
            // In every branch the three moves are added before any rotation.
            TransformationGroup transformationGroup = fragment.Transformations.AddBaseTransfGroup();
            transformationGroup.Name = name;
            transformationGroup.AddMoveTransf(TransformationCoordinate.X, new Parameter(transformation.TranslationByX));
            transformationGroup.AddMoveTransf(TransformationCoordinate.Y, new Parameter(transformation.TranslationByY));
            transformationGroup.AddMoveTransf(TransformationCoordinate.Z, new Parameter(transformation.TranslationByZ));
            // A worm gets its rotations in Y, X, Z order instead of the default X, Y, Z.
            if (gearingObject == GearingObject.WormGearingWorm)
            {
                transformationGroup.AddRotateTransf(TransformationCoordinate.Y, new Parameter(transformation.RotationAroundY));
                transformationGroup.AddRotateTransf(TransformationCoordinate.X, new Parameter(transformation.RotationAroundX));
                transformationGroup.AddRotateTransf(TransformationCoordinate.Z, new Parameter(transformation.RotationAroundZ));
            }
            else
            {
                // The rotation about Y is split around the X rotation: a fixed 90 first, then the
                // rest. For example, RotationAroundY = 120 adds Y 90, then X, then Y 30, then Z,
                // so the two Y steps still total 120.
                if ((gearingObject == GearingObject.BevelGearingPinion || gearingObject == GearingObject.BevelGearingWheel) 
                    & isSpecialBinding)
                {
                    double secondaryRotation = (transformation.RotationAroundY - 90);
                    transformationGroup.AddRotateTransf(TransformationCoordinate.Y, new Parameter(90));
                    transformationGroup.AddRotateTransf(TransformationCoordinate.X, new Parameter(transformation.RotationAroundX));
                    transformationGroup.AddRotateTransf(TransformationCoordinate.Y, new Parameter(secondaryRotation));
                    transformationGroup.AddRotateTransf(TransformationCoordinate.Z, new Parameter(transformation.RotationAroundZ));
                }
                else
                {
                    // Default rotation order, used for all other objects and for bevel parts
                    // without special binding.
                    transformationGroup.AddRotateTransf(TransformationCoordinate.X, new Parameter(transformation.RotationAroundX));
                    transformationGroup.AddRotateTransf(TransformationCoordinate.Y, new Parameter(transformation.RotationAroundY));
                    transformationGroup.AddRotateTransf(TransformationCoordinate.Z, new Parameter(transformation.RotationAroundZ));
                }

            }

        }
    }

    /// <summary>
    /// Plain holder of the values that ChangeTransform reads; each one defaults to 0.
    /// </summary>
    internal class AssemblyPositioningParams
    {
        public double TranslationByX { get; set; }
        public double TranslationByY { get; set; }
        public double TranslationByZ { get; set; }
        public double RotationAroundX { get; set; }
        public double RotationAroundY { get; set; }
        public double RotationAroundZ { get; set; }

    }
}
