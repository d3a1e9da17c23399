/*
 * Adjusts the 3D model in a gear fragment document to calculated data: it sets the path length,
 * the sweep tolerance and twist, the chamfer and herringbone cut bodies, and the connector
 * parameters. SetElements picks pinion or gear 3D data by the tooth type given at construction. It
 * then runs the steps in a fixed order and stops at the first step that returns false, showing one
 * general error. The chamfer and herringbone steps find model objects by fixed names. When their
 * option is off they delete those objects. When it is on they build a 360-degree revolved body
 * about the Y axis from profile contours and subtract it with a boolean operation, using the
 * shared helpers CreateRotationOperation and CreateSubtractingBoolean.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Cylindrical.Calculation;
using TFlex.Gears.GeneralUtils;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace TFlex.Gears.Plugin
{
    /// <summary>
    /// Класс, отвечающий за корректировку колеса фрагмента
    /// </summary>
    internal class Elements3DChanger : IElementChanger
    {
        /// <summary>
        /// Its Parameters supply the chamfer, herringbone, sweep precision and connector settings
        /// read by the steps below.
        /// </summary>
        private readonly GearPair _gearPair;
        /// <summary>
        /// Pinion selects GearModelDatas[0]; every other value selects GearModelDatas[1].
        /// </summary>
        private readonly ToothType _toothType;

        public Elements3DChanger(GearPair gearPair, ToothType toothType)
        {
            _gearPair = gearPair;
            _toothType = toothType;
        }

        /// <summary>
        /// Настроить объект под необходимые параметры
        /// </summary>
        public bool SetElements(Document fragmentDocument, GearData gearData)
        {
            // Index 0 holds the pinion data and index 1 the gear data, so any tooth type other
            // than Pinion reads index 1.
            var gearData3D = _toothType == ToothType.Pinion ? gearData.GearModelDatas[0].gearData3D : gearData.GearModelDatas[1].gearData3D;

            // The && chain runs the steps in this order and stops at the first false, so later
            // steps only run on a document the earlier ones already adjusted. For example, if a
            // path node is missing, the sweep, chamfer, herringbone and connector steps are all
            // skipped. A null gearData3D goes straight to the error.
            if (gearData3D != null 
                && DefinePath3D(fragmentDocument, gearData3D.Height)
                && DefineSweptOperation(fragmentDocument, gearData3D.EndAngle)
                && DefineChamfer(fragmentDocument)
                && DefineChevron(fragmentDocument, gearData.ChevronParameters)
                && DefineConnectorParameters(fragmentDocument, gearData))
                return true;

            // Shown once for any failed step, after any message that the failing step showed
            // itself.
            AlertUtils.ShowError(Properties.Resources.IDS_NotDefineParamsMsg);
            return false;
        }

        /// <summary>
        /// Uses the first local coordinate system that GostDrawingConnector.IsValid accepts. If
        /// there is none, it returns false, which fails the whole SetElements.
        /// </summary>
        private bool DefineConnectorParameters(Document fragmentDocument, GearData gearData)
        {
            var lcs = fragmentDocument.GetLCSs().FirstOrDefault(it => GostDrawingConnector.IsValid(it));
            if (lcs != null)
            {
                var ordinate = new GostDrawingConnector(lcs);
                ordinate.SetConnectorParameters(gearData, _gearPair.Parameters, _toothType);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Brings the herringbone objects in line with HasChevron. When it is off, existing objects
        /// are deleted. When it is on and the objects exist, the rotation profile is refilled. When
        /// it is on and they are absent, the objects are created. Returns false if the top boolean
        /// or a required profile is missing.
        /// </summary>
        private bool DefineChevron(Document fragmentDocument, ChevronParameters chevronParameters)
        {
            // With no herringbone and no herringbone objects in the model there is nothing to do.
            if (!HasChevron() &&
                !(fragmentDocument.GetObjectByName(Constants.ChevronBooleanOperationName) is BooleanOperation))
            {
                return true;
            }

            var topBooleanOperation =
                fragmentDocument.GetObjectByName(Constants.ChevronTopBooleanOperation) as BooleanOperation;
            // With herringbone on, this boolean is the body that the groove is subtracted from, so
            // nothing can be built without it.
            if (topBooleanOperation == null && HasChevron())
            {
                return false;
            }

            var booleanOperation = fragmentDocument.GetObjectByName(Constants.ChevronBooleanOperationName) as BooleanOperation;

            if (!HasChevron())
            {
                //Если не должно создаваться, но объекты существуют
                if (booleanOperation == null)
                    return true;

                // The rotation may be absent, and Delete then removes only the boolean.
                var rotationOperation =
                    fragmentDocument.GetObjectByName(Constants.ChevronRotationOperationName) as Rotation;

                Delete(fragmentDocument, booleanOperation, rotationOperation);
            }
            else if (booleanOperation != null)
            {
                var contours = new List<ModelContour>();

                if (!FindRequiredChevronContours(chevronParameters, fragmentDocument, contours))
                    return false;

                var rotationOperation = fragmentDocument.GetObjectByName(Constants.ChevronRotationOperationName) as Rotation;

                var currentContours = rotationOperation.Profile.OfType<ModelContour>();
                // These are the named profile contours that the current settings do not require.
                // For example, with a channel depth of 0, the channel contour lands here and must
                // not stay in the profile.
                var genCurrentContours = GetAllChevronContours(fragmentDocument).Except(contours);
                var comparer = new ModelContourComparer();
                // The profile is left untouched only if it already holds every required contour
                // and none of the unneeded ones.
                if (contours.All(contour => currentContours.Contains(contour, comparer)) &&
                    genCurrentContours.All(c => !currentContours.Contains(c, comparer)))
                    return true;

                // Clearing and refilling makes the profile hold exactly the required contours, in
                // the order FindRequiredChevronContours produced them.
                rotationOperation.Profile.DeleteAll();

                foreach (var contour in contours)
                    rotationOperation.Profile.Add(contour);

                return true;
            }
            else
            {
                //Создать объекты
                var contours = new List<ModelContour>();

                if (!FindRequiredChevronContours(chevronParameters, fragmentDocument, contours))
                    return false;

                // The revolved body is then subtracted from the top boolean under the herringbone
                // boolean name.
                var rotation = CreateRotationOperation(fragmentDocument, Constants.ChevronRotationOperationName, contours);

                CreateSubtractingBoolean(fragmentDocument, Constants.ChevronBooleanOperationName, topBooleanOperation, rotation);
            }

            return true;
        }

        /// <summary>
        /// Collects the sheet contours of the three named herringbone profiles and skips any that
        /// is missing or not an AreaProfile, so the result has 0 to 3 items.
        /// </summary>
        private List<ModelContour> GetAllChevronContours(Document fragmentDocument)
        {
            var contourProfiles = new List<AreaProfile>
            {
                fragmentDocument.GetObjectByName(Constants.ChevronExternalChamferProfileName) as AreaProfile,
                fragmentDocument.GetObjectByName(Constants.ChevronInternalChamferProfileName) as AreaProfile,
                fragmentDocument.GetObjectByName(Constants.ChevronChannelProfileName) as AreaProfile
            };
            var nonNullContourProfiles = contourProfiles.Where(profile => profile != null);
            return nonNullContourProfiles.Select(profile => profile.Geometry.SheetContour).ToList();
        }

        /// <summary>
        /// Appends the needed profile contours in the order channel, external chamfer, internal
        /// chamfer. A nonzero channel depth for the built side adds the channel. Chamfer adds the
        /// external chamfer, and the internal chamfer only when both are on. For example, depth 0
        /// with chamfer on gives one contour, depth 2 with chamfer on gives three, and both off
        /// gives zero, which returns false. A missing needed profile also returns false.
        /// </summary>
        private bool FindRequiredChevronContours(ChevronParameters chevronParameters, Document fragmentDocument, List<ModelContour> contours)
        {
            var channelDepth = _toothType == ToothType.Pinion ? chevronParameters.ChannelDepth.Pinion : chevronParameters.ChannelDepth.Gear;            
            // The depth is tested against zero with Utils.DoublesAreEqual rather than with ==.
            var channelEnabled = !Utils.DoublesAreEqual(channelDepth, 0);
            var externalChamferProfile = _gearPair.Parameters.ChamferParameters.Enabled;

            if (channelEnabled)
            {
                var channelProfile = fragmentDocument.GetObjectByName(Constants.ChevronChannelProfileName) as AreaProfile;
                if (channelProfile == null)
                    return false;

                contours.Add(channelProfile.Geometry.SheetContour);
            }

            if (externalChamferProfile)
            {
                var externalChamferProfileObj = fragmentDocument.GetObjectByName(Constants.ChevronExternalChamferProfileName) as AreaProfile;
                if (externalChamferProfileObj == null)
                    return false;

                contours.Add(externalChamferProfileObj.Geometry.SheetContour);

                if (channelEnabled)
                {
                    var internalChamferProfile = fragmentDocument.GetObjectByName(Constants.ChevronInternalChamferProfileName) as AreaProfile;
                    if (internalChamferProfile == null)
                        return false;

                    contours.Add(internalChamferProfile.Geometry.SheetContour);
                }
            }

            // An empty list means herringbone is on with neither a channel nor a chamfer, and
            // DefineChevron treats this as a failure.
            return contours.Count > 0;
        }

        private bool HasChevron()
        {
            return _gearPair.Parameters.ChevronInput.HasChevron;
        }

        /// <summary>
        /// Удалить объект с опциями
        /// </summary>
        /// <param name="booleanOperation"> Удаляемая БО </param>
        /// <param name="rotation"> Удаляемый поворот </param>
        private void Delete(Document fragmentDocument, BooleanOperation booleanOperation, Rotation rotation)
        {
            // A partial regeneration, without a bill of materials update, runs before anything is
            // removed.
            fragmentDocument.Regenerate(new RegenerateOptions { Full = false, UpdateBillOfMaterials = false });
            // Only the boolean is deleted with Exclude and with smart fragment macros disabled.
            // The rotation below gets Silent only.
            fragmentDocument.DeleteObjects(new ObjectArray(booleanOperation), new DeleteOptions()
            {
                Exclude = true, Silent = true, DisableMacrosSmartFragments = true
            });

            // The caller passes whatever the lookup by name returned, so the rotation is optional.
            if (rotation != null)
            {
                fragmentDocument.DeleteObjects(new ObjectArray(rotation), new DeleteOptions() { Silent = true });
            }
        }

        //Параметры создания для фаски
        private bool DefineChamfer(Document fragmentDocument)
        {
            // With herringbone on, the chamfer contour becomes part of the herringbone rotation in
            // DefineChevron, so this step does nothing.
            if (HasChevron())
            {
                return true;
            }

            var chamferBooleanOperation = fragmentDocument.GetObjectByName(Constants.ChamferBooleanOperationName) as BooleanOperation;

            if (!_gearPair.Parameters.ChamferParameters.Enabled)
            {
                //Если не должно создаваться, но объекты существуют
                if (chamferBooleanOperation == null)
                    return true;

                var chamferRotationOperation = fragmentDocument.GetObjectByName(Constants.ChamferRotationOperationName) as Rotation;

                Delete(fragmentDocument, chamferBooleanOperation, chamferRotationOperation);
                return true;
            }

            // An existing chamfer boolean is kept as it is and is not rebuilt.
            if (chamferBooleanOperation != null)
                return true;

            //Найти нужные элементы
            if (!(fragmentDocument.GetObjectByName(Constants.ChamferProfileName) is AreaProfile profile))
                return false;

            //Создать объекты
            var rotation = CreateRotationOperation(
                fragmentDocument,
                Constants.ChamferRotationOperationName, new List<ModelContour> {profile.Geometry.SheetContour});
            
            // The revolved chamfer body is subtracted from the swept tooth body, which is found by
            // its display name.
            var sweptOperation = fragmentDocument.GetSweptOperations()
                .FirstOrDefault(current => current.DisplayName == Constants.sweptOperName);

            CreateSubtractingBoolean(fragmentDocument, Constants.ChamferBooleanOperationName, sweptOperation, rotation);
            return true;
        }

        /// <summary>
        /// Creates a boolean with the given name that subtracts subtracted from source. Each
        /// operand is its TopOperation when that is not null, else the operation itself. The new
        /// boolean is not returned; it stays in the document it was constructed with.
        /// </summary>
        private static void CreateSubtractingBoolean(
            Document fragmentDocument,
            string name, Operation source, Operation subtracted)
        {
            var chamferBooleanOperation = new BooleanOperation(fragmentDocument)
            {
                Name = name
            };

            chamferBooleanOperation.FirstOperands.Add(
                new BooleanOperation.OperandsArray.Operand(source.TopOperation ?? source, false));
            chamferBooleanOperation.SecondOperands.Add(
                new BooleanOperation.OperandsArray.Operand(subtracted.TopOperation ?? subtracted, false));
            chamferBooleanOperation.Function = BooleanOperation.FunctionType.Subtract;
        }

        /// <summary>
        /// The axis runs through two new nodes at (0,0,0) and (0,1,0), so the contours revolve a
        /// full 360 degrees about the Y axis through the origin. Each contour is added to the
        /// profile in list order.
        /// </summary>
        private static Rotation CreateRotationOperation(
            Document fragmentDocument, 
            string name, 
            List<ModelContour> contours)
        {
            var chamferNode1 = new CoordinateNode3D(fragmentDocument)
            {
                X = 0, Y = 0, Z = 0
            };
            var chamferNode2 = new CoordinateNode3D(fragmentDocument)
            {
                X = 0, Y = 1, Z = 0
            };
            
            var rotation = new Rotation(fragmentDocument)
            {
                Angle = 360,
                FirstAxisPoint = chamferNode1.Geometry.Point,
                SecondAxisPoint = chamferNode2.Geometry.Point,
                Name = name
            };

            foreach (var contour in contours)
            {
                rotation.Profile.Add(contour);
            }

            return rotation;
        }
        
        //Создать путь для перемещения, вид 3д геометрии выдавливание
        private static bool DefinePath3D(Document fragmentDocument, double height)
        {
            // Succeeds exactly when SetNodes3D finds both path nodes.
            if (SetNodes3D(fragmentDocument, height))
                return true;

            return false;
        }

        //Создать путь для перемещения, вид 3д геометрии создание по методу
        private bool DefineSweptOperation(Document fragmentDocument, double angle)
        {
            if (fragmentDocument.GetSweptOperations()
                .Where(current => current.DisplayName == Constants.sweptOperName)
                .FirstOrDefault() is SweptSingleOperation sweptOperation)
            {
                sweptOperation.Tolerance = new TFlex.Model.Parameter(TFlexUtils.ConvertToDocUnits(
                    fragmentDocument, _gearPair.Parameters.SweepPrecision));
                sweptOperation.Topology = SweptSingleOperation.TopologyType.Smooth;

                if (sweptOperation.Alignment == SweptSingleOperation.AlignmentType.Tolerance)
                {
                    // Removing from the last index down keeps the lower indices valid while the
                    // entries are deleted.
                    for (int i = sweptOperation.CountTwistDiscrete() - 1; i >= 0; i--)
                    {
                        sweptOperation.RemoveTwistDiscrete(i);
                    }

                    sweptOperation.AddTwistDiscrete(new TFlex.Model.Parameter(0), new TFlex.Model.Parameter(0));
                    sweptOperation.AddTwistDiscrete(new TFlex.Model.Parameter(100), new TFlex.Model.Parameter(angle));
                    return true;
                }

                // Execution falls through to the next message and to false, so in this case two
                // errors appear.
                AlertUtils.ShowError(Properties.Resources.IDS_IncorrectDefineOperationMsg);
            }

            AlertUtils.ShowError(Properties.Resources.IDS_SweptNotDefined);
            return false;
        }

        /// <summary>
        /// Установить параметры для объектов пути в новую длину
        /// </summary>
        private static bool SetNodes3D(Document document, double height)
        {
            CoordinateNode3D startNode = null;
            CoordinateNode3D endNode = null;

            var nodes = Document3D.GetNodes3D(document);
            if (nodes != null)
            {
                foreach (var node in nodes)
                {
                    if (string.Equals(node.DisplayName, Constants.startNodePath3DName))
                        startNode = node as CoordinateNode3D;

                    else if (string.Equals(node.DisplayName, Constants.endNodePath3DName))
                        endNode = node as CoordinateNode3D;
                }

                if (startNode != null && endNode != null)
                {
                    endNode.Y = height;
                    return true;
                }

                AlertUtils.ShowError(Properties.Resources.IDS_NotFindPathNodesMsg);
            }

            return false;
        }

        /// <summary>
        /// Reports true to every caller.
        /// </summary>
        public bool Changes3D()
        {
            return true;
        }
    }
}
