/*
 * Builds a rolling bearing part for the operation held in the editor options. It refreshes
 * positioning data from any linked shaft or wheel, runs the model-data calculation, prepares a
 * prototype document on disk, has a fragment editor build the bearing into it, and then inserts or
 * repositions a 3D fragment in the assembly and syncs the external operation proxy. The
 * calculation result is kept in _calculation and read both by the fragment editor and when placing
 * the fragment, so a successful DoCalculation must come before RunRollingBearingGenerator and
 * InsertInAssembly. Errors gather in a logger that Run reports at the end, and static helpers let
 * other code refresh shaft and wheel links or fill a BOM row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Gears.Plugin.Connector.RollingBearing;
using TFlex.Gears.Plugin.Connector.Wheel;
using TFlex.Gears.Plugin.Machinery;
using TFlex.Gears.Plugin.ProxyObjects;
using TFlex.Gears.Plugin.SplineJoints;
using TFlex.Gears.Plugin.Wheel;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace TFlex.Gears.Plugin.RollingBearing
{
    internal class RollingBearingGenerator : IProxyOperEditor
    {
        private readonly BuildingElementsGroupHandler _buildingElementsGroupHandler;
        /// <summary>
        /// Collects error codes during a run; Run prints them and treats any logged error as a
        /// failure even when every step returned true.
        /// </summary>
        private readonly Logger _logger = new Logger(false);
        /// <summary>
        /// Result of the last successful calculation, or null after a failed or throwing one;
        /// RunInternal stops on null, and SetFragmentsOriginAndDirection reads it whenever a
        /// leading LCS exists.
        /// </summary>
        private RollingBearingModelDataCalculation _calculation;
        private readonly EditorOptions _options;
        private readonly DiagnosticsHandler _diagnosticsHandler;
        /// <summary>
        /// Prototype document path that the fragment editor writes into and InsertInAssembly links
        /// as a fragment; set to null when preparing it fails.
        /// </summary>
        private PrototypePath _rollingBearingPath;

        internal RollingBearingGenerator(EditorOptions options)
        {
            _options = options;
            // The proxy operation must be a RollingBearingOperation, since the cast yields null
            // otherwise and the constructor dereferences the result right away.
            RollingBearing = _options.ProxyOperation as RollingBearingOperation;
            _diagnosticsHandler = new DiagnosticsHandler(_options.Document);
            _buildingElementsGroupHandler = new BuildingElementsGroupHandler(_options.Document);
            // Geometry stays marked unacceptable until a calculation succeeds, and DoCalculation
            // is the only place here that sets it back to true.
            RollingBearing.Input.IsGeometryAcceptable = false;
        }

        private Document Document => _options.Document;

        private RollingBearingOperation RollingBearing { get; set; }

        private ExternalOperation Operation
        {
            get => _options.ExternalOperation;
            set => _options.ExternalOperation = value;
        }

        public void OnBeforeCalculation()
        {
        }

        /// <summary>
        /// Shaft and wheel links are refreshed first so the calculation sees current offsets and
        /// step indices; the method returns true only when the calculation's Run succeeds, leaving
        /// _calculation set for later steps.
        /// </summary>
        public bool DoCalculation()
        {
            GetDataFromConnectedShaft();
            GetDataFromConnectedWheel();
            // Cleared before constructing so that a stale result from an earlier call can't
            // survive if the constructor throws.
            _calculation = null;
            try
            {
                _calculation = new RollingBearingModelDataCalculation(RollingBearing.Input);
                if (_calculation.Run())
                {
                    RollingBearing.Input.IsGeometryAcceptable = true;
                    _diagnosticsHandler.ClearMessages();
                    return true;
                }
            }
            catch (Exception)
            {
                // A thrown calculation clears diagnostics and falls through to the failure path
                // below; a plain false from Run leaves them untouched.
                _diagnosticsHandler.ClearMessages();
                // ignored
            }
            _calculation = null;
            return false;
        }

        public void RefreshFragments(MainProgress progress)
        {
            // Both steps run regardless of each other's outcome, and each failure adds one General
            // error to the logger.
            if (!PrepareRollingBearingPath())
                _logger.LogError((int)GeneratorErrorCode.General); //Ошибка при создании файла - заготовки
            if (!RunRollingBearingGenerator()) _logger.LogError((int)GeneratorErrorCode.General);
        }

        public void MoveFragmentsToFolder()
        {
        }

        public void RefreshExternalOperation(MainProgress progress)
        {
            var externalInsertSuccess = InsertInAssembly();
            if (!externalInsertSuccess)
            {
                _logger.LogError((int)GeneratorErrorCode.General);
                return;
            }
        }

        public void RefreshModelData()
        {
            // The stored const operation is copied into a temporary, whose change tracking,
            // regeneration flags and geometry flag are reset before it is copied into the volatile
            // object, so the volatile copy mirrors the stored state without pending changes.
            var tmpSteps = new RollingBearingOperation();
            var source = _options.ExternalOperation.ConstObject as RollingBearingOperation;
            tmpSteps.DeepAssign(source);
            tmpSteps.CheckVariablesChanged(true);
            tmpSteps.ClearRegenerationFlags();
            tmpSteps.Input.IsGeometryAcceptable = false;
            UpdateSystemLCSsState(Settings.Instance.SystemLCSIsNonVisible);
            if (_options.ExternalOperation.VolatileObject is RollingBearingOperation tmpOperation)
            {
                tmpOperation.DeepAssign(tmpSteps);
                MoveFragmentsToFolder();
            }
            
            // Commits the document changes made through the volatile object.
            _options.Document.ApplyChanges();
        }

        public void GeneralRun(bool isFullRecalulation, DocumentChangesHandler docHandler = null)
        {
            try
            {
                // Exceptions from the recalculation are swallowed, so callers get no signal of
                // failure; linked external operations are updated only for a partial
                // recalculation.
                var fullRecalculation = new MachineryFullRecalculation(Operation, Document, docHandler);
                fullRecalculation.Run();
                if (!isFullRecalulation) GearingAndJointHelper.UpdateLinkedExternalOperations(Operation, Document, docHandler);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        /// <summary>
        /// Returns false if RunInternal fails, throws, or any error was logged along the way.
        /// </summary>
        internal bool Run()
        {
            var success = true;
            try
            {
                success = RunInternal();
            }
            catch (Exception)
            {
                success = false;
            }

            // Messages are printed by mapping each stored integer code back to GeneratorErrorCode
            // for its description.
            _logger.PrintMessages(code =>
                WheelEnumNames.GetDescription((GeneratorErrorCode) code));
            // The General code is added after printing, so it stays in the logger rather than
            // appearing in this printout.
            if (_logger.HasErrors) _logger.LogError((int)GeneratorErrorCode.General);

            return success && !_logger.HasErrors;
        }

        private bool RunInternal()
        {
            // Read before any step runs; its IsChanging state decides whether the fragment is also
            // inserted into the assembly.
            var docHandler = RollingBearing.DocumentChangeHandler;
            DoCalculation();
            // DoCalculation's return value is not used; a null _calculation carries the same
            // failure.
            if (_calculation == null) return false;
            if (!PrepareRollingBearingPath()) return false;
            if (!RunRollingBearingGenerator()) return false;
            // Without an active document change the fragment file is built but not inserted here;
            // RefreshExternalOperation covers insertion on that path.
            if (docHandler?.IsChanging == true)
            {
                var externalInsertSuccess = InsertInAssembly();
                if (!externalInsertSuccess)
                {
                    _logger.LogError((int)GeneratorErrorCode.General);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Outside preview, an existing operation's fragment file is reused as is when it can still
        /// be opened; otherwise a new prototype file is created at a generated path, copied from
        /// the existing fragment in preview or from a new blank document.
        /// </summary>
        private bool PrepareRollingBearingPath()
        {
            var constProxy = Operation?.ConstObject;
            var createFragment = constProxy != null;
            if (createFragment)
            {
                if (!_options.Preview)
                {
                    var fragment3DToOpen = ((RollingBearingOperation) constProxy).RollingBearingFragment.Value;
                    if (!_options.Preview)
                    {
                        _rollingBearingPath = new PrototypePath(fragment3DToOpen.FileLink);
                        // The path was assigned just above, so this returns true whenever the
                        // document opens.
                        if (DoesDocumentExist(_rollingBearingPath)) return _rollingBearingPath != null;
                        // The linked file can't be opened, so a blank document is used instead of
                        // reopening the missing file.
                        createFragment = false;
                    }
                }
            }

            // Preview output goes to the preview folder, so the existing fragment file is never
            // overwritten while previewing.
            var localPath = Bevel.FileCopyUtils.GeneratePath(_options.Preview ? _options.PreviewFolder : Document.FilePath,
                Properties.Resources.IDS_RollingBearing_PrototypeFilePrefix);

            Document tempDoc = null;
            // Only true here in preview mode with an existing operation, because the non-preview
            // branch either returned or cleared the flag.
            if (createFragment)
                tempDoc = Application.OpenDocument(((RollingBearingOperation) constProxy).RollingBearingFragment.Value
                    .FileLink, false, true);
            else
                tempDoc = Application.NewDocument(true);

            if (tempDoc == null)
            {
                _rollingBearingPath = null;
                return false;
            }

            // Saving is retried once before giving up.
            var savedAs = tempDoc.SaveAs(localPath);
            if (!savedAs)
                savedAs = tempDoc.SaveAs(localPath);
            // Closed whether or not saving worked, so the temporary document does not remain open.
            tempDoc.Close();
            if (!savedAs)
            {
                _rollingBearingPath = null;
                return false;
            }

            _rollingBearingPath = new PrototypePath(localPath);
            return true;
        }

        /// <summary>
        /// Existence means the file opens read-only, hidden and without throwing; the opened
        /// document is closed straight away.
        /// </summary>
        private bool DoesDocumentExist(PrototypePath prototypePath)
        {
            var exists = false;
            var options = new OpenDocumentOptions
            {
                ReadOnly = true,
                ThrowOnError = false,
                Cancellable = false,
                Visible = false
            };
            var document = Application.OpenDocument(prototypePath.Path, options);
            if (document != null)
            {
                exists = true;
                document.Close();
            }

            return exists;
        }

        private bool RunRollingBearingGenerator()
        {
            // The editor receives the current prototype path and the stored calculation, so both
            // must be prepared before this call.
            var rollingBearingEditor = new RollingBearingFragmentEditor(_rollingBearingPath, RollingBearing, _calculation, _options);

            var generationSuccessful = rollingBearingEditor.Run();
            if (!generationSuccessful)
            {
                return false;
            }

            return true;
        }

        private bool InsertInAssembly()
        {
            // Stays null when the binding master has no leading binding, or when its id does not
            // resolve to a PointsLCS, which places the fragment by its own default LCS.
            PointsLCS leadingSystemLCS = null;
            if (RollingBearing.Input.Model.BindingMaster.HasLeadingBinding())
                leadingSystemLCS =
                    Document.GetObjectById(RollingBearing.Input.Model.BindingMaster.LeadingBinding.LCSId) as
                        PointsLCS;

            // A missing fragment is created from the prototype file and positioned, while an
            // existing one is only repositioned; either way every path reaches the link refresh
            // and proxy update and returns true.
            if (RollingBearing.RollingBearingFragment.Value == null)
            {
                Fragment3D fragment3D = new Fragment3D(_rollingBearingPath.Path, Document)
                {
                    IncludeInNewBom = IncludeInBom.Include
                };
                SetFragmentsOriginAndDirection(leadingSystemLCS, fragment3D);

                // In preview the new fragment is neither stored in the operation nor moved to the
                // building-elements folder.
                if (!_options.Preview)
                {
                    RollingBearing.RollingBearingFragment.SetReference(fragment3D);
                    _buildingElementsGroupHandler.Fragments.Add(fragment3D);
                    _buildingElementsGroupHandler.MoveObjectsToFolder();
                }
            }
            else
            {
                SetFragmentsOriginAndDirection(leadingSystemLCS, RollingBearing.RollingBearingFragment.Value);
            }

            Document.FileLinks.RefreshNonActual();
            UpdateProxy();
            return true;
        }

        /// <summary>
        /// Outside preview, an external operation is created when none exists and the volatile
        /// proxy is synced with the current operation; file links are refreshed in both modes.
        /// </summary>
        public void UpdateProxy()
        {
            if (!_options.Preview)
            {
                if (Operation == null)
                {
                    Operation = new ExternalOperation(RollingBearing, Document, (TFlex.Plugin) LorroRex.CurrentInstance);
                    // The self id is written only while it is still zero, so an id assigned
                    // earlier is kept.
                    if (RollingBearing.Input.RollingBearingOperationIds.SelfId == 0)
                        RollingBearing.Input.RollingBearingOperationIds.SelfId = (ulong) Operation.ObjectId;
                }

                if (Operation.VolatileObject is BaseProxyOperation tmpProxy) tmpProxy.DeepAssign(RollingBearing);
            }

            Document.FileLinks.RefreshNonActual();
        }

        /// <summary>
        /// With a leading LCS the fragment is fixed to it and given one fresh transformation group:
        /// a move along X by GlobalOffsetX, then 180 degrees about Z when reversed, then 90 about Z
        /// for a Y leading axis or -90 about Y for a Z leading axis. For example, a reversed
        /// bearing on a Y axis turns 180 then 90 about Z, 270 degrees in all.
        /// </summary>
        private void SetFragmentsOriginAndDirection(PointsLCS leadingLCS, Fragment3D fragment3D)
        {
            if (leadingLCS != null)
            {
                fragment3D.FixByFragmentLCS(fragment3D.GetDefaultLCS(), leadingLCS);
                // Old groups are removed first; otherwise each call would stack another set of
                // moves and rotations on the fragment.
                fragment3D.Transformations.DeleteAllBaseTransfGroups();

                var transformationGroup = fragment3D.Transformations.AddBaseTransfGroup();
                transformationGroup.AddMoveTransf(TransformationCoordinate.X,
                    _calculation.ModelData.AssemblyModelData.GlobalOffsetX);

                if (_calculation.ModelData.AssemblyModelData.IsReversed)
                    transformationGroup.AddRotateTransf(TransformationCoordinate.Z, 180);

                if (_calculation.ModelData.AssemblyModelData.LeadingAxis == LeadingAxis.Y)
                {
                    transformationGroup.AddRotateTransf(TransformationCoordinate.Z, 90);
                }
                else if (_calculation.ModelData.AssemblyModelData.LeadingAxis == LeadingAxis.Z)
                {
                    transformationGroup.AddRotateTransf(TransformationCoordinate.Y, -90);
                }
            }
            else
            {
                // Without a leading LCS no offset, reversal or axis rotation is applied at all.
                fragment3D.FixByFragmentLCS(fragment3D.GetDefaultLCS());
                fragment3D.Transformations.DeleteAllBaseTransfGroups();
            }
        }

        private void UpdateSystemLCSsState(bool isNotVisible)
        {
        }

        private bool GetDataFromConnectedShaft()
        {
            UpdateShaftConnectionData(RollingBearing, Document, RollingBearing.Input);
            return true;
        }

        private bool GetDataFromConnectedWheel()
        {
            UpdateWheelConnectionData(RollingBearing, Document, RollingBearing.Input);
            return true;
        }

        // обновление проксей входящих в группу соедиенных валов (универсальное обновление связей с валом
        public static void UpdateShaftConnectionData(RollingBearingOperation rollingBearing,
            Document document, RollingBearingInput input)
        {
            // For each ring that has a shaft parent, the shaft's external operation is looked up:
            // if it is gone the connection is deleted, if it is not a shaft nothing changes, and
            // otherwise the link is rebound, the step index is found again from the stored id and
            // PartOffsetX is taken from that step.
            var innerRingParent = input.Model.Positioning.PluginEntityLinkedToInnerRing.ShaftParent;
            var outerRingParent = input.Model.Positioning.PluginEntityLinkedToOuterRing.ShaftParent;

            void UpdateShaftConnectedToInner()
            {
                var operation =
                    document.GetObjectById(innerRingParent.ParentProxyId) as
                        ExternalOperation;
                if (operation == null)
                {
                    var id = innerRingParent.ParentProxyId;
                    rollingBearing.DeleteConnectedObject(id);
                    return;
                }

                if (!(operation.ConstObject is ShaftOperation shaftOperation)) return;
                // обновление данных посредника
                shaftOperation.UpdateReferences(document);
                // обновление ссылки на операцию
                input.Model.Positioning.PluginEntityLinkedToInnerRing.SetData(operation);
                // обновление внутреннего индекса шестерни
                var ind = WheelDialogHandler.GetShaftStepIndexById(innerRingParent,
                    input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedId);
                input.Model.Positioning.PluginEntityLinkedToInnerRing.SelectedIndex = ind;
                switch (input.Model.Positioning.BindingOptions)
                {
                    case BindingPosition.Start:
                    // Any binding option other than End uses the step's start coordinate.
                    default:
                        input.Model.Positioning.PartOffsetX =
                            shaftOperation.Input.Geometry.OuterShaftSteps.List[ind].Body.StartCoordinate;

                        break;
                    case BindingPosition.End:
                        input.Model.Positioning.PartOffsetX =
                            shaftOperation.Input.Geometry.OuterShaftSteps.List[ind].Body.EndCoordinate;
                        break;
                }
            }

            void UpdateShaftConnectedToOuter()
            {
                var operation =
                    document.GetObjectById(outerRingParent.ParentProxyId) as
                        ExternalOperation;
                if (operation == null)
                {
                    var id = outerRingParent.ParentProxyId;
                    rollingBearing.DeleteConnectedObject(id);
                    return;
                }

                if (!(operation.ConstObject is ShaftOperation shaftOperation)) return;
                // обновление данных посредника
                shaftOperation.UpdateReferences(document);
                // обновление ссылки на операцию
                input.Model.Positioning.PluginEntityLinkedToOuterRing.SetData(operation);
                // обновление внутреннего индекса шестерни
                var ind = WheelDialogHandler.GetShaftStepIndexById(outerRingParent,
                    input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId);
                input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex = ind;
                switch (input.Model.Positioning.BindingOptions)
                {
                    case BindingPosition.Start:
                    default:
                        input.Model.Positioning.PartOffsetX =
                            shaftOperation.Input.Geometry.InternalShaftSteps.List[ind].Body.StartCoordinate;

                        break;
                    case BindingPosition.End:
                        input.Model.Positioning.PartOffsetX =
                            shaftOperation.Input.Geometry.InternalShaftSteps.List[ind].Body.EndCoordinate;
                        break;
                }
            }

            // When both rings are linked, the outer ring runs second, so its offset overwrites the
            // one set for the inner ring.
            if (innerRingParent != null)
                UpdateShaftConnectedToInner();
            if (outerRingParent != null)
                UpdateShaftConnectedToOuter();
        }

        /// <summary>
        /// Only the outer ring can link to a wheel; Start or any other option gives offset zero and
        /// End gives the hub length at the found index. DoCalculation calls this after the shaft
        /// update, so a wheel link replaces a shaft-derived offset on that ring.
        /// </summary>
        public static void UpdateWheelConnectionData(RollingBearingOperation rollingBearing, Document document,
            RollingBearingInput input)
        {
            var outerRingParent = input.Model.Positioning.PluginEntityLinkedToOuterRing.WheelParent;
            // A ring with no wheel parent leaves the positioning data untouched.
            if (outerRingParent == null) return;
            var operation =
                document.GetObjectById(outerRingParent.ParentProxyId) as
                    ExternalOperation;
            if (operation == null)
            {
                var id = outerRingParent.ParentProxyId;
                rollingBearing.DeleteConnectedObject(id);
                return;
            }

            if (!(operation.ConstObject is WheelOperation wheelOperation)) return;
            // обновление ссылки на операцию
            input.Model.Positioning.PluginEntityLinkedToOuterRing.SetData(operation);
            // обновление внутреннего индекса шестерни
            var ind = WheelDialogHandler.GetConnectedWheelHubIndexById(outerRingParent,
                input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedId);
            input.Model.Positioning.PluginEntityLinkedToOuterRing.SelectedIndex = ind;
            switch (input.Model.Positioning.BindingOptions)
            {
                case BindingPosition.Start:
                default:
                    input.Model.Positioning.PartOffsetX = 0;
                    break;
                case BindingPosition.End:
                    input.Model.Positioning.PartOffsetX = wheelOperation.Input.Hub.Lengths.GetParameter(ind);
                    break;
            }
        }

        /// <summary>
        /// The BOM product structure is found by name, and its first top-level row is filled in:
        /// section path, a name built from a resource prefix and the selected database name, and
        /// the purchasable flag.
        /// </summary>
        public static void SetSpecificationInDocumentBOM(Document document, RollingBearingInput input)
        {
            if (document == null) return;
            var productStructure = document.GetProductStructures().Where(it =>
                it.Name.Equals(SpecificationNames.BOMProductStructureSpecification)).FirstOrDefault();
            if (productStructure == null) return;
            var rowElement =
                productStructure.GetAllRowElements().Where(it => it.ParentRowElement == null).FirstOrDefault();

            // The section value joins the two specification names with a backslash, giving a
            // parent\child section path.
            string parentName = SpecificationNames.FragmentVariableSpecifications + "\\" +
                                      SpecificationNames.FragmentVariableSpecificationSectionStandardItems;

            var sectionCell = rowElement.GetCell(new Guid(SpecificationGUIDs.sectionCellGUID));
            // The cell's variable link is cleared before a literal value is assigned, and the name
            // cell below is handled the same way.
            sectionCell.Variable = null;
            sectionCell.Value = parentName;

            var nameCell = rowElement.GetCell(new Guid(SpecificationGUIDs.nameCellGUID));
            nameCell.Variable = null;
            nameCell.Value = Properties.Resources.IDS_RollingBearing_SpecificationName + " " +
                             input.Model.DatabaseInput.SelectedName;

            rowElement.GetCell(new Guid(SpecificationGUIDs.isPurchasableCellGUID)).Value = true;
        }
    }
}
