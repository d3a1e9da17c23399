/*
 * Collects the generator inputs for the body of one shaft operation: a profile to merge and cut
 * geometry to subtract. Run refreshes the operation's step coordinates, checks the geometry and
 * brings the stored boolean fragment keys in line with the full-rotation key set. It then fills
 * ObjectsToMerge with one full rotation profile and ObjectsToSubtract with inputs built from
 * selected external and internal keys. Both lists are cleared at the start of each Run, so they
 * reflect only the latest call and are meant to be read after it.
 */
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;

namespace TFlex.Gears.Plugin.Shaft
{
    /// <summary>
    /// Инкапсуляция вытягивания геометрии для вала
    /// </summary>
    internal class ShaftModelDataCalculation
    {
        /// <summary>
        /// Filled by Run; it receives the full-rotation profile when SinglePathProfile is set.
        /// </summary>
        internal List<ShaftGeneratorInput.BaseItem> ObjectsToMerge { get; set; } = new List<ShaftGeneratorInput.BaseItem>();
        /// <summary>
        /// Filled by Run with cut bodies for multiangular steps and for some worm gear contours.
        /// </summary>
        internal List<ShaftGeneratorInput.BaseItem> ObjectsToSubtract { get; set; } = new List<ShaftGeneratorInput.BaseItem>();
        /// <summary>
        /// Обрабатывать как одну сложную траекторию - иначе внешний и внутренний контуры будут обработаны как внутр и внеш цилиндры
        /// </summary>
        private bool SinglePathProfile = true;
        /// <summary>
        /// Объект операции вала
        /// </summary>
        private readonly ProxyObjects.ShaftOperation _shaftOperation;
        private Document _assembly;
        internal ShaftModelDataCalculation(ProxyObjects.ShaftOperation shaftOperation, Document assembly)
        {
            _shaftOperation = shaftOperation;
            _assembly = assembly;
            // References are updated once here with the assembly document. Run later recalculates
            // step coordinates against the same document.
            _shaftOperation.UpdateReferences(_assembly);
        }
        /// <summary>
        /// Метод обработки Операции
        /// </summary>
        internal bool Run()
        {
            // Clearing first keeps repeated runs from piling up inputs left over from earlier
            // calls.
            ObjectsToMerge.Clear();
            ObjectsToSubtract.Clear();
            _shaftOperation.UpdateStepCoodinates(_assembly, false);
            ShaftGeometryInput geometry = _shaftOperation.Input.Geometry;
            // CheckGeometry runs before GeometryChecker is read, so the checker handed to the full
            // profile reflects the current steps.
            geometry.CheckGeometry();
            var checker = geometry.GeometryChecker;
            IEnumerable<ShaftBooleansFragmentParameters.BooleanFragmentKey> externalShaftKeys = geometry.GetKeysByLocation(StepLocation.External);
            IEnumerable<ShaftBooleansFragmentParameters.BooleanFragmentKey> internalShaftKeys = geometry.GetKeysByLocation(StepLocation.Internal);
            var dataKeys = geometry.BooleanFragments.Data.Keys;
            var absentKeys = geometry.GetAllKeysForShaftForEntireRotation();
            // Stored keys that are not in the full-rotation set are removed first. That whole set
            // is then passed to AddNewKeys.
            var keysToDelete = dataKeys.Except(absentKeys);
            geometry.BooleanFragments.RemoveByKeys(keysToDelete.ToArray());
            geometry.BooleanFragments.AddNewKeys(absentKeys.ToArray());
            if (SinglePathProfile)
            {
                var key = geometry.GetEntireRotationKey();
                var full = new ShaftRotationGeneratorInput(_shaftOperation, checker, ShaftRotationGeneratorInput.GeneratedPath.Full, key);
                // The profile is merged only when path segments were produced.
                if (full.PipePathData.Count != 0)
                {
                    ObjectsToMerge.Add(full);
                }
            }

            foreach (var keyExternal in externalShaftKeys)
            {
                var step = geometry.OuterShaftSteps.GetById(keyExternal.StepId);
                var mod = step?.Modification;
                // Key kinds are tested one by one, and every branch ends with continue. Of the
                // kinds listed here, only multiangular wheel keys and wheel keys can add a
                // subtraction input.
                if (keyExternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.ShaftStep)
                {
                    continue;
                }
                if (keyExternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.Groove)
                {
                    continue;
                }
                if (keyExternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.MultiangularWheel)
                {
                    // The step may be missing or may have a different body type; in either case no
                    // cut is made for this key.
                    if (!(step?.Body is MultAngularStepInput mult))
                    {
                        continue;
                    }
                    var input = new ShaftSweepGeneratorInput(_shaftOperation, mult, keyExternal);
                    ObjectsToSubtract.Add(input);
                    continue;
                }
                if (keyExternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.Spline)
                {
                    continue;
                }
                if (keyExternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.Wheel)
                {
                    var contour = mod?.WormContour;
                    // Without a worm contour nothing is cut. A wheel entity is cut by revolving
                    // its contour, a worm entity is cut only when its contour is globoid, and any
                    // other entity adds nothing.
                    if (contour == null)
                    {
                        continue;
                    }
                    if (mod.EntityNumber == ((int)Connector.Wheel.WormGearEntity.Wheel))
                    {
                        var input = new ShaftRotationGeneratorInput(_shaftOperation, contour, keyExternal);
                        ObjectsToSubtract.Add(input);
                        continue;
                    }
                    if (mod.EntityNumber == ((int)Connector.Wheel.WormGearEntity.Worm) && contour.IsGloboid)
                    {
                        var input = new ShaftRotationGeneratorInput(_shaftOperation, contour, keyExternal);
                        ObjectsToSubtract.Add(input);
                    }
                    continue;
                }
                if (keyExternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.WormWheel)
                {
                    continue;
                }
                if (keyExternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.Chamfer)
                {
                    continue;
                }
                if (keyExternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.Fillet)
                {
                    continue;
                }
            }
            foreach (var keyInternal in internalShaftKeys)
            {
                // Internal keys are looked up among the internal steps. Of the kinds tested here,
                // only multiangular wheel keys add a subtraction input.
                var step = geometry.InternalShaftSteps.GetById(keyInternal.StepId);
                var mod = step?.Modification;
                if (keyInternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.ShaftStep)
                {
                    continue;
                }
                if (keyInternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.Groove)
                {
                    continue;
                }
                if (keyInternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.MultiangularWheel)
                {
                    if (!(step?.Body is MultAngularStepInput mult))
                    {
                        continue;
                    }
                    var input = new ShaftSweepGeneratorInput(_shaftOperation, mult, keyInternal);
                    ObjectsToSubtract.Add(input);
                    continue;
                }
                if (keyInternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.Spline)
                {
                    continue;
                }
                if (keyInternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.Wheel)
                {
                    continue;
                }
                if (keyInternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.WormWheel)
                {
                    continue;
                }
                if (keyInternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.Chamfer)
                {
                    continue;
                }
                if (keyInternal.TargetGeometry == (int)Constants.OperationGeometryTypesWhatTheShaftIs.Fillet)
                {
                    continue;
                }
            }


            // Run has no failing path of its own, so it returns true whenever it completes.
            return true;
        }

    }
}
