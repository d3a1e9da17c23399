/*
 * Builds transformation groups on 3D objects from Transformations values, single-axis parameters
 * or an affine map. AddTransformations can first delete the existing base groups, then adds a
 * fresh group and fills it through ApplyTransformations. For each Transformations entry,
 * ApplyTransformations appends six steps in the chosen order. The single-axis helpers append one
 * rotate or move step for a LeadingAxis. ApplyAffineTransformations adds one named group that
 * holds a single map.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Properties;

namespace TFlex.Gears.Plugin
{
    internal static partial class TFlexExtensions
    {
        /// <summary>
        /// Selects whether each entry adds its three rotations before its three translations or the
        /// other way round.
        /// </summary>
        internal enum TransformationSequience { RotationsFirst, TranslationFirst}

        internal static void AddTransformations(this Object3D obj, TransformationSequience sequience, bool deleteTransformsBefore, params Transformations[] transforms)
        {
            // Without deletion the existing base groups stay, and the new group is added alongside
            // them.
            if (deleteTransformsBefore)
                obj.Transformations.DeleteAllBaseTransfGroups();
            TransformationGroup group = obj.Transformations.AddBaseTransfGroup();
            group.ApplyTransformations(sequience, transforms);
        }

        internal static void ApplyTransformations(this TransformationGroup group, TransformationSequience sequience, List<Transformations> transforms) =>
            group.ApplyTransformations(sequience, transforms.ToArray());

        /// <summary>
        /// Entries are handled in array order, so two entries add twelve steps and an empty array
        /// adds none. Steps with a zero value are still added. Because a rotation followed by a
        /// move generally differs from the move followed by the rotation, the chosen sequence
        /// changes the result.
        /// </summary>
        internal static void ApplyTransformations(this TransformationGroup group, TransformationSequience sequience, params Transformations[] transforms)
        {
            foreach (var transform in transforms)
            {
                // A sequence value other than the two named members adds no steps for that entry.
                if (sequience == TransformationSequience.RotationsFirst)
                {
                    group.AddRotateTransf(TransformationCoordinate.Axis_X, transform.XAxisRotation);
                    group.AddRotateTransf(TransformationCoordinate.Axis_Y, transform.YAxisRotation);
                    group.AddRotateTransf(TransformationCoordinate.Axis_Z, transform.ZAxisRotation);
                    group.AddMoveTransf(TransformationCoordinate.Axis_X, transform.XAxisTranslation);
                    group.AddMoveTransf(TransformationCoordinate.Axis_Y, transform.YAxisTranslation);
                    group.AddMoveTransf(TransformationCoordinate.Axis_Z, transform.ZAxisTranslation);
                }
                else if (sequience == TransformationSequience.TranslationFirst)
                {
                    group.AddMoveTransf(TransformationCoordinate.Axis_X, transform.XAxisTranslation);
                    group.AddMoveTransf(TransformationCoordinate.Axis_Y, transform.YAxisTranslation);
                    group.AddMoveTransf(TransformationCoordinate.Axis_Z, transform.ZAxisTranslation);
                    group.AddRotateTransf(TransformationCoordinate.Axis_X, transform.XAxisRotation);
                    group.AddRotateTransf(TransformationCoordinate.Axis_Y, transform.YAxisRotation);
                    group.AddRotateTransf(TransformationCoordinate.Axis_Z, transform.ZAxisRotation);
                }
            }
        }

        /// <summary>
        /// The switch has no default case, so an axis value other than X, Y or Z adds no step and
        /// raises no error; AddMoveTransformation behaves the same way.
        /// </summary>
        internal static void AddRotationTransformation(this TransformationGroup group, LeadingAxis axis, Parameter parameter)
        {
            switch (axis)
            {
                case LeadingAxis.X:
                    group.AddRotateTransf(TransformationCoordinate.Axis_X, parameter);
                    return;

                case LeadingAxis.Y:
                    group.AddRotateTransf(TransformationCoordinate.Axis_Y, parameter);
                    return;

                case LeadingAxis.Z:
                    group.AddRotateTransf(TransformationCoordinate.Axis_Z, parameter);
                    return;
            }
        }

        internal static void AddMoveTransformation(this TransformationGroup group, LeadingAxis axis, Parameter parameter)
        {
            switch (axis)
            {
                case LeadingAxis.X:
                    group.AddMoveTransf(TransformationCoordinate.Axis_X, parameter);
                    return;

                case LeadingAxis.Y:
                    group.AddMoveTransf(TransformationCoordinate.Axis_Y, parameter);
                    return;

                case LeadingAxis.Z:
                    group.AddMoveTransf(TransformationCoordinate.Axis_Z, parameter);
                    return;
            }
        }
        
        /// <summary>
        /// clearBefore defaults to true. In that case the object is left with only this base group.
        /// The group name is built by formatting the resource string with the object's name.
        /// </summary>
        internal static void ApplyAffineTransformations<T>(this T obj3D, AffineTransformation affineTransform, bool clearBefore = true, bool associative = true)
            where T : Object3D
        {
            var transforms = obj3D.Transformations;
            if (clearBefore)
                transforms.DeleteAllBaseTransfGroups();
            var groupTransformGeometry = transforms.AddBaseTransfGroup();
            groupTransformGeometry.Name = string.Format(Resources.IDS_Shaft_Geometry_TransformationName, obj3D.Name);
            groupTransformGeometry.AddMap(affineTransform);
            // The non-associative switch is made after AddMap, on the container of the group that
            // now holds the map.
            if (!associative)
                groupTransformGeometry.TransfContainer.MakeNonAssociative();
        }
    }
}
